// Stand-in for the Unity engine: the frame loop (PlayerLoop.Run), lifecycle calls, coroutines, Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Unity's Time also has timeScale and fixedDeltaTime; this stub has neither, so time and
        /// unscaledTime always advance by the same amount.
        /// </summary>
        public static float deltaTime, unscaledDeltaTime, time, unscaledTime, realtimeSinceStartup;
        public static int frameCount;
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public class AsyncOperation : YieldInstruction
    {
        internal volatile bool done;
        public bool isDone { get { return done; } }
    }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal float resumeAt;
        internal bool done;
        internal int frame;   // the frame it last ran in
    }

    /// Runs frames of the stand-in engine; the host or a test calls Run once per frame.
    public static class PlayerLoop
    {
        /// One frame: Time, pending Starts, Updates, coroutines, LateUpdates, then pending Destroys.
        public static void Run(float deltaTime)
        {
            Time.deltaTime = Time.unscaledDeltaTime = deltaTime;
            // realtimeSinceStartup here advances by the deltaTime passed to Run, not by the wall
            // clock as in Unity.
            Time.time += deltaTime; Time.unscaledTime += deltaTime; Time.realtimeSinceStartup += deltaTime;
            Time.frameCount++;
            // No FixedUpdate step runs in this stub, while Unity calls FixedUpdate on a fixed
            // timestep before Update.
            foreach (var c in World.Live()) if (c.isOn && !c.started) { c.started = true; World.Call(c, "Start"); }
            foreach (var c in World.Live()) if (c.isOn && c.started) World.Call(c, "Update");
            foreach (var co in World.coroutines.ToArray())
            {
                if (co.done || co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) co.done = true;
                else if (co.frame != Time.frameCount) World.Step(co);
            }
            World.coroutines.RemoveAll(co => co.done);
            foreach (var c in World.Live()) if (c.isOn && c.started) World.Call(c, "LateUpdate");
            var pending = World.pendingDestroy.ToArray();
            World.pendingDestroy.Clear();
            foreach (var o in pending) World.DestroyNow(o);
        }

        /// Sends OnApplicationPause(paused) to every active component.
        public static void SendApplicationPause(bool paused)
        {
            foreach (var c in World.Live()) if (c.isOn) World.Call(c, "OnApplicationPause", paused);
        }

        /// Clears the world without calling user code, and resets Time and the host settings.
        public static void Reset()
        {
            foreach (var go in World.objects) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
            World.objects.Clear(); World.coroutines.Clear(); World.pendingDestroy.Clear();
            Time.deltaTime = Time.unscaledDeltaTime = Time.time = Time.unscaledTime = Time.realtimeSinceStartup = 0;
            Time.frameCount = 0;
            Application.ResetSettings();
            PlayerPrefs.prefs = null;
        }
    }

    internal static class World
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Object> pendingDestroy = new List<Object>();
        static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static List<Component> Live()
        {
            var l = new List<Component>();
            foreach (var go in objects.ToArray()) if (go.activeInHierarchy) l.AddRange(go.components);
            return l;
        }

        static MethodInfo Find(Type type, string name, int argc)
        {
            MethodInfo m;
            lock (methods)
            {
                if (methods.TryGetValue((type, name, argc), out m)) return m;
                for (Type t = type; t != null && m == null && t != typeof(Component); t = t.BaseType)
                    foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (mi.Name == name && mi.GetParameters().Length == argc && !mi.IsGenericMethodDefinition) { m = mi; break; }
                methods[(type, name, argc)] = m;
            }
            return m;
        }

        /// Calls a lifecycle method by name if the component has one; exceptions are logged, as the engine does.
        internal static void Call(Component c, string name, params object[] args)
        {
            if (c.destroyed) return;
            var m = Find(c.GetType(), name, args.Length);
            if (m == null) return;
            try
            {
                var r = m.Invoke(c, args);
                if (r is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
        }

        internal static void Send(GameObject go, string name)
        {
            foreach (var c in go.components.ToArray()) if (c.isOn) Call(c, name);
        }

        /// Brings a component's Awake/OnEnable/OnDisable state in line with its object and enabled flag.
        internal static void UpdateState(Component c)
        {
            var go = c.gameObject;
            if (c.destroyed || !go.activeInHierarchy && !c.isOn) return;
            if (go.activeInHierarchy && !c.awoken) { c.awoken = true; Call(c, "Awake"); }
            if (c.destroyed) return;
            bool on = go.activeInHierarchy && c.isEnabled;
            if (on == c.isOn) return;
            c.isOn = on;
            Call(c, on ? "OnEnable" : "OnDisable");
        }

        internal static void Refresh(GameObject go)
        {
            foreach (var c in go.components.ToArray()) UpdateState(c);
            foreach (var ch in go.transform.m_Children.ToArray()) Refresh(ch.gameObject);
        }

        internal static void DestroyNow(Object o)
        {
            if (o == null) return;
            if (o is GameObject go)
            {
                foreach (var ch in go.transform.m_Children.ToArray()) DestroyNow(ch.gameObject);
                foreach (var c in go.components.ToArray()) DestroyNow(c);
                var p = go.transform.m_Parent;
                if (p != null) p.m_Children.Remove(go.transform);
                objects.Remove(go);
                go.destroyed = true;
            }
            else if (o is Component c)
            {
                if (c.isOn) { c.isOn = false; Call(c, "OnDisable"); }
                if (c.awoken) Call(c, "OnDestroy");
                c.destroyed = true;
                if (!(c is Transform)) c.gameObject.components.Remove(c);
                foreach (var co in coroutines) if (co.owner == c) co.done = true;
            }
            else o.destroyed = true;
        }

        /// Advances a coroutine until it yields something to wait for.
        internal static void Step(Coroutine co)
        {
            co.frame = Time.frameCount;
            while (!co.done)
            {
                if (co.wait != null && !Ready(co)) return;
                co.wait = null;
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { co.done = true; Debug.LogException(e); return; }
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                object y = top.Current;
                if (y == null) return;
                if (y is IEnumerator e2) { co.stack.Push(e2); continue; }
                if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                co.wait = y;
                return;
            }
        }

        static bool Ready(Coroutine co)
        {
            switch (co.wait)
            {
                case WaitForSeconds w: return Time.time >= co.resumeAt;
                case Coroutine c: return c.done;
                case AsyncOperation a: return a.isDone;
                default: return true;
            }
        }
    }
}
