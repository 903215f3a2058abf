// Stand-in for Unity's engine: UnityEngine.Events (UnityAction delegates and UnityEvent, whose listeners are invoked for real),
// and UnityEditor.Events' AddPersistentListener, the listener a scene or prefab holds.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase
    {
        readonly List<Delegate> listeners = new List<Delegate>();

        protected void Add(Delegate listener) { if (listener != null) listeners.Add(listener); }
        protected void Remove(Delegate listener) { listeners.Remove(listener); }
        public void RemoveAllListeners() { listeners.Clear(); }

        // A copy, so a listener may add or remove listeners while the event is invoked.
        protected Delegate[] Listeners() { return listeners.ToArray(); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        // The persistent listeners (set in the editor): each its target and method, copied with the object as Unity's are,
        // so a copy (Instantiate) calls its own copy of the target.
        [Serializable] internal class PersistentCall { public Object target; public string methodName; }
        [SerializeField] internal List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

        public void AddListener(UnityAction call) { Add(call); }
        public void RemoveListener(UnityAction call) { Remove(call); }
        public void Invoke()
        {
            foreach (var c in m_PersistentCalls.ToArray()) c.target.GetType().GetMethod(c.methodName, Type.EmptyTypes).Invoke(c.target, null);
            foreach (var d in Listeners()) ((UnityAction)d)();
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }
        public void RemoveListener(UnityAction<T0> call) { Remove(call); }
        public void Invoke(T0 arg0)
        {
            foreach (var d in Listeners()) ((UnityAction<T0>)d)(arg0);
        }
    }
}

namespace UnityEditor.Events
{
    public static class UnityEventTools
    {
        // A listener kept with the event, as the editor keeps one in a scene or prefab: the call's target must be an engine object.
        public static void AddPersistentListener(UnityEngine.Events.UnityEvent unityEvent, UnityEngine.Events.UnityAction call)
        {
            unityEvent.m_PersistentCalls.Add(new UnityEngine.Events.UnityEvent.PersistentCall { target = (UnityEngine.Object)call.Target, methodName = call.Method.Name });
        }
    }
}
