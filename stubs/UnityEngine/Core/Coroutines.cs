// Stand-in for Unity's engine: coroutines - Coroutine, YieldInstruction, WaitForSeconds, WaitForEndOfFrame,
// CustomYieldInstruction, AsyncOperation - and the scheduler that steps them from the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal bool m_Done;
        internal object m_Wait;          // what the routine yielded last
        internal float m_WakeTime;       // for WaitForSeconds
        internal int m_YieldFrame;       // the frame it last yielded in
        internal readonly List<Coroutine> m_Waiters = new List<Coroutine>();
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_IsDone;
        public bool isDone { get { return m_IsDone; } }
        public float progress { get { return m_IsDone ? 1f : 0f; } }
        internal void Complete() { m_IsDone = true; }
    }

    internal static class Coroutines
    {
        static readonly List<Coroutine> s_Running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy || owner.m_Destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { m_Owner = owner, m_Routine = routine };
            owner.m_Coroutines.Add(c);
            s_Running.Add(c);
            Step(c);
            return c;
        }

        internal static void Stop(Coroutine c)
        {
            if (c.m_Done) return;
            c.m_Done = true;
            Remove(c);
        }

        static void Remove(Coroutine c)
        {
            s_Running.Remove(c);
            if (c.m_Owner != null) c.m_Owner.m_Coroutines.Remove(c);
        }

        // Runs the routine to its next yield and records what it waits for.
        static void Step(Coroutine c)
        {
            while (!c.m_Done)
            {
                bool more;
                try { more = c.m_Routine.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; }
                if (c.m_Done) return;
                if (!more) { Finish(c); return; }
                object y = c.m_Routine.Current;
                var nested = y as IEnumerator;
                if (nested != null && !(y is CustomYieldInstruction)) y = Start(c.m_Owner, nested);
                c.m_Wait = y;
                c.m_YieldFrame = Time.frameCount;
                var inner = y as Coroutine;
                if (inner != null)
                {
                    if (inner.m_Done) continue;
                    inner.m_Waiters.Add(c);
                    return;
                }
                var wfs = y as WaitForSeconds;
                if (wfs != null) c.m_WakeTime = Time.time + wfs.m_Seconds;
                return;
            }
        }

        static void Finish(Coroutine c)
        {
            c.m_Done = true;
            Remove(c);
            foreach (var w in c.m_Waiters.ToArray())
                if (!w.m_Done && w.m_Wait == c) Step(w);
            c.m_Waiters.Clear();
        }

        static bool Ready(Coroutine c, bool endOfFrame)
        {
            object y = c.m_Wait;
            if (y is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || c.m_YieldFrame == Time.frameCount) return false;
            if (y is Coroutine) return false;     // resumed when it finishes
            if (y is WaitForSeconds) return Time.time >= c.m_WakeTime;
            var custom = y as CustomYieldInstruction;
            if (custom != null) return !custom.keepWaiting;
            var op = y as AsyncOperation;
            if (op != null) return op.isDone;
            return true;                           // null, numbers and anything else: next frame
        }

        // Called by the frame loop after Update (endOfFrame false) and after LateUpdate (endOfFrame true).
        internal static void Tick(bool endOfFrame)
        {
            foreach (var c in s_Running.ToArray())
                if (!c.m_Done && Ready(c, endOfFrame)) Step(c);
        }
    }
}
