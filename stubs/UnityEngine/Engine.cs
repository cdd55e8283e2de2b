// Stand-in for the Unity player loop (Unity is not rebuilt): the host registers a builder for each
// level index; a loaded level's behaviours get Awake, then Start, then each frame FixedUpdate, a
// physics step, Update, animations, LateUpdate and the cameras' OnPreCull and OnPostRender, called
// by reflection as Unity calls them. Also Application, Time and Input, which the host feeds.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static int generation, pendingLevel = -1;
        static bool building;

        public static int loadedLevel { get; private set; }
        public static IEnumerable<GameObject> Objects { get { return objects; } }

        public static void RegisterLevel(int index, Action build) { levels[index] = build; }

        /// <summary>Replaces the loaded level with a new one built by the host's builder for index.</summary>
        public static void LoadLevel(int index)
        {
            pendingLevel = -1;
            objects = new List<GameObject>();
            generation++;
            loadedLevel = index;
            building = true;
            levels[index]();
            building = false;
            foreach (MonoBehaviour b in Behaviours()) Wake(b);
            foreach (MonoBehaviour b in Behaviours()) Begin(b);
        }

        internal static void Add(GameObject o)
        {
            o.level = generation;
            objects.Add(o);
        }

        internal static void Added(Component c)
        {
            if (!building && c is MonoBehaviour && c.gameObject.active) Wake((MonoBehaviour)c);
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject o in objects.ToArray())
                foreach (Component c in o.components.ToArray())
                    if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
            return list;
        }

        static bool Live(Component c) { return c.gameObject.active && c.gameObject.level == generation; }

        static void Wake(MonoBehaviour b)
        {
            if (b.awoken || !Live(b)) return;
            b.awoken = true;
            Invoke(b, "Awake", new object[0]);
        }

        static void Begin(MonoBehaviour b)
        {
            if (b.started || !b.awoken || !Live(b)) return;
            b.started = true;
            Invoke(b, "Start", new object[0]);
        }

        static void Call(List<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour b in behaviours)
                if (b.started && Live(b)) Invoke(b, message, new object[0]);
        }

        /// <summary>Runs one frame of 0.02 s.</summary>
        public static void Frame()
        {
            List<MonoBehaviour> all = Behaviours();
            foreach (MonoBehaviour b in all) Wake(b);
            foreach (MonoBehaviour b in all) Begin(b);
            // In this stub FixedUpdate runs exactly once per frame, unlike Unity, which runs it
            // zero or more times a frame to keep a fixed time step.
            Call(all, "FixedUpdate");
            Physics.Step();
            Call(all, "Update");
            foreach (GameObject o in objects.ToArray())
                if (o.active && o.level == generation && o.animation != null && o.animation.isPlaying) o.animation.Advance(Time.deltaTime);
            Call(all, "LateUpdate");
            foreach (GameObject o in objects.ToArray())
                if (o.active && o.camera != null)
                {
                    o.SendMessage("OnPreCull", null, SendMessageOptions.DontRequireReceiver);
                    o.SendMessage("OnPostRender", null, SendMessageOptions.DontRequireReceiver);
                }
            Time.time += Time.deltaTime;
            if (pendingLevel >= 0) LoadLevel(pendingLevel);
        }

        /// <summary>Calls the named method, public or not, on the component, if its class has one taking args.</summary>
        internal static void Invoke(Component c, string name, object[] args)
        {
            string key = c.GetType().FullName + "." + name + "/" + args.Length;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
                    foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (candidate.Name == name && candidate.GetParameters().Length == args.Length) m = candidate;
                methods[key] = m;
            }
            if (m != null)
            {
                try { m.Invoke(c, args); }
                catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            }
        }

        internal static void LoadLevelAtEndOfFrame(int index) { pendingLevel = index; }
    }

    public static class Application
    {
        public static void LoadLevel(int index) { Engine.LoadLevel(index); }
        /// <summary>
        /// Returns nothing in this stub and loads at the end of the current frame, whereas Unity
        /// returns an AsyncOperation and loads in the background.
        /// </summary>
        public static void LoadLevelAsync(int index) { Engine.LoadLevelAtEndOfFrame(index); }
    }

    public static class Time
    {
        /// <summary>
        /// A settable, fixed 0.02 s in this stub; Unity's deltaTime is read-only and measures the
        /// last frame.
        /// </summary>
        public static float deltaTime = 0.02f;
        /// <summary>Seconds of game time since the run began.</summary>
        public static float time;
    }

    public enum TouchPhase { Began, Moved, Ended, Canceled }
    public enum KeyCode { None, Escape }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
        public Touch(Vector2 position, TouchPhase phase) { this.position = position; this.phase = phase; }
    }

    public static class Input
    {
        public static bool multiTouchEnabled = true;
        static Touch[] current = new Touch[0];
        static KeyCode down;

        public static Touch[] touches { get { return current; } }
        public static int touchCount { get { return current.Length; } }
        public static bool GetKeyDown(KeyCode key) { return key == down; }

        /// <summary>The host's: the touches and the key pressed in the coming frame.</summary>
        public static void SetFrame(Touch[] frameTouches, KeyCode key)
        {
            current = frameTouches;
            down = key;
        }
    }
}
