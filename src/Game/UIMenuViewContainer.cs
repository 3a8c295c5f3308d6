/*
 * Raises onDisposition when its button is clicked and exposes the ToggleAnimationPlayer that
 * RequireComponent keeps on the same object.
 */
using System;
using UnityEngine;

namespace DRADEVO.Game
{
    [RequireComponent(typeof(ToggleAnimationPlayer))]
    public class UIMenuViewContainer : MonoBehaviour, IHasToggleAnimationPlayer
    {
        private ToggleAnimationPlayer m_ToggleAnimationPlayer;

        /// <summary>
        /// Fetches the component on first access if Start has not cached it yet, so callers that
        /// run before Start still get it.
        /// </summary>
        public ToggleAnimationPlayer ToggleAnimationPlayer => m_ToggleAnimationPlayer == null ? (m_ToggleAnimationPlayer = GetComponent<ToggleAnimationPlayer>()) : m_ToggleAnimationPlayer;

        public event Action onDisposition;

        private void Start()
        {
            m_ToggleAnimationPlayer = GetComponent<ToggleAnimationPlayer>();
        }

        public void OnClickDispositionButton()
        {
            onDisposition?.Invoke();
        }
    }
}
