/*
 * Panel that blocks interaction while hidden or animating: the CanvasGroup turns non-interactable
 * on Awake and before Out, and interactable only after In finishes.
 */
using Lorvitix.SceneManagement;
using UnityEngine;
using UnityEngine.EventSystems;

namespace DRADEVO
{
    [RequireComponent(typeof(CanvasGroup))]
    public class UIPanel : UIObject
    {
        private CanvasGroup m_CanvasGroup;

        protected override void Awake()
        {
            m_CanvasGroup = GetComponent<CanvasGroup>();
            m_CanvasGroup.interactable = false;
            base.Awake();
        }

        public override void OnAfterIn()
        {
            m_CanvasGroup.interactable = true;
        }

        public override void OnBeforeOut()
        {
            m_CanvasGroup.interactable = false;
        }
    }
}
