// Stand-in for Unity's engine: what Object.Instantiate does - a copy of a GameObject tree with its components and
// their serialized fields (public or [SerializeField], of serializable types; engine components keep all their
// state), references inside the tree pointing at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Clone(Object original, Transform parent, bool worldSpace, Pose? pose)
        {
            if (ReferenceEquals(original, null) || original.m_Destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject;
            if (srcGo == null && original is Component) srcGo = ((Component)original).gameObject;
            var map = new Dictionary<object, object>(new RefEq());
            if (srcGo == null)
            {
                var copy = (Object)CloneValue(original, original.GetType(), map, 0, true);
                copy.name = original.name + "(Clone)";
                return copy;
            }

            bool prev = Lifecycle.s_SuspendMessages;
            Lifecycle.s_SuspendMessages = true;
            GameObject go;
            try
            {
                go = CloneTree(srcGo, map);
                foreach (var pair in new List<KeyValuePair<object, object>>(map))
                    if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map, 0);
            }
            finally { Lifecycle.s_SuspendMessages = prev; }
            go.name = srcGo.name + "(Clone)";

            Transform src = srcGo.transform, t = go.transform;
            if (parent != null) t.SetParent(parent, false);
            if (pose.HasValue) { t.position = pose.Value.position; t.rotation = pose.Value.rotation; }
            else if (parent != null && worldSpace) { t.position = src.position; t.rotation = src.rotation; }
            Lifecycle.RefreshTree(go);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.tag = src.tag;
            go.layer = src.layer;
            map[src] = go;
            Transform st = src.transform, dt = go.transform;
            map[st] = dt;
            dt.m_LocalPosition = st.m_LocalPosition;
            ((RectTransform)dt).CopyLayout((RectTransform)st);
            dt.localRotation = st.localRotation;
            dt.localScale = st.localScale;
            foreach (var c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var nc = Lifecycle.AddComponent(go, c.GetType(), false);
                var b = c as Behaviour;
                if (b != null) ((Behaviour)nc).enabled = b.enabled;
                map[c] = nc;
            }
            foreach (var child in st.m_Children)
            {
                var cc = CloneTree(child.m_GameObject, map);
                cc.transform.m_Parent = dt;
                dt.m_Children.Add(cc.transform);
            }
            return go;
        }

        static bool IsEngineType(Type t) { return t.Assembly == typeof(Cloner).Assembly; }

        static void CopyFields(object src, object dst, Type type, Dictionary<object, object> map, int depth)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component)
                 && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engine = IsEngineType(t);
                foreach (var f in t.GetFields(Flags))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) continue;
                    if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    if (!IsSerializable(f.FieldType)) continue;
                    f.SetValue(dst, CloneValue(f.GetValue(src), f.FieldType, map, depth + 1, false));
                }
            }
        }

        static object CloneValue(object v, Type declared, Dictionary<object, object> map, int depth, bool top)
        {
            if (v == null) return null;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string) return v;
            var o = v as Object;
            if (o != null && !top)
            {
                object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            if (depth > 10) return null;
            var arr = v as Array;
            if (arr != null)
            {
                var na = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) na.SetValue(CloneValue(arr.GetValue(i), t.GetElementType(), map, depth + 1, false), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var src = (IList)v;
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var e in src) nl.Add(CloneValue(e, t.GetGenericArguments()[0], map, depth + 1, false));
                return nl;
            }
            object copy;
            if (t.IsValueType) copy = v;
            else if (t.GetConstructor(Flags, null, Type.EmptyTypes, null) != null) copy = Activator.CreateInstance(t, true);
            else copy = RuntimeHelpers.GetUninitializedObject(t);
            CopyFields(v, copy, t, map, depth);
            if (copy is Events.UnityEventBase)
                ((Events.UnityEventBase)copy).CopyPersistent((Events.UnityEventBase)v, target => { object mapped; return target != null && map.TryGetValue(target, out mapped) ? mapped : target; });
            if (copy is ScriptableObject) ScriptableObject.OnCreated((ScriptableObject)copy);
            return copy;
        }

        static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t == typeof(object) || t.IsPointer) return false;
            if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && IsSerializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
            if (t.Assembly == typeof(object).Assembly) return t == typeof(decimal);
            return !t.IsAbstract && (IsEngineType(t) || t.IsSerializable);
        }

        sealed class RefEq : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(object o) { return RuntimeHelpers.GetHashCode(o); }
        }
    }
}
