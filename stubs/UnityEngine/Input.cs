// Stand-in for UnityEngine's legacy Input (Touch, TouchPhase, KeyCode): reads the input the host put in Engine for this frame.
using UnityEngine.StandIn;

namespace UnityEngine
{
    public enum TouchPhase { Began, Ended, Canceled }

    public enum KeyCode { Escape }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static int touchCount => Engine.Touches == null ? 0 : Engine.Touches.Count;
        public static Touch GetTouch(int index) => Engine.Touches[index];
        public static Vector3 mousePosition => Engine.MousePosition;
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.MouseDown;
        public static bool GetKeyDown(KeyCode key) => false;
    }
}
