using System;
using UnityEngine;

namespace DRADEVO.Game
{
    [RequireComponent(typeof(ToggleAnimationPlayer))]
    public class UIMenuAnimationContainer : MonoBehaviour, IHasToggleAnimationPlayer
    {
        //=================================================
        // Field
        ToggleAnimationPlayer m_ToggleAnimationPlayer;

        //=================================================
        // Property
        public ToggleAnimationPlayer ToggleAnimationPlayer
        {
            get
            {
                return m_ToggleAnimationPlayer != null ? m_ToggleAnimationPlayer : m_ToggleAnimationPlayer = GetComponent<ToggleAnimationPlayer>();
            }
        }

        //=================================================
        // Event
        public event Action onClose;

        //=================================================
        // Event Handler
        public void OnClickCloseButton()
        {
            onClose?.Invoke();
        }
    }
}
