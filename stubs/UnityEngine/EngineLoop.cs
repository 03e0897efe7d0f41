// Stand-in for the Unity engine's player loop (stand-in-only API EngineLoop), Time, coroutines and yield instructions, Invoke timers.
// One Frame(): posted actions, pending Start, Update, coroutines, Invoke timers, LateUpdate, end-of-frame coroutines,
// deferred Destroy, then Time advances by FixedStep * timeScale and the frame's input (Input.Tap, Input.Press) is over.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static string assetsPath, persistentPath;
        public static string AssetsPath
        {
            get
            {
                if (assetsPath != null) return assetsPath;
                for (var d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent)
                    if (Directory.Exists(Path.Combine(d.FullName, "Assets"))) return assetsPath = Path.Combine(d.FullName, "Assets");
                return assetsPath = Path.Combine(Directory.GetCurrentDirectory(), "Assets");
            }
            set => assetsPath = value;
        }
        public static string PersistentPath
        {
            get
            {
                if (persistentPath == null) { persistentPath = Path.Combine(Path.GetTempPath(), "unity-standin-" + Environment.ProcessId); Directory.CreateDirectory(persistentPath); }
                return persistentPath;
            }
            set { persistentPath = value; if (value != null) Directory.CreateDirectory(value); PlayerPrefs.loaded = null; }
        }
        public static float FixedStep = 1f / 30f;
        public static bool QuitRequested { get; internal set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly Queue<Action> posted = new Queue<Action>();
        static bool inFrame;

        public static void Post(Action action) { lock (posted) posted.Enqueue(action); }
        // Counts the Resets: a callback of work started before a Reset (a request, a socket) is dropped.
        public static int Generation { get; private set; }

        public static void Frame()
        {
            inFrame = true;
            try
            {
                Action a;
                while (true)
                {
                    lock (posted) { if (posted.Count == 0) break; a = posted.Dequeue(); }
                    Safe(a);
                }
                var live = Behaviours();
                foreach (var mb in live)
                    if (!mb.started && Running(mb)) { mb.started = true; Messages.Call(mb, "Start", null); }
                foreach (var mb in live) if (mb.started && Running(mb)) Messages.Call(mb, "Update", null);
                foreach (var c in coroutines.ToArray()) if (!c.done && !c.atEndOfFrame && c.Ready()) c.Step();
                foreach (var t in timers.ToArray())
                {
                    if (t.cancelled || Time.time + 1e-5f < t.due) continue;
                    if (t.owner.destroyed) { t.cancelled = true; continue; }
                    if (t.repeat > 0f) t.due += t.repeat; else t.cancelled = true;
                    Messages.Call(t.owner, t.method, null);
                }
                timers.RemoveAll(t => t.cancelled);
                foreach (var mb in Behaviours()) if (mb.started && Running(mb)) Messages.Call(mb, "LateUpdate", null);
                foreach (var c in coroutines.ToArray()) if (!c.done && c.atEndOfFrame) { c.atEndOfFrame = false; c.Step(); }
                coroutines.RemoveAll(c => c.done);
                while (pendingDestroy.Count > 0)
                {
                    var list = pendingDestroy.ToArray(); pendingDestroy.Clear();
                    foreach (var o in list) Object.DestroyImmediate(o);
                }
            }
            finally { inFrame = false; }
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += FixedStep;
            Time.frameCount++;
            Input.EndFrame();
        }

        public static void Run(int frames) { for (int i = 0; i < frames && !QuitRequested; i++) Frame(); }
        public static bool RunUntil(Func<bool> done, int maxFrames)
        {
            for (int i = 0; i < maxFrames && !QuitRequested; i++) { if (done()) return true; Frame(); }
            return done();
        }

        public static void Reset()
        {
            foreach (var go in objects.ToArray()) if (go.transform.m_parent == null) go.DestroyNow();
            objects.Clear(); pendingDestroy.Clear(); coroutines.Clear(); timers.Clear();
            lock (posted) posted.Clear();
            Time.time = Time.realtimeSinceStartup = 0f; Time.frameCount = 0; Time.timeScale = 1f;
            QuitRequested = false;
            Input.EndFrame();
            Debug.logger.logEnabled = true;
            Generation++;
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in objects.ToArray())
                if (go.activeInHierarchy) foreach (var c in go.comps) if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }
        static bool Running(MonoBehaviour mb) => !mb.destroyed && mb.awoken && mb.m_enabled && mb.m_go.activeInHierarchy;
        internal static void Safe(Action a) { try { a(); } catch (Exception e) { Debug.LogException(e); } }

        // The app goes to the background (true) or comes back (false), between frames (stand-in only).
        public static void ApplicationPause(bool paused) => Broadcast("OnApplicationPause", paused);

        // Sends OnApplicationPause / OnApplicationQuit to every live behaviour.
        internal static void Broadcast(string message, object value)
        {
            foreach (var mb in Behaviours()) if (mb.awoken) Messages.Call(mb, message, value);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, root = routine };
            c.stack.Push(routine);
            coroutines.Add(c);
            c.Step();
            return c;
        }
        internal static void StopCoroutines(MonoBehaviour owner)
        {
            if (owner is null) return;
            foreach (var c in coroutines) if (c.owner == (object)owner) c.done = true;
        }

        internal class Timer { public MonoBehaviour owner; public string method; public float due, repeat; public bool cancelled; }
        internal static void AddTimer(MonoBehaviour owner, string method, float time, float repeat) =>
            timers.Add(new Timer { owner = owner, method = method, due = Time.time + time, repeat = repeat });
        internal static void CancelTimers(MonoBehaviour owner, string method)
        {
            foreach (var t in timers) if (t.owner == (object)owner && (method == null || t.method == method)) t.cancelled = true;
        }
        internal static bool InFrame => inFrame;
    }

    public static class Time
    {
        /// <summary>
        /// Each frame adds a fixed FixedStep scaled by timeScale, unlike Unity, where deltaTime
        /// follows the real time between frames.
        /// </summary>
        public static float deltaTime => EngineLoop.FixedStep * timeScale;
        public static float time { get; internal set; }
        /// <summary>
        /// Advances by FixedStep once per Frame, ignoring timeScale, whereas Unity reads the real
        /// clock.
        /// </summary>
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    /// <summary>
    /// There is no fixed-update step in this stub: a coroutine that yields this falls to the
    /// default case of Ready and resumes on the next frame, whereas Unity resumes it after the next
    /// FixedUpdate.
    /// </summary>
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_done;
        public bool isDone => m_done;
    }

    // A running coroutine: a stack of nested IEnumerators and what the top one waits for.
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done, atEndOfFrame;
        object waitOn;
        float resumeAt;
        int waitFrame;

        internal bool Ready()
        {
            if (owner is not null && owner.destroyed) { done = true; return false; }
            if (Time.frameCount <= waitFrame) return false;
            switch (waitOn)
            {
                case WaitForSeconds _: return Time.time + 1e-5f >= resumeAt;
                case AsyncOperation op: return op.isDone;
                case Coroutine co: return co.done;
                default: return true;
            }
        }

        internal void Step()
        {
            waitOn = null;
            while (!done && stack.Count > 0)
            {
                var e = stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); done = true; return; }
                if (done) return;
                if (!more) { stack.Pop(); continue; }
                var y = e.Current;
                if (y is IEnumerator inner) { stack.Push(inner); continue; }
                waitOn = y; waitFrame = Time.frameCount;
                if (y is WaitForSeconds w) resumeAt = Time.time + w.seconds;
                else if (y is WaitForEndOfFrame) atEndOfFrame = EngineLoop.InFrame;
                return;
            }
            done = true;
        }
    }
}
