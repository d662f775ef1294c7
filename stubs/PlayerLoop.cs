// Stand-in for the Unity engine: the player loop that the host steps one frame at a time, with
// coroutines, Invoke and the script messages, and the static services the scripts read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour target, string method, double time)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static int frame;

        /// <summary>Host control: runs one frame of deltaTime seconds.</summary>
        public static void Step(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.now += deltaTime;
            SceneManagement.SceneManager.Advance();
            // Awake and OnEnable wait for the next Step here, unlike Unity, which calls Awake as
            // soon as an active object is loaded or instantiated.
            foreach (MonoBehaviour script in Scripts(s => !s.awoken && s.gameObject.activeInHierarchy))
            {
                script.awoken = true;
                Send(script, "Awake");
                if (script.isActiveAndEnabled)
                {
                    Send(script, "OnEnable");
                }
            }
            foreach (MonoBehaviour script in Scripts(s => !s.started && s.awoken && s.isActiveAndEnabled))
            {
                script.started = true;
                if (Send(script, "Start") is IEnumerator routine)
                {
                    Start(script, routine);
                }
            }
            Message(s => s.started, "Update");
            foreach (var call in invokes.Where(i => i.time <= Time.now).ToArray())
            {
                invokes.Remove(call);
                Send(call.target, call.method);
            }
            foreach (Coroutine routine in coroutines.ToArray())
            {
                if (routine.frame < frame && (routine.wait == null || routine.wait.Done(routine.time)))
                {
                    routine.Next();
                }
            }
            foreach (Behaviour component in objects.ToArray().SelectMany(o => o.components).OfType<Behaviour>().Where(c => c.isActiveAndEnabled).ToArray())
            {
                component.Tick(deltaTime);
            }
            Message(s => s.started, "LateUpdate");
            GUI.labels.Clear();
            // OnGUI runs once a frame here, unlike Unity, which calls OnGUI once for each GUI
            // event, layout and repaint among them.
            Message(s => s.started, "OnGUI");
            GUI.click = null;
        }

        /// <summary>Host control: destroys every object and clears time, input and the GUI.</summary>
        public static void Reset()
        {
            Unload();
            frame = 0;
            Time.now = 0;
            Input.SetTouches();
            Input.mousePosition = Vector3.zero;
            GUI.labels.Clear();
            GUI.click = null;
        }

        static MonoBehaviour[] Scripts(Func<MonoBehaviour, bool> which) =>
            objects.ToArray().SelectMany(o => o.components).OfType<MonoBehaviour>().Where(which).ToArray();

        static void Message(Func<MonoBehaviour, bool> which, string method)
        {
            foreach (MonoBehaviour script in Scripts(which))
            {
                if (script.isActiveAndEnabled)
                {
                    Send(script, method);
                }
            }
        }

        /// <summary>Calls a script's method by name, private ones too; an exception is printed.</summary>
        internal static object Send(MonoBehaviour script, string method)
        {
            Type type = script.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo info))
            {
                for (Type t = type; info == null && t != null; t = t.BaseType)
                {
                    info = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[(type, method)] = info;
            }
            try
            {
                return info?.Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(owner, routine);
            coroutines.Add(coroutine);
            coroutine.Next();
            return coroutine;
        }

        internal static void Stop(Coroutine coroutine) => coroutines.Remove(coroutine);

        internal static void Invoke(MonoBehaviour target, string method, float delay) => invokes.Add((target, method, Time.now + delay));

        /// <summary>Destroys the scene's objects: OnDisable and OnDestroy run, coroutines and Invokes end.</summary>
        internal static void Unload()
        {
            GameObject[] all = objects.ToArray();
            objects.Clear();
            foreach (MonoBehaviour script in all.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(s => s.awoken))
            {
                if (script.isActiveAndEnabled)
                {
                    Send(script, "OnDisable");
                }
                Send(script, "OnDestroy");
            }
            foreach (Object o in all.Concat<Object>(all.SelectMany(o => o.components)))
            {
                o.destroyed = true;
            }
            coroutines.RemoveAll(c => c.owner.destroyed);
            invokes.RemoveAll(i => i.target.destroyed);
        }
    }

    public class YieldInstruction
    {
        internal virtual bool Done(double since) => true;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }

        internal override bool Done(double since) => Time.now >= since + seconds;
    }

    /// <summary>
    /// A yielded Coroutine gets the base Done, which returns true, so the caller resumes on the
    /// next frame, unlike Unity, where yielding a coroutine waits until it finishes.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal YieldInstruction wait;
        internal int frame;
        internal double time;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        /// <summary>Runs the routine to its next yield; it ends with an exception or its object.</summary>
        internal void Next()
        {
            bool more;
            try
            {
                more = !owner.destroyed && owner.gameObject.activeInHierarchy && routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                PlayerLoop.Stop(this);
                return;
            }
            wait = routine.Current as YieldInstruction;
            frame = PlayerLoop.frame;
            time = Time.now;
        }
    }

    public static class Time
    {
        internal static double now;

        public static float deltaTime { get; internal set; }
        public static float time => (float)now;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        /// <summary>
        /// Only the type name and message are printed, without the stack trace Unity logs.
        /// </summary>
        public static void LogException(Exception exception) => Console.WriteLine(exception.GetType().Name + ": " + exception.Message);
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>Set by the host, as a touch screen would.</summary>
    public static class Input
    {
        static Touch[] touches = new Touch[0];
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static int touchCount => touches.Length;
        public static Vector3 mousePosition { get; set; }

        public static Touch GetTouch(int index) => touches[index];

        /// <summary>
        /// An unknown axis gives 0 here, unlike Unity, which throws an ArgumentException for an
        /// axis not set up in the input manager.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

        /// <summary>Host control: the touches of the frames that follow; none clears the axes too.</summary>
        public static void SetTouches(params Touch[] current)
        {
            touches = current;
            if (current.Length == 0)
            {
                axes.Clear();
            }
        }

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
    }

    public static class Screen
    {
        /// <summary>
        /// Settable and 1080 until set, unlike Unity, where Screen.height is read-only and reports
        /// the real screen or window.
        /// </summary>
        public static int height { get; set; } = 1080;
    }

    /// <summary>The paths are settings of this machine: an environment variable each, else the current folder.</summary>
    public static class Application
    {
        public static string persistentDataPath { get; set; } = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Directory.GetCurrentDirectory();
        static string data = Environment.GetEnvironmentVariable("DATA_PATH") ?? Directory.GetCurrentDirectory();

        /// <summary>Like the engine, refuses a read from a script's constructor or field initializer.</summary>
        public static string dataPath
        {
            get => new StackTrace().GetFrames().Any(f => f.GetMethod() is ConstructorInfo && typeof(MonoBehaviour).IsAssignableFrom(f.GetMethod().DeclaringType))
                ? throw new InvalidOperationException("get_dataPath is not allowed to be called from a MonoBehaviour constructor or field initializer, call it in Awake or Start instead.")
                : data;
            set => data = value;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
