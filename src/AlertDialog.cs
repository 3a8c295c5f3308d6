/*
 * Shows a message in a panel and only raises onClose when the close button is clicked, leaving
 * closing to listeners.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DRADEVO
{
    public class AlertDialog : UIPanel
    {
        [SerializeField] private Text m_Message;

        public event Action onClose = () => {};

        public void Setup( string message )
        {
            m_Message.text = message;
        }

        public void OnClickCloseButton()
        {
            onClose();
        }
    }
}
