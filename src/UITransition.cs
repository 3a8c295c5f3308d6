/*
 * Base for show and hide effects: In and Out run the subclass hook and broadcast a before-event,
 * then a coroutine waits for the animation and fires the after-events. The object is activated
 * before showing and deactivated after hiding.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Lorvitix.SceneManagement;

namespace DRADEVO
{
    public abstract class UITransition : MonoBehaviour, ITransition
    {
        public abstract void Init();

        public Coroutine In()
        {
            // Activation must come first, since a coroutine can't be started on an inactive
            // GameObject.
            OnBeforeIn();
            // Reaches every IUITransitionEventHandler on this GameObject, such as a UIPanel,
            // before the animation starts.
            ExecuteEvents.Execute<IUITransitionEventHandler>(gameObject, null, (x, y) => x.OnBeforeIn());
            return StartCoroutine(InRoutine());
        }

        public Coroutine Out()
        {
            OnBeforeOut();
            ExecuteEvents.Execute<IUITransitionEventHandler>(gameObject, null, (x, y) => x.OnBeforeOut());
            return StartCoroutine(OutRoutine());
        }

        private IEnumerator InRoutine()
        {
            yield return OnIn();
            OnAfterIn();
            ExecuteEvents.Execute<IUITransitionEventHandler>(gameObject, null, (x, y) => x.OnAfterIn());
        }

        private IEnumerator OutRoutine()
        {
            yield return OnOut();
            OnAfterOut();
            ExecuteEvents.Execute<IUITransitionEventHandler>(gameObject, null, (x, y) => x.OnAfterOut());
        }

        protected virtual void OnBeforeIn()
        {
            gameObject.SetActive(true);
        }

        protected virtual IEnumerator OnIn()
        {
            yield break;
        }

        protected virtual void OnAfterIn()
        {
        }

        protected virtual void OnBeforeOut()
        {
        }

        protected virtual IEnumerator OnOut()
        {
            yield break;
        }

        protected virtual void OnAfterOut()
        {
            gameObject.SetActive(false);
        }
    }
}
