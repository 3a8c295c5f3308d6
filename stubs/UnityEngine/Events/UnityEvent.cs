// Stand-in for Unity's UnityEngine.Events: UnityAction delegates and UnityEvent with runtime listeners only.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    /// <summary>
    /// Unlike Unity's UnityEvent, there is no RemoveAllListeners and no inspector-set listeners;
    /// only AddListener calls reach Invoke.
    /// </summary>
    public class UnityEvent
    {
        private readonly List<UnityAction> m_Listeners = new();

        public void AddListener(UnityAction call) => m_Listeners.Add(call);
        public void RemoveListener(UnityAction call) => m_Listeners.Remove(call);

        public void Invoke()
        {
            foreach (var listener in m_Listeners.ToArray())
            {
                listener?.Invoke();
            }
        }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> m_Listeners = new();

        public void AddListener(UnityAction<T0> call) => m_Listeners.Add(call);
        public void RemoveListener(UnityAction<T0> call) => m_Listeners.Remove(call);

        public void Invoke(T0 arg0)
        {
            foreach (var listener in m_Listeners.ToArray())
            {
                listener?.Invoke(arg0);
            }
        }
    }
}
