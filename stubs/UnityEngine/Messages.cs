// Stand-in for the game engine's player loop: messages to scripts, coroutines, destruction at the
// end of the frame, and EngineHost, the driver the console host and the tests run frames with.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Scene keeps the lists of live objects, scripts, running coroutines and objects waiting to be
    /// destroyed, and Frame walks them in a fixed order. It advances time and input, runs
    /// FrameLoop's queue, sends Start, FixedUpdate, Update and LateUpdate, steps coroutines,
    /// destroys what is waiting, and runs end-of-frame coroutines. Messages are looked up by
    /// reflection from the method's name and parameter count, and each lookup is cached per type.
    /// GameObject, Behaviour and Transform call into Scene when something is added, enabled or
    /// moved in the hierarchy, so that Awake, OnEnable and OnDisable arrive then.
    /// </summary>
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal Coroutine nested;
        internal object wait;
        internal double until;
        internal int frame;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public static class EngineHost
    {
        // The length of every frame, in unscaled seconds.
        public const float FrameTime = 1f / 60f;

        public static string ResourcesRoot { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        // Fired at the end of Reset, for the other stand-ins to clear their state.
        public static event Action Resetting;

        // Destroys every object (sending nothing), restarts time, input and the random numbers, and
        // keeps persistentDataPath and PlayerPrefs in dataPath.
        public static void Reset(string dataPath)
        {
            Scene.Clear();
            Resources.Clear();
            Time.Reset();
            Input.Reset();
            Random.Seed(0);
            Directory.CreateDirectory(dataPath);
            Application.persistentDataPath = dataPath;
            PlayerPrefs.Load();
            Resetting?.Invoke();
        }

        public static void Frame() { Scene.Frame(); }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Ceiling(seconds / FrameTime - 0.001); n > 0; n--)
            {
                Scene.Frame();
            }
        }

        // The key goes down in the next frame and up in the one after.
        public static void PressKey(KeyCode key) { Input.Press(key); }

        // A touch is on the screen during the next frame.
        public static void Touch() { Input.Touch(); }

        public static void SetFocus(bool focus) { Scene.Focus(focus); }
    }

    internal static class Scene
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly HashSet<Object> dying = new HashSet<Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static double fixedTime;

        internal static void Clear()
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            doomed.Clear();
            dying.Clear();
            fixedTime = 0;
        }

        internal static void Frame()
        {
            Time.Advance();
            Input.Advance();
            FrameLoop.RunQueued();
            Starts();
            float dt = Time.deltaTime;
            fixedTime += dt;
            while (fixedTime >= Time.fixedDeltaTime)
            {
                fixedTime -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Pass("FixedUpdate");
            }
            Time.deltaTime = dt;
            Starts();
            Pass("Update");
            RunCoroutines(false);
            Pass("LateUpdate");
            Reap();
            RunCoroutines(true);
            Reap();
            behaviours.RemoveAll(b => b.destroyed);
            objects.RemoveAll(g => g.destroyed);
        }

        // A method of the script's class or its bases (private too), by name and count of parameters.
        static MethodInfo Method(Type type, string name, int count)
        {
            if (!methods.TryGetValue((type, name, count), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                {
                    m = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                        x => x.Name == name && x.GetParameters().Length == count);
                }
                methods[(type, name, count)] = m;
            }
            return m;
        }

        // An exception in a script is logged and the frame goes on.
        internal static void Send(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo m = Method(b.GetType(), name, args.Length);
            if (m == null)
            {
                return;
            }
            try
            {
                if (m.Invoke(b, args) is IEnumerator routine)
                {
                    StartCoroutine(b, routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        static void Pass(string name)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.started && !b.destroyed && b.enabled && b.go.activeInHierarchy)
                {
                    Send(b, name, Array.Empty<object>());
                }
            }
        }

        static void Starts()
        {
            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour b = behaviours[i];
                if (!b.started && b.awoken && !b.destroyed && b.enabled && b.go.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
        }

        // Losing focus sends OnApplicationFocus(false) then OnApplicationPause(true); regaining it the reverse.
        internal static void Focus(bool focus)
        {
            foreach (string name in focus ? new[] { "OnApplicationPause", "OnApplicationFocus" } : new[] { "OnApplicationFocus", "OnApplicationPause" })
            {
                foreach (MonoBehaviour b in behaviours.ToArray())
                {
                    if (b.awoken && !b.destroyed && b.go.activeInHierarchy)
                    {
                        Send(b, name, name == "OnApplicationFocus" ? focus : !focus);
                    }
                }
            }
        }

        // A script added to an object in the scene; it wakes now if the object is active.
        internal static void Added(Component c)
        {
            if (c is MonoBehaviour b && !c.go.asset)
            {
                behaviours.Add(b);
                if (c.go.activeInHierarchy)
                {
                    Wake(b);
                }
            }
        }

        // Objects made outside the scene (clones) come into it; the active ones wake.
        internal static void Enter(GameObject root)
        {
            List<GameObject> all = new List<GameObject>();
            foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
            {
                t.go.asset = false;
                objects.Add(t.go);
                all.Add(t.go);
                foreach (Component c in t.go.components)
                {
                    if (c is MonoBehaviour b)
                    {
                        behaviours.Add(b);
                    }
                }
            }
            foreach (GameObject g in all)
            {
                foreach (Component c in g.components.ToArray())
                {
                    if (c is MonoBehaviour b && !b.destroyed && g.activeInHierarchy)
                    {
                        Wake(b);
                    }
                }
            }
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && !b.enableSent && !b.destroyed && b.go.activeInHierarchy)
            {
                b.enableSent = true;
                Send(b, "OnEnable");
            }
        }

        static void Sleep(MonoBehaviour b)
        {
            if (b.enableSent)
            {
                b.enableSent = false;
                Send(b, "OnDisable");
            }
        }

        // The object's active state in the hierarchy turned; its active children's did too.
        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (go.asset)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (go.activeInHierarchy != nowActive)
                {
                    return;
                }
                if (c is MonoBehaviour b && !b.destroyed)
                {
                    if (nowActive)
                    {
                        Wake(b);
                    }
                    else
                    {
                        Sleep(b);
                        StopCoroutines(b, x => true);
                    }
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.go.activeSelf)
                {
                    ActiveChanged(child.go, nowActive);
                }
            }
        }

        internal static void EnabledChanged(Behaviour be)
        {
            if (be is MonoBehaviour b && b.awoken && !b.destroyed && b.go.activeInHierarchy)
            {
                if (b.enabled)
                {
                    Wake(b);
                }
                else
                {
                    Sleep(b);
                }
            }
        }

        internal static void DestroyLater(Object o)
        {
            doomed.Add(o);
        }

        // What OnDestroy destroys in turn goes too.
        static void Reap()
        {
            for (int i = 0; i < doomed.Count; i++)
            {
                DestroyNow(doomed[i]);
            }
            doomed.Clear();
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed || !dying.Add(o))
            {
                return;
            }
            if (o is GameObject g)
            {
                Kill(g);
                if (g.transform.parentT != null)
                {
                    g.transform.parentT.children.Remove(g.transform);
                }
            }
            else if (o is Component c && !(o is Transform))
            {
                Kill(c);
                c.go.components.Remove(c);
            }
            // A Transform passed to DestroyNow is left as it was, and nothing is logged. Unity
            // does not do this: it refuses to destroy a Transform and logs an error.
            o.destroyed = !(o is Transform);
            dying.Remove(o);
        }

        static void Kill(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
            {
                Kill(c);
            }
            foreach (Transform t in g.transform.children.ToArray())
            {
                Kill(t.go);
            }
            g.destroyed = true;
        }

        // The script's OnDisable and OnDestroy run if it had woken; its coroutines stop.
        static void Kill(Component c)
        {
            if (c is MonoBehaviour b && !b.destroyed)
            {
                Sleep(b);
                StopCoroutines(b, x => true);
                if (b.awoken)
                {
                    Send(b, "OnDestroy");
                }
            }
            c.destroyed = true;
        }

        // Runs the routine to its first yield now; an inactive object can't start one.
        internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine)
        {
            if (b.destroyed || b.go.asset || !b.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + b.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = b, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour b, Predicate<Coroutine> which)
        {
            foreach (Coroutine c in coroutines)
            {
                for (Coroutine x = c.owner == b && which(c) ? c : null; x != null; x = x.nested)
                {
                    x.done = true;
                }
            }
        }

        static void Step(Coroutine c)
        {
            object y;
            try
            {
                if (!c.routine.MoveNext())
                {
                    c.done = true;
                    return;
                }
                y = c.routine.Current;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                c.done = true;
                return;
            }
            c.frame = Time.frameCount;
            // A yielded IEnumerator runs as a coroutine of its own that stops with this one.
            c.nested = null;
            if (y is IEnumerator routine)
            {
                y = c.nested = StartCoroutine(c.owner, routine);
            }
            c.wait = y;
            if (y is WaitForSeconds w)
            {
                c.until = Time.exactTime + w.seconds;
            }
        }

        // Waits resume after the Update pass of a later frame; WaitForEndOfFrame at the end of this one.
        static bool Ready(Coroutine c, bool endOfFrame)
        {
            if (c.wait is WaitForEndOfFrame)
            {
                return endOfFrame;
            }
            if (endOfFrame || c.frame == Time.frameCount)
            {
                return false;
            }
            if (c.wait is WaitForSeconds)
            {
                return Time.exactTime >= c.until;
            }
            return !(c.wait is Coroutine sub) || sub.done;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.done && Ready(c, endOfFrame))
                {
                    Step(c);
                }
            }
            coroutines.RemoveAll(c => c.done);
        }
    }
}
