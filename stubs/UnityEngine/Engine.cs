// Stand-in for the Unity engine's player loop: component messages, the frame loop, coroutines,
// Invoke, Destroy, Instantiate and scene loading. The host drives it with Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs a headless Unity-style player loop: each Frame advances time, applies queued scene
    /// loads, sends Start, Update and LateUpdate to live behaviours, fires due Invokes, resumes
    /// coroutines between Update and LateUpdate, and then carries out destroys that have come due.
    /// </summary>
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal object m_wait;
        internal float m_resumeAt;
        internal int m_frame;
        internal bool m_done;
        internal void Stop() { m_done = true; m_owner.m_coroutines.Remove(this); }
    }

    /// <summary>The player loop. The host (or a test) loads scenes through Application and runs frames here.</summary>
    public static class Engine
    {
        class Invocation { public MonoBehaviour Owner; public string Method; public float At; public float Repeat; }
        class PendingLoad { public string Name; public bool Additive; public AsyncOperation Op; }

        internal static readonly List<GameObject> Roots = new List<GameObject>();
        static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<Invocation> s_invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> s_destroy = new List<KeyValuePair<Object, float>>();
        static readonly List<PendingLoad> s_loads = new List<PendingLoad>();
        static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
        static List<Component> s_loading;
        static int s_frame;

        /// <summary>Builds a scene by name (the host's scene table).</summary>
        public static Action<string> SceneBuilder;

        // ---- the tree
        internal static IEnumerable<GameObject> Tree(GameObject g)
        {
            yield return g;
            foreach (Transform c in g.transform.m_children.ToList())
                foreach (GameObject d in Tree(c.gameObject)) yield return d;
        }
        public static IEnumerable<GameObject> SceneRoots() { return Roots.Where(r => !r.m_destroyed).ToList(); }
        public static IEnumerable<GameObject> SceneObjects() { return SceneRoots().SelectMany(Tree); }

        /// <summary>A blank stand-in object of that name (under the parent, if any).</summary>
        public static GameObject Placeholder(string name, Transform parent)
        {
            GameObject g = new GameObject(name) { m_placeholder = true };
            if (parent != null) g.transform.SetParent(parent, false);
            return g;
        }

        /// <summary>A blank prefab, kept out of the scene until it is instantiated.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject g = new GameObject(name) { m_placeholder = true, m_isPrefab = true };
            Roots.Remove(g);
            return g;
        }

        // ---- messages
        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            if (s_methods.TryGetValue(key, out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            s_methods[key] = m;
            return m;
        }

        /// <summary>Calls a message method by name (private ones too); an exception is logged, as Unity does.</summary>
        internal static bool CallMessage(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return false;
            try
            {
                object ret = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (ret is IEnumerator routine) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour mb) s_behaviours.Add(mb);
        }

        internal static void Activate(Component c)
        {
            if (s_loading != null) { s_loading.Add(c); return; }
            if (!(c is MonoBehaviour mb) || mb.m_destroyed) return;
            if (!mb.m_awoken) { mb.m_awoken = true; CallMessage(mb, "Awake", null); }
            if (mb.m_enabled && mb.gameObject.activeInHierarchy) CallMessage(mb, "OnEnable", null);
        }

        internal static void ActivationChanged(GameObject g, bool nowActive)
        {
            foreach (Component c in g.m_components.ToList())
            {
                if (nowActive) Activate(c);
                else if (c is MonoBehaviour mb)
                {
                    mb.StopAllCoroutines();
                    if (mb.m_awoken && mb.m_enabled) CallMessage(mb, "OnDisable", null);
                }
            }
            foreach (Transform child in g.transform.m_children.ToList())
                if (child.gameObject.m_activeSelf) ActivationChanged(child.gameObject, nowActive);
        }

        /// <summary>Scene loading: components are woken only once every object of the scene exists.</summary>
        public static void BeginLoad() { s_loading = new List<Component>(); }
        public static void EndLoad()
        {
            List<Component> list = s_loading;
            s_loading = null;
            foreach (Component c in list) if (c.gameObject.activeInHierarchy) Activate(c);
        }

        // ---- coroutines and Invoke
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { m_owner = owner };
            co.m_stack.Push(routine);
            owner.m_coroutines.Add(co);
            s_coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            while (!co.m_done)
            {
                IEnumerator top = co.m_stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.Stop(); return; }
                if (!moved)
                {
                    co.m_stack.Pop();
                    if (co.m_stack.Count == 0) { co.Stop(); return; }
                    continue;
                }
                object cur = top.Current;
                if (cur is IEnumerator nested) { co.m_stack.Push(nested); continue; }
                co.m_wait = cur;
                co.m_frame = s_frame;
                if (cur is WaitForSeconds w) co.m_resumeAt = Time.time + w.m_seconds;
                return;
            }
        }

        static bool Ready(Coroutine co)
        {
            if (co.m_done || co.m_owner.m_destroyed) return false;
            if (co.m_frame >= s_frame) return false;
            switch (co.m_wait)
            {
                case WaitForSeconds _: return Time.time >= co.m_resumeAt;
                case Coroutine other: return other.m_done;
                case AsyncOperation op: return op.isDone;
                default: return true;
            }
        }

        static void ResumeCoroutines()
        {
            foreach (Coroutine co in s_coroutines.ToList())
                if (Ready(co)) Step(co);
            s_coroutines.RemoveAll(c => c.m_done);
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
        {
            s_invokes.Add(new Invocation { Owner = mb, Method = method, At = Time.time + time, Repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour mb, string method) { s_invokes.RemoveAll(i => i.Owner == mb && (method == null || i.Method == method)); }

        static void RunInvokes()
        {
            foreach (Invocation inv in s_invokes.ToList())
            {
                if (!s_invokes.Contains(inv) || Time.time < inv.At) continue;
                if (inv.Owner.m_destroyed) { s_invokes.Remove(inv); continue; }
                if (inv.Repeat < 0) s_invokes.Remove(inv); else inv.At += Math.Max(inv.Repeat, 0.0001f);
                CallMessage(inv.Owner, inv.Method, null);
            }
        }

        // ---- destroy and instantiate
        internal static void QueueDestroy(Object obj, float t) { s_destroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_destroyed) return;
            if (obj is GameObject g)
            {
                if (g.activeInHierarchy) ActivationChanged(g, false);
                foreach (GameObject d in Tree(g).ToList())
                    foreach (Component c in d.m_components.ToList()) Gone(c);
                if (g.transform.m_parent != null) g.transform.m_parent.m_children.Remove(g.transform);
                Roots.Remove(g);
                foreach (GameObject d in Tree(g).ToList()) d.m_destroyed = true;
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.m_awoken && mb.m_enabled && c.gameObject.activeInHierarchy)
                    CallMessage(mb, "OnDisable", null);
                Gone(c);
                c.gameObject.RemoveComponent(c);
            }
        }

        static void Gone(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                mb.StopAllCoroutines();
                CancelInvoke(mb, null);
                if (mb.m_awoken) CallMessage(mb, "OnDestroy", null);
                s_behaviours.Remove(mb);
            }
            c.m_destroyed = true;
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool wasLoading = s_loading != null;
            if (!wasLoading) BeginLoad();
            GameObject copy = CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            if (!wasLoading) EndLoad();
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(source.name) { tag = source.tag, layer = source.layer, m_placeholder = source.m_placeholder };
            g.m_activeSelf = source.m_activeSelf;
            if (parent != null) g.transform.SetParent(parent, false);
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localScale = source.transform.localScale;
            g.transform.localRotation = source.transform.localRotation;
            map[source] = g;
            map[source.transform] = g.transform;
            foreach (Component c in source.m_components.Where(c => !(c is Transform)))
                map[c] = g.AddComponent(c.GetType(), null);
            foreach (Transform child in source.transform.m_children) CloneTree(child.gameObject, g.transform, map);
            return g;
        }

        /// <summary>The fields Unity serializes: public ones and [SerializeField] ones.</summary>
        public static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
                        yield return f;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType()))
            {
                // Only Object references and generic lists are remapped or rebuilt. An array or a
                // plain serializable class instance is handed over by reference, so the clone and
                // the original share it, unlike Unity, which gives the clone its own copy of that
                // serialized data.
                object v = f.GetValue(from);
                if (v is Object o) v = map.TryGetValue(o, out Object m) ? m : o;
                else if (v is IList list && f.FieldType.IsGenericType)
                {
                    IList copy = (IList)Activator.CreateInstance(f.FieldType);
                    foreach (object e in list) copy.Add(e is Object eo && map.TryGetValue(eo, out Object em) ? em : e);
                    v = copy;
                }
                f.SetValue(to, v);
            }
        }

        // ---- scenes
        internal static AsyncOperation QueueLoad(string name, bool additive)
        {
            PendingLoad load = new PendingLoad { Name = name, Additive = additive, Op = new AsyncOperation() };
            s_loads.Add(load);
            return load.Op;
        }

        /// <summary>Loads a scene now: a plain load first destroys every object.</summary>
        public static void LoadScene(string name, bool additive)
        {
            // A plain load destroys every root here, unlike Unity, which keeps objects marked with
            // DontDestroyOnLoad across a scene load.
            if (!additive)
                foreach (GameObject r in SceneRoots()) DestroyNow(r);
            BeginLoad();
            try { SceneBuilder(name); }
            finally { EndLoad(); }
            Application.loadedLevelName = name;
        }

        // ---- the frame
        /// <summary>Runs one frame of dt real seconds (game time moves dt * Time.timeScale).</summary>
        public static void Frame(float dt)
        {
            // This stub never sends FixedUpdate or OnGUI, unlike Unity, which calls them as part
            // of its player loop.
            s_frame++;
            Time.Advance(dt);
            foreach (PendingLoad load in s_loads.ToList())
            {
                s_loads.Remove(load);
                LoadScene(load.Name, load.Additive);
                load.Op.isDone = true;
            }
            List<MonoBehaviour> live = s_behaviours.Where(Runs).ToList();
            foreach (MonoBehaviour mb in live.Where(m => !m.m_started))
            {
                mb.m_started = true;
                CallMessage(mb, "Start", null);
            }
            foreach (MonoBehaviour mb in live) if (Runs(mb) && mb.m_started) CallMessage(mb, "Update", null);
            RunInvokes();
            ResumeCoroutines();
            foreach (MonoBehaviour mb in live) if (Runs(mb) && mb.m_started) CallMessage(mb, "LateUpdate", null);
            foreach (KeyValuePair<Object, float> d in s_destroy.Where(d => d.Value <= Time.time).ToList())
            {
                s_destroy.Remove(d);
                DestroyNow(d.Key);
            }
            Input.EndFrame();
        }

        internal static void ApplicationQuit()
        {
            foreach (MonoBehaviour mb in s_behaviours.Where(m => m.m_awoken).ToList()) CallMessage(mb, "OnApplicationQuit", null);
        }

        static bool Runs(MonoBehaviour mb) { return !mb.m_destroyed && mb.m_awoken && mb.m_enabled && mb.gameObject.activeInHierarchy; }
    }
}
