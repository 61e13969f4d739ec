// Stand-in for the Unity engine: the host's side. It holds the loaded scene and steps frames in
// Unity's order, sending messages by name to the scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double resumeAt;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(GameObject target, double due)> destroys = new List<(GameObject, double)>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static string pendingScene;
        internal static bool inFrame;

        /// <summary>
        /// Scaled seconds since the engine was reset; WaitForSeconds and timed destroys count on it.
        /// </summary>
        internal static double clock;

        public static string SceneName { get; private set; }

        /// <summary>
        /// Active objects of the loaded scene, in the order they were made.
        /// </summary>
        public static IEnumerable<GameObject> ActiveObjects => objects.Where(o => !o.destroyed && o.activeInHierarchy).ToList();

        /// <summary>
        /// An empty engine: no scene, no scene builders, normal time, and the prefs read from the
        /// named file and written through to it, or empty and in memory only when it is null.
        /// </summary>
        public static void Reset(string prefsFile = null)
        {
            objects.Clear();
            unstarted.Clear();
            coroutines.Clear();
            destroys.Clear();
            scenes.Clear();
            touching.Clear();
            pendingScene = null;
            SceneName = null;
            clock = 0;
            Time.timeScale = 1f;
            AudioListener.volume = 1f;
            PlayerPrefs.Use(prefsFile);
            Input.Clear();
        }

        public static void RegisterScene(string name, Action builder)
        {
            scenes[name] = builder;
        }

        /// <summary>
        /// An asset such as a prefab: never in a scene, found, updated or drawn.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        public static void Touch(Vector2 screenPosition)
        {
            Input.touches.Add(new Touch { phase = TouchPhase.Began, position = screenPosition });
        }

        public static void Key(KeyCode key)
        {
            Input.keys.Add(key);
        }

        public static void Focus(bool focus)
        {
            foreach (var behaviour in Behaviours())
            {
                behaviour.Send("OnApplicationFocus", focus);
            }
        }

        internal static void LoadScene(string name)
        {
            pendingScene = name;
            if (!inFrame)
            {
                LoadPending();
            }
        }

        /// <summary>
        /// One frame of the given unscaled seconds; touches and keys set for it are cleared after.
        /// </summary>
        public static void Step(float seconds)
        {
            inFrame = true;
            float scaled = seconds * Time.timeScale;
            clock += scaled;
            StartNew();
            if (scaled > 0f)
            {
                Physics(scaled);
            }
            foreach (var behaviour in Behaviours().Where(b => b.started && b.enabled))
            {
                behaviour.Send("Update");
            }
            foreach (var coroutine in coroutines.ToList())
            {
                if (coroutine.resumeAt <= clock + 1e-6 && coroutines.Contains(coroutine))
                {
                    Resume(coroutine);
                }
            }
            Visibility();
            DestroyDue(false);
            Input.Clear();
            inFrame = false;
            LoadPending();
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return ActiveObjects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
        }

        static void StartNew()
        {
            MonoBehaviour next;
            while ((next = unstarted.FirstOrDefault(b => !b.gameObject.destroyed && b.gameObject.activeInHierarchy)) != null)
            {
                unstarted.Remove(next);
                next.started = true;
                next.Send("Start");
            }
        }

        internal static void Resume(Coroutine coroutine)
        {
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                more = false;
            }
            if (!more)
            {
                coroutines.Remove(coroutine);
                return;
            }
            var wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.resumeAt = clock + (wait == null ? 0f : wait.seconds);
        }

        /// <summary>
        /// Moves each body by its velocity, then sends trigger messages between overlapping boxes.
        /// A box that moved covers its whole path, so a fast body cannot pass through another.
        /// </summary>
        static void Physics(float seconds)
        {
            var from = new Dictionary<GameObject, Vector3>();
            foreach (var gameObject in ActiveObjects)
            {
                from[gameObject] = gameObject.transform.position;
                var body = gameObject.GetComponent<Rigidbody2D>();
                if (body != null)
                {
                    var p = gameObject.transform.position;
                    gameObject.transform.position = new Vector3(p.x + body.velocity.x * seconds, p.y + body.velocity.y * seconds, p.z);
                }
            }
            var boxes = from.Keys.Select(o => o.GetComponent<BoxCollider2D>()).Where(c => c != null).ToList();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var a = boxes[i];
                    var b = boxes[j];
                    bool overlap = a.enabled && b.enabled && !a.gameObject.destroyed && !b.gameObject.destroyed
                        && (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null)
                        && Overlap(a, from[a.gameObject], b, from[b.gameObject]);
                    if (!overlap)
                    {
                        touching.Remove((a, b));
                        continue;
                    }
                    if (touching.Add((a, b)))
                    {
                        SendTo(a, "OnTriggerEnter2D", b);
                        SendTo(b, "OnTriggerEnter2D", a);
                    }
                    SendTo(a, "OnTriggerStay2D", b);
                    SendTo(b, "OnTriggerStay2D", a);
                }
            }
        }

        static bool Overlap(BoxCollider2D a, Vector3 aFrom, BoxCollider2D b, Vector3 bFrom)
        {
            Vector3 aTo = a.transform.position;
            Vector3 bTo = b.transform.position;
            return Math.Min(aFrom.x, aTo.x) - a.size.x / 2 < Math.Max(bFrom.x, bTo.x) + b.size.x / 2
                && Math.Min(bFrom.x, bTo.x) - b.size.x / 2 < Math.Max(aFrom.x, aTo.x) + a.size.x / 2
                && Math.Min(aFrom.y, aTo.y) - a.size.y / 2 < Math.Max(bFrom.y, bTo.y) + b.size.y / 2
                && Math.Min(bFrom.y, bTo.y) - b.size.y / 2 < Math.Max(aFrom.y, aTo.y) + a.size.y / 2;
        }

        static void SendTo(Collider2D receiver, string message, Collider2D other)
        {
            foreach (var behaviour in receiver.GetComponents<MonoBehaviour>())
            {
                behaviour.Send(message, other);
            }
        }

        /// <summary>
        /// A renderer is visible while its object is active and its position lies in the main
        /// camera's view; OnBecameInvisible goes out when a visible one stops being so.
        /// </summary>
        static void Visibility()
        {
            var camera = Camera.main;
            foreach (var gameObject in objects.ToList())
            {
                var renderer = gameObject.GetComponent<SpriteRenderer>();
                if (renderer == null)
                {
                    continue;
                }
                bool visible = !gameObject.destroyed && gameObject.activeInHierarchy && camera != null && camera.InView(gameObject.transform.position);
                if (renderer.visible && !visible)
                {
                    SendTo(gameObject, "OnBecameInvisible");
                }
                renderer.visible = visible;
            }
        }

        static void SendTo(GameObject receiver, string message)
        {
            foreach (var behaviour in receiver.GetComponents<MonoBehaviour>())
            {
                behaviour.Send(message);
            }
        }

        /// <summary>
        /// Removes the objects whose destroy is due (all of them when the scene unloads); a visible
        /// renderer among them sends OnBecameInvisible first.
        /// </summary>
        static void DestroyDue(bool all)
        {
            (GameObject target, double due) next;
            while ((next = destroys.FirstOrDefault(d => all || d.due <= clock + 1e-6)).target != null)
            {
                destroys.Remove(next);
                var gameObject = next.target;
                if (gameObject.destroyed)
                {
                    continue;
                }
                gameObject.destroyed = true;
                var renderer = gameObject.GetComponent<SpriteRenderer>();
                if (renderer != null && renderer.visible)
                {
                    renderer.visible = false;
                    SendTo(gameObject, "OnBecameInvisible");
                }
                objects.Remove(gameObject);
                unstarted.RemoveAll(b => b.gameObject == gameObject);
                coroutines.RemoveAll(c => c.owner.gameObject == gameObject);
            }
        }

        static void LoadPending()
        {
            if (pendingScene == null)
            {
                return;
            }
            string name = pendingScene;
            pendingScene = null;
            foreach (var gameObject in objects.ToList())
            {
                Object.Destroy(gameObject);
            }
            DestroyDue(true);
            touching.Clear();
            SceneName = name;
            scenes[name]();
        }
    }
}
