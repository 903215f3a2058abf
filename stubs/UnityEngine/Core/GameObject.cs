// Stand-in for Unity's engine: UnityEngine.GameObject - a named object holding components and a Transform in a
// hierarchy, with active state, tags, component look-up, Find and string messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_DontDestroy;
        internal bool m_IsAsset;          // a prefab the host registered: no messages, not found in the scene
        Transform m_Transform;
        string m_Tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, null) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            m_Transform = new RectTransform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            Lifecycle.Register(this);
            if (components != null) foreach (var t in components) AddComponent(t);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        public int layer { get; set; }
        public string tag { get { return m_Tag; } set { m_Tag = value ?? "Untagged"; } }
        public bool CompareTag(string t) { return m_Tag == t; }

        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed) return false;
                for (Transform t = m_Transform; t != null; t = t.m_Parent) if (!t.m_GameObject.m_ActiveSelf) return false;
                return true;
            }
        }
        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value || m_Destroyed) return;
            m_ActiveSelf = value;
            Lifecycle.RefreshTree(this);
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type) { return Lifecycle.AddComponent(this, type, true); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (var c in m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (var c in m_Components) if (c.GetType().Name == type && !c.m_Destroyed) return c;
            return null;
        }
        public T[] GetComponents<T>() { return Collect<T>(this, false, false, true); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var all = Collect<T>(this, true, includeInactive, false);
            return all.Length > 0 ? all[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>() { return Collect<T>(this, true, false, true); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Collect<T>(this, true, includeInactive, true); }
        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return Array.ConvertAll(Collect<object>(this, true, includeInactive, true, type), o => (Component)o); }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
        public Component GetComponentInParent(Type type)
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                var c = t.m_GameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        static T[] Collect<T>(GameObject root, bool children, bool includeInactive, bool all, Type type = null)
        {
            type = type ?? typeof(T);
            var list = new List<T>();
            Walk(root, children, includeInactive, all, type, list);
            return list.ToArray();
        }
        static bool Walk<T>(GameObject go, bool children, bool includeInactive, bool all, Type type, List<T> list)
        {
            if (children && !includeInactive && !go.activeInHierarchy) return false;
            foreach (var c in go.m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) { list.Add((T)(object)c); if (!all) return true; }
            if (children)
                foreach (var ct in go.m_Transform.m_Children.ToArray())
                    if (Walk(ct.m_GameObject, true, includeInactive, all, type, list)) return true;
            return false;
        }

        // ---- messages ----
        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Messages.SendToObject(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool any = false;
            for (Transform t = m_Transform; t != null; t = t.m_Parent) any |= Messages.SendToObject(t.m_GameObject, methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            if (!Broadcast(this, methodName, parameter) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }
        static bool Broadcast(GameObject go, string methodName, object parameter)
        {
            if (!go.activeInHierarchy) return false;
            bool any = Messages.SendToObject(go, methodName, parameter);
            foreach (var c in go.m_Transform.m_Children.ToArray()) any |= Broadcast(c.m_GameObject, methodName, parameter);
            return any;
        }

        // ---- find ----
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rooted = name[0] == '/';
            string path = rooted ? name.Substring(1) : name;
            foreach (var go in Lifecycle.AllGameObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (!Transform.MatchesPathEnd(go.m_Transform, path)) continue;
                // A rooted path's first name is a root object.
                var top = go.m_Transform;
                for (int i = path.Split('/').Length - 1; i > 0; i--) top = top.m_Parent;
                if (!rooted || top.m_Parent == null) return go;
            }
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (var go in Lifecycle.AllGameObjects()) if (go.activeInHierarchy && go.m_Tag == tag) list.Add(go);
            return list.ToArray();
        }
    }
}
