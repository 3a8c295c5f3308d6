using UnityEngine.EventSystems;

namespace DRADEVO
{
    public interface IUITransitionEventHandler : IEventSystemHandler
    {
        void OnBeforeIn();
        void OnAfterIn();
        void OnBeforeOut();
        void OnAfterOut();
    }
}
