// Stand-in for the Unity engine: objects, components and behaviours, written from what src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Unlike Unity, only a GameObject can be copied here: any other original fails the cast.
        /// The rotation argument is ignored, and the copy's angles are set to zero.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = (GameObject)(Object)original;
            var copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.SetActive(source.activeSelf);
            copy.transform = (Transform)source.transform.CloneTo(copy);
            copy.transform.position = position;
            copy.transform.eulerAngles = Vector3.zero;
            foreach (var component in source.components)
            {
                copy.Add(component.CloneTo(copy));
            }
            return (T)(Object)copy;
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        /// <summary>
        /// Destroying a component or any other non-GameObject does nothing in this stub, whereas
        /// Unity removes it.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            if (obj is GameObject gameObject)
            {
                Engine.destroys.Add((gameObject, Engine.clock + t));
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (inScene)
            {
                Engine.objects.Add(this);
            }
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && !o.destroyed && o.activeInHierarchy);
        }

        /// <summary>
        /// Unity sends OnEnable and OnDisable when activity changes; this stub only sets the flag.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// Adding a RectTransform replaces the plain Transform, as in Unity.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            if (component is Transform rectTransform)
            {
                rectTransform.position = transform.position;
                rectTransform.parent = transform.parent;
                transform = rectTransform;
            }
            else
            {
                Add(component);
            }
            return component;
        }

        internal void Add(Component component)
        {
            components.Add(component);
            if (component is MonoBehaviour behaviour && Engine.objects.Contains(this))
            {
                Engine.unstarted.Add(behaviour);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        /// <summary>
        /// A copy with the same field values on another object, for Instantiate.
        /// </summary>
        internal virtual Component CloneTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Engine.Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            Engine.Resume(coroutine);
        }

        /// <summary>
        /// Calls the named private or public method, if the script has one; an exception is logged
        /// and the frame goes on, as in Unity.
        /// </summary>
        internal void Send(string message, params object[] args)
        {
            var method = GetType().GetMethod(message, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            try
            {
                method?.Invoke(this, args);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Transform parent;
    }

    public class RectTransform : Transform
    {
        public Rect rect;
    }
}
