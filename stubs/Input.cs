// Stand-in for the Unity engine: touches and keys, which the host sets for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began
    }

    /// <summary>
    /// Unity's KeyCode has many more keys; this stub defines only these three.
    /// </summary>
    public enum KeyCode
    {
        Escape,
        LeftArrow,
        RightArrow
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static int touchCount => touches.Count;

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }

        internal static void Clear()
        {
            touches.Clear();
            keys.Clear();
        }
    }
}
