// Stand-in for Unity's coroutine machinery: YieldInstruction, Coroutine, WaitForSeconds, WaitForEndOfFrame,
// CustomYieldInstruction, AsyncOperation and ResourceRequest.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        /// <summary>
        /// Unity's WaitForSeconds counts scaled time, but this stub has no time scale: Ready
        /// compares against Engine.Time, which grows by a fixed 1/30 s each frame.
        /// </summary>
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset()
        {
        }
    }

    /// <summary>
    /// Only isDone is modelled here. Unity's AsyncOperation also has progress, allowSceneActivation
    /// and a completed event.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; private set; }

        internal void Complete() => isDone = true;
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    // One running routine: a stack of nested IEnumerators and what the top one waits for.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal readonly Stack<IEnumerator> m_Stack = new();
        internal readonly List<Coroutine> m_Waiters = new();
        internal object m_Wait;
        internal int m_YieldFrame;
        internal double m_WaitUntil;
        internal Coroutine m_WaitingOn;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
            m_Stack.Push(routine);
        }

        internal bool OwnerAlive => !m_Owner.m_Destroyed && !m_Owner.m_Dying && !m_Owner.gameObject.m_Dying && m_Owner.gameObject.activeInHierarchy;

        // Whether the frame loop may resume it now (a wait for another coroutine or the end of frame is resumed elsewhere).
        internal bool Ready()
        {
            if (m_WaitingOn != null || m_Wait is WaitForEndOfFrame || Engine.Frame <= m_YieldFrame) return false;
            if (m_Wait is WaitForSeconds) return Engine.Time + 1e-6 >= m_WaitUntil;
            if (m_Wait is AsyncOperation op) return op.isDone;
            return true;
        }

        internal void Advance()
        {
            while (!m_Done)
            {
                var top = m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Engine.Report(e);
                    Finish();
                    return;
                }
                if (m_Done) return;
                if (!moved)
                {
                    m_Stack.Pop();
                    if (m_Stack.Count == 0)
                    {
                        Finish();
                        return;
                    }
                    continue;
                }
                var yielded = top.Current;
                if (yielded is IEnumerator nested)
                {
                    m_Stack.Push(nested);
                    continue;
                }
                m_Wait = yielded;
                m_YieldFrame = Engine.Frame;
                if (yielded is WaitForSeconds seconds) m_WaitUntil = Engine.Time + seconds.m_Seconds;
                if (yielded is Coroutine other && !other.m_Done)
                {
                    m_WaitingOn = other;
                    other.m_Waiters.Add(this);
                }
                return;
            }
        }

        // Ends it (done, stopped or failed); coroutines waiting for it resume at once.
        internal void Finish()
        {
            if (m_Done) return;
            m_Done = true;
            m_Stack.Clear();
            m_WaitingOn?.m_Waiters.Remove(this);
            m_WaitingOn = null;
            var waiters = m_Waiters.ToArray();
            m_Waiters.Clear();
            foreach (var waiter in waiters)
            {
                waiter.m_WaitingOn = null;
                waiter.m_Wait = null;
                if (waiter.m_Done) continue;
                if (waiter.OwnerAlive) waiter.Advance();
                else waiter.Finish();
            }
        }
    }
}
