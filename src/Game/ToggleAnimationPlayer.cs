/*
 * Shows and hides a panel by fading its CanvasGroup alpha and toggling interactable and
 * blocksRaycasts. Each call bumps a version counter, and a running fade stops as soon as it sees a
 * newer version, so the latest Activate, Immediate or Deactivate wins. Activate starts the fade
 * one frame later so that a chained Delay can still set the wait. Deactivate hides at once and
 * then raises onDeactivated.
 */
using System;
using System.Collections;
using UnityEngine;

namespace DRADEVO.Game
{
    /// <summary>
    /// パネルの表示/非表示を切り替える
    /// 表示: Activate().Delay(秒) または Activate().Immediate()
    /// </summary>
    [RequireComponent(typeof(CanvasGroup))]
    public class ToggleAnimationPlayer : MonoBehaviour
    {
        [SerializeField]
        private AnimationClip m_Clip;

        [SerializeField]
        private float m_Duration = 0.2f;

        private CanvasGroup m_CanvasGroup;

        private float m_Delay;

        // 表示の途中かどうか
        private bool m_Pending;

        // 切り替えのたびに増やし、古いフェードを止める
        private int m_Version;

        public event Action onDeactivated;

        private CanvasGroup CanvasGroup
        {
            get
            {
                if (m_CanvasGroup == null)
                {
                    m_CanvasGroup = GetComponent<CanvasGroup>();
                }
                return m_CanvasGroup;
            }
        }

        private void OnEnable()
        {
            // 非アクティブの間に止まった表示はすぐに終わらせる
            if (m_Pending)
            {
                m_Version++;
                // Bumping the version first stops any fade left over from before.
                Apply(true);
            }
        }

        public void SetClip(AnimationClip clip)
        {
            m_Clip = clip;
        }

        public ToggleAnimationPlayer Activate()
        {
            m_Version++;
            m_Delay = 0f;
            m_Pending = true;
            // An inactive object cannot run coroutines, so the show stays pending and OnEnable
            // completes it without a fade.
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(Show(m_Version));
            }
            return this;
        }

        public ToggleAnimationPlayer Delay(float seconds)
        {
            m_Delay = seconds;
            return this;
        }

        public ToggleAnimationPlayer Immediate()
        {
            // Bumping the version makes the coroutine that Activate started exit at its first
            // check.
            m_Version++;
            Apply(true);
            return this;
        }

        public void Deactivate()
        {
            m_Version++;
            Apply(false);
            onDeactivated?.Invoke();
        }

        private IEnumerator Show(int version)
        {
            // 続けて呼ばれる Delay / Immediate を待つ
            yield return null;
            if (version != m_Version)
            {
                yield break;
            }
            // The delay is read only after the one-frame wait, so Delay must be chained in the
            // same frame as Activate.
            if (m_Delay > 0f)
            {
                yield return new WaitForSeconds(m_Delay);
                if (version != m_Version)
                {
                    yield break;
                }
            }

            CanvasGroup.interactable = true;
            CanvasGroup.blocksRaycasts = true;
            float from = CanvasGroup.alpha;
            // With the default 0.2 s and a start alpha of 0, alpha is 0.5 at time 0.1; starting
            // from the current alpha keeps a half-visible panel from jumping back to 0.
            for (float time = 0f; time < m_Duration; time += Time.deltaTime)
            {
                CanvasGroup.alpha = Mathf.Lerp(from, 1f, time / m_Duration);
                yield return null;
                if (version != m_Version)
                {
                    yield break;
                }
            }
            // The loop can end below 1, so this sets alpha to exactly 1 and clears pending.
            Apply(true);
        }

        private void Apply(bool shown)
        {
            // Clearing pending here stops OnEnable from showing again a panel that is already
            // shown or hidden.
            m_Pending = false;
            CanvasGroup.alpha = shown ? 1f : 0f;
            CanvasGroup.interactable = shown;
            CanvasGroup.blocksRaycasts = shown;
        }
    }
}
