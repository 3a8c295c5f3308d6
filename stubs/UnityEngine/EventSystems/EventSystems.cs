// Stand-in for Unity's UnityEngine.EventSystems: handler interfaces, event data, UIBehaviour and
// ExecuteEvents.Execute, which calls a handler interface on the active, enabled components of one object.
using System;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    public class EventSystem : UIBehaviour
    {
    }

    public class BaseEventData
    {
        /// <summary>
        /// The event system argument is ignored in this stub, unlike Unity's BaseEventData, which
        /// keeps it.
        /// </summary>
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        // Returns whether any component handled it.
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            if (target == null) return false;
            bool handled = false;
            foreach (var c in target.GetComponents<Component>())
            {
                if (!(c is T handler)) continue;
                if (c is Behaviour b ? !b.isActiveAndEnabled : !target.activeInHierarchy) continue;
                try
                {
                    functor(handler, eventData);
                }
                catch (Exception e)
                {
                    Engine.Report(e);
                }
                handled = true;
            }
            return handled;
        }
    }
}
