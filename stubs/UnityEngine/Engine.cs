// Stand-in for the game engine's frame loop and static services, not the engine. The host (the
// example or a test) builds the scene's objects, sets their fields and calls Engine.Run. There is
// no physics, rendering or animation playback: the host sends trigger and collision messages with
// SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        // Scaled time is kept in double; a timer is due within this margin of its time.
        const double Margin = 1e-6;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Object> doomed = new List<Object>();
        static double now;

        class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
        }

        class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public double due;
            public int frame;
        }

        static int frameCount;

        /// <summary>Steps frames of FrameTime for the given seconds of unscaled time.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int f = 0; f < frames; f++)
            {
                Step();
            }
        }

        static void Step()
        {
            frameCount++;
            Time.deltaTime = FrameTime * Time.timeScale;
            now += Time.deltaTime;
            Time.time = (float)now;

            List<MonoBehaviour> waiting = scripts.Where(s => !s.started && s.gameObject.activeInHierarchy).ToList();
            foreach (MonoBehaviour s in waiting.Where(s => !s.awoken))
            {
                s.awoken = true;
                Call(s, "Awake", null);
            }
            foreach (MonoBehaviour s in waiting.Where(s => s.enabled))
            {
                s.started = true;
                Call(s, "Start", null);
            }

            EachRunning("Update");
            if (Time.timeScale > 0)
            {
                // FixedUpdate runs once per frame, after Update, and is skipped while timeScale is
                // 0, unlike Unity, which runs it before Update on its own fixed step, as often as
                // elapsed time calls for.
                EachRunning("FixedUpdate");
            }
            foreach (Timer t in timers.Where(t => t.due <= now + Margin).OrderBy(t => t.due).ToList())
            {
                timers.Remove(t);
                if (!t.owner.destroyed) Call(t.owner, t.method, null);
            }
            foreach (Routine r in routines.ToList())
            {
                if (routines.Contains(r) && r.frame < frameCount && r.due <= now + Margin)
                {
                    Advance(r);
                }
            }
            EachRunning("LateUpdate");

            foreach (Object o in doomed.ToList())
            {
                Remove(o);
            }
            doomed.Clear();
        }

        static void EachRunning(string callback)
        {
            foreach (MonoBehaviour s in scripts.ToList())
            {
                if (s.started && s.enabled && s.gameObject.activeInHierarchy)
                {
                    Call(s, callback, null);
                }
            }
        }

        /// <summary>Empties the scene, timers, coroutines, time, input and PlayerPrefs.</summary>
        public static void Reset()
        {
            objects.Clear();
            scripts.Clear();
            timers.Clear();
            routines.Clear();
            doomed.Clear();
            now = 0;
            frameCount = 0;
            Time.time = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.touches = new Touch[0];
            PlayerPrefs.DeleteAll();
            AudioListener.volume = 1;
            Application.loadedLevelName = null;
            Application.loadedLevel = -1;
        }

        internal static void Register(GameObject o)
        {
            objects.Add(o);
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour s) scripts.Add(s);
        }

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            return objects.Where(o => o.activeInHierarchy);
        }

        internal static void Destroy(Object o)
        {
            doomed.Add(o);
        }

        internal static void UnloadScene()
        {
            doomed.AddRange(objects);
        }

        static void Remove(Object o)
        {
            o.destroyed = true;
            if (o is GameObject go)
            {
                objects.Remove(go);
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                    if (c is MonoBehaviour s) scripts.Remove(s);
                }
                foreach (Transform child in go.transform.children.ToList())
                {
                    Remove(child.gameObject);
                }
            }
            else if (o is Component c && c.gameObject)
            {
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour s) scripts.Remove(s);
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            timers.Add(new Timer { owner = owner, method = method, due = now + delay });
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return timers.Any(t => t.owner == owner && (method == null || t.method == method));
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body, string name)
        {
            Routine r = new Routine { owner = owner, name = name, body = body };
            routines.Add(r);
            Advance(r);
        }

        internal static void StopCoroutine(MonoBehaviour owner, string name)
        {
            routines.RemoveAll(r => r.owner == owner && r.name == name);
        }

        // Runs the coroutine to its next yield: WaitForSeconds waits on scaled time, anything else
        // waits one frame.
        static void Advance(Routine r)
        {
            bool more;
            try
            {
                // Deactivating the owner's object does not stop the coroutine here, only
                // destruction does, unlike Unity, where deactivation stops its coroutines.
                more = !r.owner.destroyed && r.body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.due = wait != null ? now + wait.seconds : now;
            r.frame = frameCount;
        }

        /// <summary>Calls a method by name, private ones too; an exception is logged and the loop goes on.</summary>
        internal static object Call(MonoBehaviour target, string method, object value)
        {
            MethodInfo m = Find(target.GetType(), method, value != null);
            if (m == null) return null;
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        static MethodInfo Find(Type type, string method, bool withValue)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo[] found = t.GetMethods(flags).Where(m => m.Name == method && m.GetParameters().Length <= 1).ToArray();
                MethodInfo best = found.FirstOrDefault(m => m.GetParameters().Length == (withValue ? 1 : 0)) ?? found.FirstOrDefault();
                if (best != null) return best;
            }
            return null;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            // Values live only in memory until Reset, unlike Unity, which keeps them on disk
            // between runs.
            values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message, Object context)
        {
            Console.WriteLine("Warning: " + message + " (" + context + ")");
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("Exception: " + exception);
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static int loadedLevel { get; internal set; } = -1;

        /// <summary>The scene's objects are destroyed at the end of the frame; the host builds the next scene.</summary>
        public static void LoadLevel(string name)
        {
            // Only the name is set and loadedLevel keeps its old value, and the int overload sets
            // only the index, unlike Unity, where loading a scene updates both.
            loadedLevelName = name;
            Engine.UnloadScene();
        }

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            Engine.UnloadScene();
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            return new AsyncOperation();
        }

        public static void OpenURL(string url)
        {
            // Only writes the address to the console, unlike Unity, which opens it.
            Console.WriteLine("Application.OpenURL " + url);
        }

        public static void Quit()
        {
            // Only writes to the console, unlike Unity, which closes the player.
            Console.WriteLine("Application.Quit");
        }
    }

    public static class Input
    {
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }
}
