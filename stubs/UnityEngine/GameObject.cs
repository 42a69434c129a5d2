// Stand-in for the Unity engine: GameObject (active state, components, finders, SendMessage, Unity 4 shortcuts).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal bool m_active = true, isAsset, kept;
        /// <summary>
        /// Any int is accepted here, while Unity logs an error for a layer outside the range 0 to
        /// 31.
        /// </summary>
        public int layer;
        /// <summary>
        /// Any string can be assigned here, while Unity throws when the tag is not defined in the
        /// project's tag list.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool register)
        {
            m_name = name;
            tr = new Transform { go = this };
            components.Add(tr);
            if (register) EngineHost.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return tr; } }
        public bool activeSelf { get { return m_active; } }
        public bool activeInHierarchy { get { return m_active && (tr.m_parent == null || tr.m_parent.go.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (m_active == value) return;
            bool was = activeInHierarchy;
            m_active = value;
            EngineHost.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            EngineHost.FillDefaults(c, 0);
            if (c is MonoBehaviour b) EngineHost.Register(b);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T x) return x;
            return default(T);
        }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Collect(typeof(T), true, includeInactive).ConvertAll(c => (T)(object)c).ToArray();
        }
        public Component[] GetComponentsInChildren(Type type) { return Collect(type, true, false).ToArray(); }
        public T GetComponentInParent<T>()
        {
            for (Transform t = tr; t != null; t = t.m_parent)
                if (t.go.activeInHierarchy) { T c = t.go.GetComponent<T>(); if (c != null) return c; }
            return default(T);
        }

        List<Component> Collect(Type type, bool children, bool includeInactive, List<Component> into = null)
        {
            into = into ?? new List<Component>();
            if (includeInactive || activeInHierarchy || !children)
                foreach (Component c in components) if (type.IsInstanceOfType(c)) into.Add(c);
            if (children) foreach (Transform ch in tr.m_children) ch.go.Collect(type, true, includeInactive, into);
            return into;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        bool Deliver(string methodName, object value)
        {
            if (destroyed) return false;
            bool found = false;
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour b) || b.destroyed) continue;
                MethodInfo m = EngineHost.FindMethod(b.GetType(), methodName, value != null);
                if (m == null) continue;
                found = true;
                EngineHost.Call(b, m, value);
            }
            return found;
        }

        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            bool rooted = name.StartsWith("/");
            foreach (GameObject g in EngineHost.objects)
            {
                if (g.destroyed || !g.activeInHierarchy || g.name != path[path.Length - 1]) continue;
                Transform t = g.tr;
                int i = path.Length - 2;
                for (; i >= 0 && path[i] != ""; i--)
                {
                    t = t.m_parent;
                    if (t == null || t.go.name != path[i]) break;
                }
                if (i >= 0 && path[i] != "") continue;
                if (rooted && t.m_parent != null) continue;
                return g;
            }
            return null;
        }

        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
    }
}
