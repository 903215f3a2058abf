// Stand-in for Unity's engine: the bookkeeping behind GameObjects and components - the list of live objects,
// AddComponent, the Awake/OnEnable/OnDisable/OnDestroy messages as objects turn active or are destroyed,
// and Destroy (delayed to the end of the frame) / DestroyImmediate.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
        internal static bool s_SuspendMessages;   // while Instantiate builds a clone

        internal static void Register(GameObject go) { s_GameObjects.Add(go); }
        internal static GameObject[] AllGameObjects() { return s_GameObjects.ToArray(); }
        internal static int RootIndex(GameObject go)
        {
            int i = 0;
            foreach (var g in s_GameObjects) { if (g == go) return i; if (g.transform.m_Parent == null) i++; }
            return -1;
        }

        internal static List<Object> FindAll(Type type, bool includeInactive)
        {
            var list = new List<Object>();
            foreach (var go in s_GameObjects)
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) list.Add(go);
                foreach (var c in go.m_Components)
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) list.Add(c);
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type) || type == typeof(Object))
                foreach (var so in ScriptableObject.s_Live) if (!so.m_Destroyed && type.IsInstanceOfType(so)) list.Add(so);
            return list;
        }

        internal static Component AddComponent(GameObject go, Type type, bool messages)
        {
            if (go.m_Destroyed) return null;
            if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
            if (messages)   // a clone gets its components from the original, required ones among them
                foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                    foreach (var t in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                        if (t != null && go.GetComponent(t) == null) AddComponent(go, t, messages);
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = go;
            go.m_Components.Add(c);
            var mb = c as MonoBehaviour;
            if (mb != null && !go.m_IsAsset)   // a prefab's scripts get no messages
            {
                s_Behaviours.Add(mb);
                if (messages && !s_SuspendMessages) Refresh(mb);
            }
            return c;
        }

        // Brings a behaviour's messages in line with its state: Awake once it is first active, OnEnable/OnDisable
        // as it turns active-and-enabled or not; coroutines stop when its GameObject turns inactive.
        internal static void Refresh(Behaviour b)
        {
            var mb = b as MonoBehaviour;
            if (mb == null || mb.m_Destroyed || mb.m_GameObject == null || mb.m_GameObject.m_IsAsset || s_SuspendMessages) return;
            bool active = mb.m_GameObject.activeInHierarchy;
            if (active && !mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Messages.Call(mb, "Awake");
                if (mb.m_Destroyed) return;
                active = mb.m_GameObject.activeInHierarchy;
            }
            bool run = active && mb.enabled;
            if (run && !mb.m_Running) { mb.m_Running = true; Messages.Call(mb, "OnEnable"); }
            else if (!run && mb.m_Running) { mb.m_Running = false; Messages.Call(mb, "OnDisable"); }
            if (!active) mb.StopAllCoroutines();
        }

        internal static void RefreshTree(GameObject go)
        {
            if (s_SuspendMessages) return;
            foreach (var c in go.m_Components.ToArray()) { var b = c as Behaviour; if (b != null) Refresh(b); }
            foreach (var t in go.transform.m_Children.ToArray()) RefreshTree(t.m_GameObject);
        }

        // Takes a host-built GameObject tree out of the scene: it becomes a prefab that Instantiate copies. What is
        // later put under a prefab becomes part of it (Transform.SetParent).
        internal static void MakeAsset(GameObject go)
        {
            go.m_IsAsset = true;
            s_GameObjects.Remove(go);
            foreach (var c in go.m_Components)
            {
                var mb = c as MonoBehaviour;
                if (mb != null) { mb.StopAllCoroutines(); s_Behaviours.Remove(mb); }
            }
            foreach (var t in go.transform.m_Children) MakeAsset(t.m_GameObject);
        }

        internal static void ScheduleDestroy(Object obj, float when)
        {
            s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, when));
        }

        // Called by the frame loop at the end of each frame.
        internal static void ProcessPendingDestroys()
        {
            var due = s_PendingDestroy.FindAll(p => p.Value <= Time.time);
            s_PendingDestroy.RemoveAll(p => p.Value <= Time.time);
            foreach (var p in due) DestroyNow(p.Key);
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.IsAlive(obj)) return;
            var go = obj as GameObject;
            var comp = obj as Component;
            if (go != null) DestroyGameObject(go, true);
            else if (comp is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (comp != null) DestroyComponent(comp);
            else
            {
                var so = obj as ScriptableObject;
                if (so != null) { Messages.Call(so, "OnDisable"); Messages.Call(so, "OnDestroy"); ScriptableObject.s_Live.Remove(so); }
                obj.OnDestroyNow();
            }
        }

        static void DestroyGameObject(GameObject go, bool detach)
        {
            if (go.m_Destroyed) return;
            foreach (var c in go.m_Components.ToArray()) if (!(c is Transform)) DestroyComponent(c);
            foreach (var t in go.transform.m_Children.ToArray()) DestroyGameObject(t.m_GameObject, false);
            go.m_Destroyed = true;
            go.transform.m_Destroyed = true;
            if (detach && go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
            s_GameObjects.Remove(go);
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) return;
            var mb = c as MonoBehaviour;
            if (mb != null)
            {
                mb.StopAllCoroutines();
                if (mb.m_Running) { mb.m_Running = false; Messages.Call(mb, "OnDisable"); }
                if (mb.m_Awoken) Messages.Call(mb, "OnDestroy");
                s_Behaviours.Remove(mb);
            }
            c.OnDestroyNow();
            c.m_GameObject.m_Components.Remove(c);
        }
    }

    // Finds a script's message methods by name (public or not, declared on the script or a base class) and calls them.
    internal static class Messages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Cache = new Dictionary<(Type, string, int), MethodInfo>();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static MethodInfo Find(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            MethodInfo found;
            if (s_Cache.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (var m in t.GetMethods(Flags))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == argCount || (argCount == 1 && n == 0) || (argCount == 0 && n == 1 && m.GetParameters()[0].IsOptional)) { found = m; break; }
                }
                if (found != null) break;
            }
            s_Cache[key] = found;
            return found;
        }

        // Calls the message if the object has it; a thrown exception is logged, as Unity does. True if it was found.
        internal static bool Call(Object target, string name, object arg = null, bool hasArg = false)
        {
            var m = Find(target.GetType(), name, hasArg ? 1 : 0);
            if (m == null) return false;
            object[] args;
            var ps = m.GetParameters();
            if (ps.Length == 0) args = null;
            else if (hasArg) args = new[] { arg };
            else args = new[] { ps[0].DefaultValue };
            try
            {
                object ret = m.Invoke(target, args);
                var routine = ret as System.Collections.IEnumerator;
                var mb = target as MonoBehaviour;
                if (routine != null && mb != null) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return true;
        }

        internal static bool SendToObject(GameObject go, string name, object value)
        {
            bool any = false;
            foreach (var c in go.m_Components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed) continue;
                any |= Call(mb, name, value, value != null);
            }
            return any;
        }
    }
}
