/*
 * Runs a two-choice confirmation as a popup scene: Init stores the message and both callbacks,
 * OnCreate sets up the loaded panel and subscribes to its events, and each button closes the scene
 * through Pop with its own callback.
 */
using System;
using System.Collections;

namespace DRADEVO
{
    public class ConfirmDialogScene : PopupScene<ConfirmDialog>
    {
        public string message;
        public Action onPositive;
        public Action onNegative;
        protected override string resourcePath => "UI/ConfirmDialog";
        
        /// <summary>
        /// Must run before creation, because OnCreate passes message to the panel.
        /// </summary>
        public void Init(string message, Action positive, Action negative)
        {
            this.message        = message;
            onPositive          = positive;
            onNegative          = negative;
        }
        
        protected override IEnumerator OnCreate()
        {
            yield return base.OnCreate();
            
            // setup
            m_UIPanel.Setup( message );
            
            // event
            m_UIPanel.onPositive += OnPositive;
            m_UIPanel.onNegative += OnNegative;
        }
        
        /// <summary>
        /// Unsubscribes before base.OnTerminate destroys the panel, so no handler stays attached to
        /// it.
        /// </summary>
        protected override IEnumerator OnTerminate()
        {
            m_UIPanel.onPositive -= OnPositive;
            m_UIPanel.onNegative -= OnNegative;
            yield return base.OnTerminate();
        }
        
        private void OnPositive()
        {
            Pop( onPositive );
        }

        private void OnNegative()
        {
            Pop( onNegative );
        }
    }
}
