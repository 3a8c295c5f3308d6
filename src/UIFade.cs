/*
 * Fades a panel by tweening its CanvasGroup alpha between from and to, with the base transition
 * activating the object before fading in and deactivating it after fading out.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace DRADEVO
{
    [RequireComponent(typeof(CanvasGroup))]
    public class UIFade : UITransition
    {
        [Range(0.0f, 1.0f)]
        public float    from;
        private CanvasGroup m_CanvasGroup;
        
        [Range(0.0f, 1.0f)]
        public float    to = 1;
        public float    duration = 0.3f;

        private void Awake()
        {
            m_CanvasGroup = GetComponent<CanvasGroup>();
        }

        /// <summary>
        /// Starts at the faded-out alpha, hidden until In runs.
        /// </summary>
        public override void Init()
        {
            m_CanvasGroup.alpha = from;
            gameObject.SetActive(false);
        }

        protected override IEnumerator OnIn()
        {
            // Waits until the tween has finished so OnAfterIn fires only once fully shown.
            yield return DOTween.To(() => m_CanvasGroup.alpha, x => m_CanvasGroup.alpha = x, to, duration).WaitForCompletion();
        }

        protected override IEnumerator OnOut()
        {
            yield return DOTween.To(() => m_CanvasGroup.alpha, x => m_CanvasGroup.alpha = x, from, duration).WaitForCompletion();
        }
    }
}
