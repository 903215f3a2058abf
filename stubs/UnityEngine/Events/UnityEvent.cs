// Stand-in for Unity's engine: UnityEngine.Events (UnityAction delegates and UnityEvent, whose listeners are invoked for real).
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

        // The calls a scene or prefab holds (the inspector's persistent listeners): a copy made by Instantiate holds them
        // too, each on the copy of its target where the target was copied with it.
        readonly List<Delegate> persistent = new List<Delegate>();
        protected void AddPersistent(Delegate call) { persistent.Add(call); Add(call); }
        internal void CopyPersistent(UnityEventBase from, Func<object, object> copyOf)
        {
            foreach (var d in from.persistent) AddPersistent(Delegate.CreateDelegate(d.GetType(), copyOf(d.Target), d.Method));
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }
        // Host API: a call as a scene or prefab holds it (the method of a component, kept by Instantiate).
        public void AddPersistentListener(UnityAction call) { AddPersistent(call); }
        public void RemoveListener(UnityAction call) { Remove(call); }
        public void Invoke()
        {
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
