/*
 * Stand-in for the engine's player loop (host side): keeps the live objects, runs one fixed-length
 * frame per Step (Start, FixedUpdate, trigger checks, Update, animation events, coroutines,
 * delayed Destroy, scene loads, input edges) and finds messages by name, public or not.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Each Step is one 0.02 s frame that runs FixedUpdate once before Update. In Unity the
        /// fixed step (0.02 s by default) is independent of the frame rate, so FixedUpdate can run
        /// zero or several times per frame.
        /// </summary>
        public const float FrameSeconds = 0.02f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<(Object target, double due)> doomed = new List<(Object, double)>();
        static readonly List<(Animator animator, string parameter, string method, double due)> events = new List<(Animator, string, string, double)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static bool building, stepping;
        internal static long frame;
        internal static double realtime;

        public static IEnumerable<GameObject> Live() => objects.ToArray();

        internal static void Register(GameObject go) => objects.Add(go);

        // Host side: clears every object and all engine state, as a fresh start of the program.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) Kill(go);
            objects.Clear(); routines.Clear(); doomed.Clear(); events.Clear(); touching.Clear();
            frame = 0; realtime = 0;
            Time.Reset(); Input.Reset(); PlayerPrefs.Load(); CrossPlatformInputManager.Reset();
            SceneManager.Reset(); Social.Active = null; GooglePlayGames.PlayGamesPlatform.Reset();
            Physics2D.queriesStartInColliders = true; Physics2D.ignored.Clear();
            QualitySettings.SetQualityLevel(0); Application.quitRequested = false;
        }

        // Host side: takes an object out of play so that it serves only as a prefab to copy.
        public static GameObject MakePrefab(GameObject go)
        {
            go.asset = true;
            foreach (Transform child in go.transform) MakePrefab(child.gameObject);
            objects.Remove(go);
            return go;
        }

        internal static void Build(Action builder)
        {
            building = true;
            try { builder(); } finally { building = false; }
            foreach (GameObject go in objects.ToArray()) Wake(go);
        }

        internal static void Wake(GameObject go)
        {
            if (building || go.asset || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b && !b.awoken)
                {
                    b.awoken = true;
                    Send(b, "Awake", null);
                }
            foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
        }

        // Calls a method by name on one script, with no argument or one, as messages are sent.
        public static object Send(MonoBehaviour target, string method, object arg)
        {
            int count = arg == null ? 0 : 1;
            var key = (target.GetType(), method, count);
            if (!methods.TryGetValue(key, out MethodInfo info))
            {
                for (Type t = target.GetType(); t != null && info == null; t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == method && m.GetParameters().Length == count) info = m;
                methods[key] = info;
            }
            if (info == null) return null;
            try { return info.Invoke(target, count == 0 ? null : new[] { arg }); }
            // A script's exception is logged and the frame goes on, as in the engine.
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        // Sends a message to every script of an object.
        public static void SendMessage(GameObject go, string method, object arg = null)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b && go) Send(b, method, arg);
        }

        internal static GameObject Copy(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            building = true;
            GameObject copy;
            try { copy = CopyTree(original, parent, map, original.name + "(Clone)"); }
            finally { building = false; }
            foreach (Object made in map.Values)
                if (made is Component c && !(c is Transform))
                    for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object own)) f.SetValue(c, own);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map, string name)
        {
            var go = new GameObject(name) { tag = original.tag, layer = original.layer, active = original.active };
            Transform from = original.transform, to = go.transform;
            to.localScale = from.localScale;
            to.euler = from.euler;
            to.localPosition = from.localPosition;
            if (parent != null)
            {
                to.parentTransform = parent;
                parent.children.Add(to);
            }
            map[original] = go;
            map[from] = to;
            foreach (Component c in original.components)
                if (!(c is Transform))
                {
                    var made = (Component)c.ShallowCopy();
                    if (made is MonoBehaviour b) b.awoken = b.started = false;
                    if (made is Animator a) a.Fresh();
                    go.Attach(made);
                    map[c] = made;
                }
            foreach (Transform child in from.children) CopyTree(child.gameObject, to, map, child.gameObject.name);
            return go;
        }

        internal static void Destroy(Object target, float delay)
        {
            if (target) doomed.Add((target, Time.timeD + delay));
        }

        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            go.transform.parentTransform?.children.Remove(go.transform);
            objects.Remove(go);
        }

        internal static void KillAllBut(Func<GameObject, bool> keep)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !keep(go)) Kill(go);
            touching.Clear();
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, frame = frame };
            co.stack.Push(routine);
            routines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopRoutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in routines)
                if (co.owner == owner) co.done = true;
        }

        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogError(e);
                    co.done = true;
                    return;
                }
                if (!more)
                {
                    co.stack.Pop();
                    co.done = co.stack.Count == 0;
                    continue;
                }
                co.wakeScaled = co.wakeReal = 0;
                switch (top.Current)
                {
                    case WaitForSeconds w: co.wakeScaled = Time.timeD + w.seconds; return;
                    case WaitForSecondsRealtime r: co.wakeReal = realtime + r.seconds; return;
                    case IEnumerator inner: co.stack.Push(inner); break;
                    default: return;
                }
            }
        }

        internal static void Schedule(Animator animator, string parameter)
        {
            if (events.Exists(e => e.animator == animator && e.parameter == parameter)) return;
            foreach ((string method, float delay) in animator.Events(parameter))
                events.Add((animator, parameter, method, Time.timeD + delay));
        }

        static bool Running(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

        // Runs one frame of FrameSeconds scaled by Time.timeScale.
        public static void Step()
        {
            stepping = true;
            frame++;
            realtime += FrameSeconds;
            Time.Advance(FrameSeconds);
            var scripts = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour b) scripts.Add(b);
            foreach (MonoBehaviour b in scripts)
                if (Running(b) && b.awoken && !b.started)
                {
                    b.started = true;
                    Send(b, "Start", null);
                }
            if (Time.timeScale > 0)
            {
                foreach (MonoBehaviour b in scripts)
                    if (Running(b) && b.started) Send(b, "FixedUpdate", null);
                CheckTriggers();
            }
            foreach (MonoBehaviour b in scripts)
                if (Running(b) && b.started) Send(b, "Update", null);
            foreach (var e in events.ToArray())
                if (e.due <= Time.timeD + 1e-9)
                {
                    events.Remove(e);
                    if (!e.animator) continue;
                    string[] call = e.method.Split(' ', 2);
                    SendMessage(e.animator.gameObject, call[0], call.Length > 1 ? call[1] : null);
                }
            foreach (Coroutine co in routines.ToArray())
            {
                if (!co.owner || !co.owner.gameObject.activeInHierarchy) co.done = true;
                if (co.done || co.frame == frame || co.wakeScaled > Time.timeD + 1e-9 || co.wakeReal > realtime + 1e-9) continue;
                Advance(co);
            }
            routines.RemoveAll(co => co.done);
            foreach (var d in doomed.ToArray())
                if (d.due <= Time.timeD + 1e-9)
                {
                    doomed.Remove(d);
                    if (d.target is GameObject go) Kill(go);
                    else if (d.target is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
                }
            stepping = false;
            SceneManager.EndOfFrame();
            Input.EndOfFrame();
        }

        /// <summary>
        /// Only OnTriggerEnter2D is sent here, for overlapping pairs where at least one collider is
        /// a trigger. Unity also sends OnTriggerStay2D and OnTriggerExit2D, and sends trigger
        /// messages only when one of the pair has a Rigidbody2D.
        /// </summary>
        static void CheckTriggers()
        {
            var live = new List<Collider2D>();
            foreach (GameObject go in objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is Collider2D col && col.enabled) live.Add(col);
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider2D a = live[i], b = live[j];
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps(b.Min, b.Max)) now.Add((a, b));
                }
            HashSet<(Collider2D, Collider2D)> before = touching;
            touching = now;
            foreach ((Collider2D a, Collider2D b) in now)
                if (!before.Contains((a, b)))
                {
                    if (a && b) SendMessage(a.gameObject, "OnTriggerEnter2D", b);
                    if (a && b) SendMessage(b.gameObject, "OnTriggerEnter2D", a);
                }
        }

        // Host side: lets the given seconds of game time pass, or stops early once the game quits.
        public static void Run(float seconds)
        {
            int steps = (int)Math.Round(seconds / FrameSeconds);
            for (int i = 0; i < steps && !Application.quitRequested; i++) Step();
        }
    }
}
