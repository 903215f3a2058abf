// Stand-in for Unity's engine: UnityEngine.ScriptableObject - a data asset object; CreateInstance sends it
// Awake and OnEnable as Unity does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        internal static readonly List<ScriptableObject> s_Live = new List<ScriptableObject>();

        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            OnCreated(so);
            return so;
        }
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

        internal static void OnCreated(ScriptableObject so)
        {
            s_Live.Add(so);
            Messages.Call(so, "Awake");
            Messages.Call(so, "OnEnable");
        }
    }
}
