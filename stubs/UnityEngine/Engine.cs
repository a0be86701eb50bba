// Stands in for the Unity engine: the player loop (Awake, Start, Update, deferred Destroy, scene loads) and the
// single-thread SynchronizationContext that async game code resumes on. The host (stubs/Player) drives it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();   // scene objects, creation order
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();  // creation order = Update order
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> callbacks = new Dictionary<(Type, string), MethodInfo>();
        static bool building;

        internal static string activeScene = "";
        internal static string pendingScene;
        internal static Func<string, Action> builders;  // the host's builder for a scene name (null if none)
        internal static LoopContext context = new LoopContext();

        internal static void Print(string line) { Console.Out.WriteLine(line); }

        // forget every object and pending load
        internal static void Reset()
        {
            foreach (GameObject go in objects) Kill(go);
            objects.Clear();
            behaviours.Clear();
            toDestroy.Clear();
            pendingScene = null;
            activeScene = "";
            context = new LoopContext();
            Resources.Clear();
            Input.Clear();
        }

        // all but DontDestroyOnLoad objects go, then the host's builder runs; Awake of every new component in creation order
        internal static void LoadScene(string name)
        {
            pendingScene = null;
            Action build = builders?.Invoke(name);
            if (build == null) {
                Print("Scene '" + name + "' couldn't be loaded: the host has no builder for it");
                return;
            }
            foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.dontDestroy).ToList()) DestroyNow(go);
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            activeScene = name;
            SynchronizationContext prev = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(context);
            try {
                building = true;
                try {
                    build();
                } finally {
                    building = false;
                }
                foreach (MonoBehaviour b in behaviours.ToArray()) Awake(b);
            } finally {
                SynchronizationContext.SetSynchronizationContext(prev);
            }
        }

        // one frame: Start of components not started yet, Update, the async continuations, Destroy, a pending scene load
        internal static void Frame()
        {
            SynchronizationContext prev = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(context);
            try {
                MonoBehaviour[] now = behaviours.ToArray();
                long timers = Timer.ActiveCount;
                foreach (MonoBehaviour b in now)
                    if (!b.started && Runs(b)) {
                        b.started = true;
                        Call(b, "Start");
                    }
                if (Timer.ActiveCount > timers) context.live = true;  // a Start awaits a Task.Delay
                // Only Start and Update are called each frame. FixedUpdate, LateUpdate, OnEnable
                // and OnDisable, which Unity calls, never run in this stub.
                foreach (MonoBehaviour b in now)
                    if (b.started && Runs(b)) Call(b, "Update");
                context.Pump();
                foreach (Object o in toDestroy.ToArray()) DestroyNow(o);
                toDestroy.Clear();
                behaviours.RemoveAll(b => b.destroyed);
                objects.RemoveAll(g => g.destroyed);
            } finally {
                SynchronizationContext.SetSynchronizationContext(prev);
            }
            if (pendingScene != null) LoadScene(pendingScene);
        }

        static bool Runs(MonoBehaviour b)
        {
            return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;
        }

        // a component was added to an object: Awake now, unless a builder runs or the object is inactive
        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour b) || !c.gameObject.inScene) return;
            behaviours.Add(b);
            Awake(b);
        }

        // an object became active: Awake of the components below it not awoken yet
        internal static void AwakeTree(GameObject go)
        {
            if (!go.inScene || building || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b) Awake(b);
            foreach (Transform t in go.transform.children.ToArray()) AwakeTree(t.gameObject);
        }

        static void Awake(MonoBehaviour b)
        {
            if (building || b.awoken || b.destroyed || !b.gameObject.activeInHierarchy) return;
            b.awoken = true;
            Call(b, "Awake");
        }

        // Unity calls the most derived Awake/Start/Update, public or not
        static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m;
            Type type = b.GetType();
            if (!callbacks.TryGetValue((type, method), out m)) {
                for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                callbacks[(type, method)] = m;
            }
            if (m == null) return;
            try {
                // The return value is dropped, so a Start written as an IEnumerator never runs its
                // body, where Unity would run it as a coroutine.
                m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
            } catch (Exception e) {
                Report(e);
            }
        }

        // as Unity's console: the exception, then the game's frame that threw it; the frame goes on
        internal static void Report(Exception e)
        {
            // Only the first frame from the Game assembly is printed, whereas Unity's log shows
            // the whole stack trace.
            StackFrame top = new StackTrace(e, true).GetFrames()
                .FirstOrDefault(f => f.GetMethod()?.DeclaringType?.Assembly.GetName().Name == "Game");
            string at = "";
            if (top != null) {
                MethodBase m = top.GetMethod();
                at = "\n  at " + m.DeclaringType.FullName + "." + m.Name + " ()" +
                     (top.GetFileName() != null ? " (" + System.IO.Path.GetFileName(top.GetFileName()) + ":" + top.GetFileLineNumber() + ")" : "");
            }
            Print(e.GetType().Name + ": " + e.Message + at);
        }

        internal static void DestroyLater(Object o)
        {
            if (!toDestroy.Contains(o)) toDestroy.Add(o);
        }

        /// <summary>
        /// No OnDestroy is called here, unlike Unity. Destroying a Transform is silently ignored,
        /// where Unity refuses it with an error.
        /// </summary>
        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go) {
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                Kill(go);
            } else if (o is Component c && !(c is Transform)) {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            } else if (!(o is Component)) {
                o.destroyed = true;
            }
        }

        static void Kill(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform t in go.transform.children) Kill(t.gameObject);
        }

        // Instantiate: a copy of the tree, "(Clone)" on the root's name, Awake at once
        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<MonoBehaviour> made = new List<MonoBehaviour>();
            GameObject copy = CloneTree(original, null, map, made);
            copy.name = original.name + "(Clone)";
            foreach (MonoBehaviour b in made) {
                foreach (FieldInfo f in SerializedFields(b.GetType())) {
                    object v = f.GetValue(b);
                    if (v is Object o && map.ContainsKey(o)) f.SetValue(b, map[o]);
                    else if (v is Object[] a) {
                        for (int i = 0; i < a.Length; i++)
                            if (a[i] is Object e && map.ContainsKey(e)) a[i] = map[e];
                    }
                }
            }
            foreach (MonoBehaviour b in made) {
                behaviours.Add(b);
                Awake(b);
            }
            return copy;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<MonoBehaviour> made)
        {
            GameObject go = new GameObject(src.name, true);
            if (src.transform is RectTransform srt) {
                RectTransform rt = (RectTransform)go.AddComponent(typeof(RectTransform));
                rt.anchoredPosition = srt.anchoredPosition;
                rt.sizeDelta = srt.sizeDelta;
            }
            go.tag = src.tag;
            if (!src.activeSelf) go.SetActive(false);
            if (parent != null) go.transform.SetParent(parent, false);
            // Only local position and scale are copied, plus anchoredPosition and sizeDelta for a
            // RectTransform. Unity's Instantiate copies the whole transform, rotation included.
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localScale = src.transform.localScale;
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (Component c in src.components) {
                if (c is Transform) continue;
                Component n;
                if (c is MonoBehaviour) {
                    n = (Component)Activator.CreateInstance(c.GetType());
                    foreach (FieldInfo f in SerializedFields(c.GetType())) {
                        object v = f.GetValue(c);
                        // Arrays and lists get a new container holding the same elements, and
                        // other class fields keep the same instance. Nested serializable objects
                        // therefore end up shared with the original, unlike in Unity, which copies
                        // them. Public fields of types Unity doesn't serialize are copied too.
                        if (v is Array arr) v = arr.Clone();
                        else if (v is System.Collections.IList && v.GetType().IsGenericType) v = Activator.CreateInstance(v.GetType(), v);
                        f.SetValue(n, v);
                    }
                    ((Behaviour)n).enabled = ((Behaviour)c).enabled;
                    made.Add((MonoBehaviour)n);
                } else {
                    n = c.Copy();
                }
                go.Attach(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform.children) CloneTree(child.gameObject, go.transform, map, made);
            return go;
        }

        // the fields Unity copies: public or [SerializeField], not static/readonly
        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
                        yield return f;
        }

        internal static IEnumerable<GameObject> Objects() { return objects.Where(g => !g.destroyed); }
    }

    // continuations posted from other threads (e.g. after Task.Delay) run on the loop thread, once a frame.
    // Frames do not sleep; but while an async method awaits (after a Start began one, or a continuation ran), a frame
    // waits for its continuation at most one 60 fps frame (16 ms), the time a Unity frame would have given it.
    internal sealed class LoopContext : SynchronizationContext
    {
        readonly ConcurrentQueue<(SendOrPostCallback, object)> queue = new ConcurrentQueue<(SendOrPostCallback, object)>();
        readonly AutoResetEvent posted = new AutoResetEvent(false);
        internal bool live;

        public override void Post(SendOrPostCallback d, object state)
        {
            queue.Enqueue((d, state));
            posted.Set();
        }

        public override SynchronizationContext CreateCopy() { return this; }

        internal void Pump()
        {
            long until = Environment.TickCount64 + 16;
            while (live && queue.IsEmpty) {
                long left = until - Environment.TickCount64;
                if (left <= 0 || !posted.WaitOne((int)left)) break;
            }
            int n = queue.Count;
            live = n > 0;
            for (; n > 0 && queue.TryDequeue(out var work); n--) {
                try {
                    work.Item1(work.Item2);
                } catch (Exception e) {
                    Engine.Report(e);
                }
            }
        }
    }
}
