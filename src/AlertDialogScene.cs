/*
 * Shows a one-message alert as a popup scene: Init stores the text and a close callback, OnCreate
 * fills the loaded panel and subscribes to its close event, and closing hands that callback to
 * Pop.
 */
using System;
using System.Collections;

namespace DRADEVO
{
    public class AlertDialogScene : PopupScene<AlertDialog>
    {
        public string message;
        public Action onClose;
        protected override string resourcePath => "UI/AlertDialog";
        
        /// <summary>
        /// Call before the scene is created, since OnCreate reads message.
        /// </summary>
        public void Init(string message, Action close)
        {
            this.message    = message;
            onClose         = close;
        }
        
        protected override IEnumerator OnCreate()
        {
            yield return base.OnCreate();
            
            // setup
            m_UIPanel.Setup( message );
            
            // event
            m_UIPanel.onClose += OnClose;
        }
        
        protected override IEnumerator OnTerminate()
        {
            m_UIPanel.onClose -= OnClose;
            yield return base.OnTerminate();
        }
        
        private void OnClose()
        {
            Pop( onClose );
        }
    }
}
