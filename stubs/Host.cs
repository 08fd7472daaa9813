// A plain stand-in for the Unity engine, not the engine: it keeps the scene, the time, the input and
// an event log so that the game's scripts run. It draws nothing and plays no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// What a host needs: it registers a scene loader, sets the keys held and the axes, runs frames
    /// of 0.02 s and reads the log.
    /// </summary>
    public static class Host
    {
        public const float Step = 0.02f;

        /// <summary>Takes each event line; null keeps the log off.</summary>
        public static Action<string> Log;
        /// <summary>Builds scene n into the emptied scene.</summary>
        public static Action<int> Loader;
        public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
        public static float Horizontal, Vertical;
        public static bool Quit;
        /// <summary>Seconds since Reset.</summary>
        public static double Time => frames * (double)Step;

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<GameObject> Doomed = new List<GameObject>();
        internal static HashSet<KeyCode> WasHeld = new HashSet<KeyCode>();
        internal static int PendingLevel = -1;
        static long frames;
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Routine { public MonoBehaviour Owner; public IEnumerator Steps; public double Wake; }

        public static void Reset()
        {
            frames = 0;
            Quit = false;
            Held.Clear();
            WasHeld.Clear();
            Horizontal = Vertical = 0;
            PendingLevel = -1;
        }

        /// <summary>Clears the scene and has the loader build scene n; the build itself is not logged.</summary>
        public static void Load(int level)
        {
            Objects.Clear();
            Doomed.Clear();
            routines.Clear();
            contacts.Clear();
            Application.loadedLevel = level;
            Emit("scene " + level);
            var log = Log;
            Log = null;
            Loader(level);
            Log = log;
        }

        /// <summary>
        /// One frame: Start of the new behaviours, Update, trigger messages, coroutines and repeating
        /// invokes, rigidbody motion; then the frame's destroys and a pending level load.
        /// </summary>
        public static void Frame()
        {
            var scripts = Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in scripts.Where(s => s.gameObject.activeInHierarchy))
            {
                Call(script, "Update");
            }
            Triggers();
            foreach (var routine in routines.ToArray().Where(r => Time >= r.Wake - 1e-6))
            {
                Advance(routine);
            }
            foreach (var body in Objects.Where(o => o.activeInHierarchy).Select(o => o.rigidbody).Where(b => b != null).ToList())
            {
                body.Move();
            }
            frames++;
            if (Doomed.Count > 0)
            {
                Objects.RemoveAll(o => Doomed.Any(d => Within(o, d)));
                routines.RemoveAll(r => !Objects.Contains(r.Owner.gameObject));
                Doomed.Clear();
            }
            WasHeld = new HashSet<KeyCode>(Held);
            if (PendingLevel >= 0)
            {
                int level = PendingLevel;
                PendingLevel = -1;
                Load(level);
            }
        }

        internal static void Emit(string line) => Log?.Invoke(line);

        internal static string Path(GameObject o) =>
            o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;

        internal static IEnumerable<Collider> Boxes() =>
            Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled);

        internal static void Begin(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { Owner = owner, Steps = steps };
            routines.Add(routine);
            Advance(routine);
        }

        /// <summary>Calls a script's method by name, private ones too, if it has one.</summary>
        internal static void Call(MonoBehaviour script, string name, params object[] args)
        {
            var key = (script.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
            {
                methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            method?.Invoke(script, args.Length == 0 ? null : args);
        }

        static void Advance(Routine routine)
        {
            if (!routine.Steps.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.Wake = Time + (routine.Steps.Current is WaitForSeconds wait ? wait.seconds : Step);
        }

        static bool Within(GameObject o, GameObject ancestor)
        {
            for (var t = o.transform; t != null; t = t.parent)
            {
                if (t.gameObject == ancestor) return true;
            }
            return false;
        }

        /// <summary>Pairs of a trigger and a collider whose object has a Rigidbody, as they overlap.</summary>
        static void Triggers()
        {
            var boxes = Boxes().ToList();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var trigger in boxes.Where(b => b.isTrigger))
            {
                foreach (var other in boxes.Where(b => b.gameObject != trigger.gameObject && b.rigidbody != null && b.Overlaps(trigger)))
                {
                    now.Add((trigger, other));
                }
            }
            foreach (var pair in now)
            {
                Touch(pair, contacts.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            }
            foreach (var pair in contacts.Where(p => !now.Contains(p)))
            {
                Touch(pair, "OnTriggerExit");
            }
            contacts = now;
        }

        static void Touch((Collider, Collider) pair, string message)
        {
            Send(pair.Item1.gameObject, message, pair.Item2);
            Send(pair.Item2.gameObject, message, pair.Item1);
        }

        static void Send(GameObject o, string message, Collider other)
        {
            if (!Objects.Contains(o) || !o.activeInHierarchy) return;
            foreach (var script in o.components.OfType<MonoBehaviour>().ToList())
            {
                Call(script, message, other);
            }
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadLevel(int index) => Host.PendingLevel = index;

        public static void Quit()
        {
            Host.Quit = true;
            Host.Emit("quit");
        }
    }

    public enum KeyCode { E, F, Space, Escape }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Host.Held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => GetKey(key) && !Host.WasHeld.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !GetKey(key) && Host.WasHeld.Contains(key);

        public static float GetAxis(string axisName) =>
            axisName == "Horizontal" ? Host.Horizontal : axisName == "Vertical" ? Host.Vertical : 0;
    }

    public static class Time
    {
        public static float deltaTime => Host.Step;
    }
}
