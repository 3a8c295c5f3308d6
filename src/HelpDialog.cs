using System;

namespace DRADEVO
{
    public class HelpDialog : UIPanel
    {
        public event Action onClose = () => {};

        public void OnClickCloseButton()
        {
            onClose();
        }
    }
}
