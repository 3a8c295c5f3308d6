/*
 * Two-button prompt panel: Setup writes the message and each click raises its own event.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DRADEVO
{
    public class ConfirmDialog : UIPanel
    {
        [SerializeField] private Text m_Message;
        
        /// <summary>
        /// Empty default handlers let the click methods invoke these events with no subscriber
        /// attached.
        /// </summary>
        public event Action onPositive  = () => {};
        public event Action onNegative  = () => {};

        public void Setup( string message )
        {
            m_Message.text = message;
        }
        
        public void OnClickPositiveButton()
        {
            onPositive();
        }

        public void OnClickNegativeButton()
        {
            onNegative();
        }
    }
}
