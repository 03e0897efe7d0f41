// Stand-in for the Unity engine's object model: UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour.
// Objects live in memory; the messages (Awake, OnEnable, Start, Update, ...) are found by reflection and sent by EngineLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Only five members here; Unity also defines flags such as NotEditable and DontSaveInBuild, so
    /// code naming those will not compile against this stub.
    /// </summary>
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 52, HideAndDontSave = 61 }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        static int nextId;
        readonly int id = ++nextId;
        string m_name = "";
        internal bool destroyed;
        public HideFlags hideFlags { get; set; }
        public virtual string name { get => m_name; set => m_name = value ?? ""; }
        public override string ToString() => name + " (" + GetType().FullName + ")";
        public override bool Equals(object o) => o is Object b ? this == b : (o == null && destroyed);
        public override int GetHashCode() => id;

        static bool Dead(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);

        public static Object Instantiate(Object original) => Cloner.Clone(original, null, null, null);
        public static Object Instantiate(Object original, Transform parent) => Cloner.Clone(original, parent, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Clone(original, null, position, rotation);
        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, null, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, parent, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Cloner.Clone(original, null, position, rotation);

        // Destroy is deferred to the end of the current frame, as in the engine.
        public static void Destroy(Object obj) { if (!Dead(obj)) EngineLoop.pendingDestroy.Add(obj); }
        /// <summary>
        /// Internal in this stub, though DestroyImmediate is public in Unity. Passing a Transform
        /// here destroys its whole GameObject, whereas Unity refuses to destroy a Transform and
        /// logs an error.
        /// </summary>
        internal static void DestroyImmediate(Object obj)
        {
            if (Dead(obj)) return;
            if (obj is GameObject go) go.DestroyNow();
            else if (obj is Transform t) t.gameObject.DestroyNow();
            else if (obj is Component c) c.gameObject.RemoveComponent(c);
            else obj.destroyed = true;
        }
        /// <summary>
        /// Empty body in this stub. Unity keeps the target's root object alive across scene loads,
        /// but here nothing is marked and nothing changes.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        internal static Object FindObjectOfType(Type type)
        {
            foreach (var go in EngineLoop.objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (var c in go.comps) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool m_active = true;
        internal bool isAsset;   // a loaded prefab: not in the scene, gets no messages
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool asset)
        {
            this.name = name; isAsset = asset;
            transform = new Transform();
            transform.m_go = this; comps.Add(transform);
            if (!asset) EngineLoop.objects.Add(this);
        }

        public bool activeSelf => m_active;
        public bool activeInHierarchy => !destroyed && !isAsset && m_active && (transform.m_parent == null || transform.m_parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (m_active == value || destroyed) return;
            bool before = activeInHierarchy;
            m_active = value;
            if (activeInHierarchy != before) Messages.ActivationChanged(this, !before);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return transform;
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            var c = Cloner.NewComponent(type, this);
            comps.Add(c);
            Messages.Added(c);
            return c;
        }
        internal void RemoveComponent(Component c)
        {
            if (c.destroyed || c is Transform) return;
            Messages.Destroying(c);
            comps.Remove(c);
            c.destroyed = true;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => comps.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public T[] GetComponents<T>() => comps.Where(c => !c.destroyed).OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject go, bool inactive, List<T> list)
        {
            if (!inactive && !go.m_active) return;
            list.AddRange(go.comps.Where(c => !c.destroyed).OfType<T>());
            foreach (var ch in go.transform.children.ToArray()) Collect(ch.gameObject, inactive, list);
        }
        /// <summary>
        /// This stub walks every ancestor, active or not. Unity's GetComponentInParent without
        /// includeInactive returns only components on active GameObjects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.m_parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public bool CompareTag(string t) => tag == t;
        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool got = false;
            foreach (var c in comps.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) got |= Messages.Call(mb, methodName, value);
            if (!got && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // Finds an active object by name, or by path 'a/b' from a root.
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.Contains('/'))
            {
                var rest = name.TrimStart('/');
                int i = rest.IndexOf('/');
                if (i < 0) return EngineLoop.objects.ToArray().FirstOrDefault(g => g.transform.m_parent == null && g.name == rest && g.activeInHierarchy);
                foreach (var go in EngineLoop.objects.ToArray())
                    if (go.transform.m_parent == null && go.name == rest.Substring(0, i) && go.activeInHierarchy)
                    {
                        var t = go.transform.Find(rest.Substring(i + 1));
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            return EngineLoop.objects.ToArray().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        internal void DestroyNow()
        {
            if (destroyed) return;
            if (activeInHierarchy) Messages.ActivationChanged(this, false);
            DestroyTree();
            transform.m_parent?.children.Remove(transform);
            transform.m_parent = null;
        }
        void DestroyTree()
        {
            foreach (var ch in transform.children.ToArray()) ch.gameObject.DestroyTree();
            foreach (var c in comps.ToArray())
            {
                if (c is MonoBehaviour mb && mb.awoken) Messages.Call(mb, "OnDestroy", null);
                EngineLoop.StopCoroutines(c as MonoBehaviour);
                c.destroyed = true;
            }
            destroyed = true;
            EngineLoop.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        internal GameObject m_go;
        public GameObject gameObject => m_go;
        public Transform transform => m_go?.transform;
        public override string name { get => m_go != null ? m_go.name : base.name; set { if (m_go != null) m_go.name = value; else base.name = value; } }
        public string tag { get => m_go.tag; set => m_go.tag = value; }
        public bool CompareTag(string t) => m_go.tag == t;
        public T GetComponent<T>() => m_go.GetComponent<T>();
        public T GetComponentInChildren<T>() => m_go.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => m_go.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => m_go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => m_go.GetComponentInParent<T>();
        public void SendMessage(string methodName) => m_go.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => m_go.SendMessage(methodName, value);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => m_go.SendMessage(methodName, value, options);
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;
        public bool enabled
        {
            get => m_enabled;
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (this is MonoBehaviour mb && mb.awoken && m_go != null && m_go.activeInHierarchy)
                {
                    if (value) Messages.Call(mb, "OnEnable", null); else Messages.Call(mb, "OnDisable", null);
                }
            }
        }
        public bool isActiveAndEnabled => m_enabled && m_go != null && m_go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => EngineLoop.StartCoroutine(this, routine);
        public Coroutine StartCoroutine(string methodName)
        {
            var m = Messages.Find(GetType(), methodName, false);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }
        public void StopAllCoroutines() => EngineLoop.StopCoroutines(this);

        public void Invoke(string methodName, float time) => EngineLoop.AddTimer(this, methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => EngineLoop.AddTimer(this, methodName, time, repeatRate);
        public void CancelInvoke() => EngineLoop.CancelTimers(this, null);
        public void CancelInvoke(string methodName) => EngineLoop.CancelTimers(this, methodName);
    }

    // Finds and sends the engine's messages by reflection.
    internal static class Messages
    {
        static readonly Dictionary<(Type, string, bool), MethodInfo> cache = new Dictionary<(Type, string, bool), MethodInfo>();

        internal static MethodInfo Find(Type type, string name, bool oneArg)
        {
            var key = (type, name, oneArg);
            if (cache.TryGetValue(key, out var m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length == (oneArg ? 1 : 0));
            return cache[key] = m;
        }

        // Calls the method by name (with value if it takes one); coroutine methods are started. Returns whether one was found.
        internal static bool Call(MonoBehaviour mb, string name, object value)
        {
            var m = (value != null ? Find(mb.GetType(), name, true) : null) ?? Find(mb.GetType(), name, false);
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
            try
            {
                var r = m.Invoke(mb, args);
                if (r is IEnumerator e) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
            catch (ArgumentException ex) { Debug.LogException(ex); }
            return true;
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour mb && c.m_go.activeInHierarchy) Wake(mb);
        }
        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null); }
            if (mb.m_enabled && !mb.destroyed && mb.m_go.activeInHierarchy) Call(mb, "OnEnable", null);
        }

        // Sends Awake/OnEnable or OnDisable through the object and those of its children that follow its state.
        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            foreach (var c in go.comps.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed)
                {
                    if (nowActive) Wake(mb);
                    else
                    {
                        if (mb.awoken && mb.m_enabled) Call(mb, "OnDisable", null);
                        EngineLoop.StopCoroutines(mb);
                    }
                }
            foreach (var ch in go.transform.children.ToArray())
                if (ch.gameObject.m_active && !ch.gameObject.destroyed) ActivationChanged(ch.gameObject, nowActive);
        }

        internal static void Destroying(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.awoken && mb.m_enabled && mb.m_go.activeInHierarchy) Call(mb, "OnDisable", null);
                if (mb.awoken) Call(mb, "OnDestroy", null);
                EngineLoop.StopCoroutines(mb);
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type t) { m_Type0 = t; }
        public RequireComponent(Type t, Type t2) { m_Type0 = t; m_Type1 = t2; }
        public RequireComponent(Type t, Type t2, Type t3) { m_Type0 = t; m_Type1 = t2; m_Type2 = t3; }
    }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
        public int order { get; set; }
    }
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public abstract class PropertyAttribute : Attribute { public int order { get; set; } }
    public sealed class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
}
