/*
 * Dispatches input each frame to registered handlers in ascending priority order, stopping at the
 * first handler that reports it handled the input; the list is re-sorted on every register and
 * unregister.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DRADEVO
{
    public class InputUpdater : Singleton<InputUpdater>
    {
        private List<IInputHandler> m_Handlers = new List<IInputHandler>();

        public void Register(IInputHandler handler)
        {
            m_Handlers.Add(handler);
            m_Handlers.Sort(Compare);
        }

        public void Unregister(IInputHandler handler)
        {
            m_Handlers.Remove(handler);
            m_Handlers.Sort(Compare);
        }

        private void Update()
        {
            foreach(var handler in m_Handlers)
            {
                var handled = handler.InputUpdate();
                if (handled)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Subtraction orders lower priority values first, e.g. 1 before 2.
        /// </summary>
        private int Compare(IInputHandler a, IInputHandler b)
        {
            return a.priority - b.priority;
        }
    }
}
