/*
 * Popup scene for the help panel: Init stores a close callback, OnCreate subscribes to the panel's
 * close event once it is loaded, and closing passes that callback to Pop, with the subscription
 * removed before termination.
 */
using System;
using System.Collections;

namespace DRADEVO
{
    public class HelpDialogScene : PopupScene<HelpDialog>
    {
        public Action onClose;
        protected override string resourcePath => "UI/HelpDialog";
        
        public void Init(Action close)
        {
            onClose         = close;
        }
        
        protected override IEnumerator OnCreate()
        {
            yield return base.OnCreate();
            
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
