// Stand-in for UnityEngine's physics and camera: nothing is simulated; a collider is a box of its object's localScale at its
// position (z extent ignored), and the camera maps screen to world at one fixed scale (100 px per unit, centre 540,960).
using System;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
        public Vector3 point { get; internal set; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class MeshCollider : Collider { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public float mass = 1;
        public void AddForce(Vector3 force) { }
    }

    public class Collision
    {
        readonly Collider other;
        public Collision(Collider other, Vector3 relativeVelocity = default) { this.other = other; this.relativeVelocity = relativeVelocity; }
        public GameObject gameObject => other.gameObject;
        public Transform transform => other.transform;
        public Vector3 relativeVelocity { get; }
    }

    public static class Physics
    {
        static Collider[] Colliders() =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToArray();

        // The ray runs along z from its origin: the hit is the box around (origin.x, origin.y) nearest in z.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            Vector3 o = ray.origin;
            Collider hit = Colliders().Where(c =>
                {
                    Vector3 p = c.transform.position, s = c.transform.localScale;
                    return Math.Abs(o.x - p.x) <= Math.Abs(s.x) / 2 && Math.Abs(o.y - p.y) <= Math.Abs(s.y) / 2;
                })
                .OrderBy(c => Math.Abs(c.transform.position.z - o.z)).FirstOrDefault();
            hitInfo = hit == null ? default : new RaycastHit { transform = hit.transform, point = new Vector3(o.x, o.y, hit.transform.position.z) };
            return hit != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Colliders().Where(c => (c.transform.position - position).magnitude <= radius).ToArray();
    }

    public class Camera : Behaviour
    {
        public static Camera main =>
            Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(new Vector3((position.x - 540) / 100, (position.y - 960) / 100, transform.position.z), Vector3.forward);

        public Vector3 WorldToScreenPoint(Vector3 position) =>
            new Vector3(position.x * 100 + 540, position.y * 100 + 960, position.z - transform.position.z);
    }
}
