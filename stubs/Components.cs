// Stand-in for the Unity engine: the components src/ uses. Animator and AudioSource record what
// was asked of them, so it can be seen.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        internal bool visible;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class Animator : Behaviour
    {
        public List<string> triggers = new List<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }

        internal override Component CloneTo(GameObject owner)
        {
            var copy = (Animator)base.CloneTo(owner);
            copy.triggers = new List<string>(triggers);
            return copy;
        }
    }

    public class AudioSource : Behaviour
    {
        public int plays;

        public void Play()
        {
            plays++;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    /// <summary>
    /// An orthographic camera: it sees orthographicSize world units above and below its position,
    /// and as far left and right as the screen's aspect gives.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main => Engine.ActiveObjects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        float unitsPerPixel => 2f * orthographicSize / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var p = transform.position;
            return new Vector3(p.x + (position.x - Screen.width / 2f) * unitsPerPixel, p.y + (position.y - Screen.height / 2f) * unitsPerPixel, position.z);
        }

        /// <summary>
        /// The screen pixel of a world point, for a host that taps an object.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var p = transform.position;
            return new Vector3(Screen.width / 2f + (position.x - p.x) / unitsPerPixel, Screen.height / 2f + (position.y - p.y) / unitsPerPixel);
        }

        internal bool InView(Vector3 position)
        {
            var p = transform.position;
            return System.Math.Abs(position.x - p.x) <= Screen.width / 2f * unitsPerPixel && System.Math.Abs(position.y - p.y) <= orthographicSize;
        }
    }
}
