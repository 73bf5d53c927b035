// Stand-in for the Unity engine's player loop (no renderer, no sound device): it keeps the scene's
// objects, sends the engine's messages, runs the frames and loads the scenes that the host builds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 0.02f;
        /// <summary>The host's scene builders by name; a scene's build index is its place here.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        /// <summary>The GUI labels drawn in the last frame.</summary>
        public static readonly List<string> labels = new List<string>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string pending;
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        class Invocation { public MonoBehaviour target; public string method; public float time, repeat; }

        /// <summary>The active objects of the running scene, in the order they were made.</summary>
        public static IEnumerable<GameObject> Active() {
            return objects.Where(o => o && o.activeInHierarchy).ToList();
        }

        /// <summary>Takes an object and its children out of the scene, to serve as a prefab.</summary>
        public static GameObject Prefab(GameObject go) {
            go.prefab = true;
            objects.Remove(go);
            foreach (var child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        public static void Run(float seconds) {
            for (int i = 0; i < Math.Round(seconds / step); i++) Frame();
        }

        public static void Frame() {
            Time.unscaledTime += step;
            // Every frame advances a fixed 0.02 s of game time scaled by Time.timeScale, where
            // Unity measures the real time between frames.
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            StartAll();
            if (Time.timeScale > 0) {
                // FixedUpdate and the physics step run exactly once per frame here, where Unity
                // may run them zero or several times in a frame.
                Broadcast("FixedUpdate");
                Physics2D.Step(step);
            }
            Broadcast("Update");
            foreach (var i in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList()) {
                if (!invokes.Contains(i)) continue;
                if (i.repeat > 0) i.time += i.repeat; else invokes.Remove(i);
                Send(i.target, i.method);
            }
            foreach (var c in coroutines.ToList()) {
                if (!c.Key || !c.Key.gameObject.activeInHierarchy || !Step(c.Key, c.Value)) coroutines.Remove(c);
            }
            labels.Clear();
            Broadcast("OnGUI");
            Input.touches = new Touch[0];
            objects.RemoveAll(o => o.destroyed);
            if (pending != null) Load(pending);
        }

        static void Load(string name) {
            foreach (var o in objects.Where(o => !Root(o).keep)) Object.Destroy(o);
            objects.RemoveAll(o => o.destroyed);
            // As in Unity, the scene that the game starts with gets no OnLevelWasLoaded.
            bool first = scene == null;
            scene = name;
            pending = null;
            labels.Clear();
            int built = objects.Count;
            scenes[name]();
            foreach (var o in objects.Skip(built).Where(o => o.transform.parent == null).ToList()) Wake(o);
            if (!first) Broadcast("OnLevelWasLoaded", scenes.Keys.ToList().IndexOf(name));
            StartAll();
        }

        /// <summary>Start, before a behaviour's first frame.</summary>
        static void StartAll() {
            foreach (var b in Behaviours().Where(b => !b.started)) {
                b.started = true;
                Send(b, "Start");
            }
        }

        static GameObject Root(GameObject o) {
            return o.transform.parent == null ? o : Root(o.transform.parent.gameObject);
        }

        static List<MonoBehaviour> Behaviours() {
            return Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Broadcast(string message, object arg = null) {
            foreach (var b in Behaviours()) {
                if (b && b.gameObject.activeInHierarchy) Send(b, message, arg);
            }
        }

        /// <summary>Awake (once) and OnEnable for an object that comes to life, and its children.</summary>
        internal static void Wake(GameObject go) {
            if (go.prefab || !go.activeInHierarchy) return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) {
                if (!b.awake) {
                    b.awake = true;
                    Send(b, "Awake");
                }
                if (b) Send(b, "OnEnable");
            }
            foreach (var child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        internal static void Sleep(GameObject go) {
            foreach (var b in go.components.OfType<MonoBehaviour>().Where(b => b.awake)) Send(b, "OnDisable");
            foreach (var child in go.transform.children.Where(c => c.gameObject.activeSelf)) Sleep(child.gameObject);
        }

        internal static void Forget(MonoBehaviour b, string method = null) {
            invokes.RemoveAll(i => i.target == b && (method == null || i.method == method));
        }

        internal static void Schedule(MonoBehaviour b, string method, float delay, float repeat) {
            invokes.Add(new Invocation { target = b, method = method, time = Time.time + delay, repeat = repeat });
        }

        internal static void StartCoroutine(MonoBehaviour b, string method) {
            var routine = (IEnumerator)Send(b, method);
            if (routine != null && Step(b, routine)) coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(b, routine));
        }

        static bool Step(MonoBehaviour b, IEnumerator routine) {
            try {
                // Each MoveNext runs a coroutine to its next yield, and the yielded value is never
                // read. So a coroutine resumes the next frame whatever it yields, unlike Unity,
                // where WaitForSeconds holds it back for its time.
                return routine.MoveNext();
            } catch (Exception e) {
                Debug.LogError(e.GetType().Name + " in " + b.GetType().Name + ": " + e.Message);
                return false;
            }
        }

        /// <summary>Calls a message method by name, private ones too, as the engine does; an exception is logged.</summary>
        internal static object Send(Component c, string message, object arg = null) {
            var type = c.GetType();
            string key = type.FullName + "." + message;
            if (!methods.TryGetValue(key, out var method)) {
                for (var t = type; method == null && t != null; t = t.BaseType) {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
                }
                methods[key] = method;
            }
            if (method == null || !c) return null;
            try {
                return method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { arg });
            } catch (TargetInvocationException e) {
                Debug.LogError(e.InnerException.GetType().Name + " in " + type.Name + "." + message + ": " + e.InnerException.Message);
                return null;
            }
        }
    }
}
