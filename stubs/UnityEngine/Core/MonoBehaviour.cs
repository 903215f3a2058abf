// Stand-in for Unity's engine: UnityEngine.MonoBehaviour - a script whose messages (Awake, OnEnable, Start, Update,
// LateUpdate, OnDisable, OnDestroy ...) are found by reflection and called by the frame loop (EngineLoop), and
// which runs coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_Running, m_Started;
        internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.Start(this, routine); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Messages.Find(GetType(), methodName, value != null ? 1 : 0);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var routine = m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null) as IEnumerator;
            return routine == null ? null : Coroutines.Start(this, routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var c in m_Coroutines.ToArray()) if (c.m_Routine == routine) Coroutines.Stop(c);
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null && routine.m_Owner == this) Coroutines.Stop(routine); }
        public void StopAllCoroutines() { foreach (var c in m_Coroutines.ToArray()) Coroutines.Stop(c); }
    }
}
