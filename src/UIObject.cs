/*
 * Base for UI elements that may carry a UITransition on the same GameObject: Start initialises it,
 * and In and Out either run it or raise the matching after-event at once; the before and after
 * events arrive as empty virtual hooks.
 */
using Lorvitix.SceneManagement;
using UnityEngine;
using UnityEngine.EventSystems;

namespace DRADEVO
{
    public class UIObject : MonoBehaviour, IUITransitionEventHandler
    {
        private UITransition m_Transition;

        protected virtual void Awake()
        {
            m_Transition = GetComponent<UITransition>();
        }

        protected virtual void Start()
        {
            if (m_Transition == null)
            {
                return;
            }
            
            m_Transition.Init();
        }

        public virtual Coroutine In()
        {
            // Without a transition, handlers on this GameObject, this object included, get
            // OnAfterIn at once, and the null result lets a caller's yield return finish after one
            // frame.
            if (m_Transition == null)
            {
                ExecuteEvents.Execute<IUITransitionEventHandler>(gameObject, null, (x, y) => x.OnAfterIn());
                return null;
            }
            
            return m_Transition.In();
        }

        public virtual Coroutine Out()
        {
            if (m_Transition == null)
            {
                ExecuteEvents.Execute<IUITransitionEventHandler>(gameObject, null, (x, y) => x.OnAfterOut());
                return null;
            }

            return m_Transition.Out();
        }

        public virtual void OnBeforeIn()
        {
        }

        public virtual void OnAfterIn()
        {
        }

        public virtual void OnBeforeOut()
        {
        }

        public virtual void OnAfterOut()
        {
        }
    }
}
