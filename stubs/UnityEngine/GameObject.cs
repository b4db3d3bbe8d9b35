// Stand-in for UnityEngine's GameObject (plain replacement; Unity itself does not run here).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool inScene;
        internal bool active = true;

        public GameObject(string name) : this(name, true) { }

        // Templates (Resources prefabs) are built with scene = false: never updated, found or awoken.
        internal GameObject(string name, bool scene)
        {
            objName = name;
            inScene = scene;
            components.Add(new Transform { go = this });
            if (scene) Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parentT == null || transform.parentT.go.activeInHierarchy);
        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            Engine.ActiveChanged(this, was);
        }

        public T GetComponent<T>() => (T)(object)components.FirstOrDefault(c => c is T);

        // Self and descendants, active objects only (as in Unity).
        public T GetComponentInChildren<T>() =>
            (T)(object)Engine.Subtree(this).Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(c => c is T);

        public T AddComponent<T>() where T : Component
        {
            Component c = Attach(typeof(T));
            if (!Engine.building && c is MonoBehaviour b) Engine.Wake(new List<MonoBehaviour> { b });
            return (T)c;
        }

        internal Component Attach(Type t)
        {
            var c = (Component)Activator.CreateInstance(t, true);
            c.go = this;
            components.Add(c);
            if (inScene && c is MonoBehaviour b) Engine.behaviours.Add(b);
            return c;
        }

        /// <summary>
        /// Matches the exact name only; Unity's Find also accepts a hierarchy path with slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.objName == name && g.activeInHierarchy);
        /// <summary>
        /// An undefined tag gives null here, while Unity throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }
}
