// Stand-in for Unity's UnityEngine.Component, Behaviour and MonoBehaviour: components of a GameObject with
// enable state, life cycle bookkeeping and coroutines.
using System.Collections;
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;
        internal bool m_Awoken;
        internal bool m_EnableCalled;

        public Component()
        {
            m_GameObject = Engine.NextOwner;
        }

        internal virtual bool enabledSelf => true;

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject?.transform;

        public override string name
        {
            get => m_GameObject?.name;
            set => m_GameObject.name = value;
        }

        public Component GetComponent(System.Type type) => m_GameObject.GetComponent(type);
        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
        public void SendMessage(string methodName) => m_GameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => m_GameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        private bool m_Enabled = true;

        internal override bool enabledSelf => m_Enabled;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (m_Destroyed || gameObject == null || gameObject.m_Sleeping || !gameObject.activeInHierarchy) return;
                if (value) Engine.Wake(this);
                else Engine.Disable(this);
            }
        }

        public bool isActiveAndEnabled => m_Enabled && gameObject != null && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;

        // Runs the routine at once up to its first yield; it then goes on in the frame loop.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // A null routine is logged as an error and gives null in this stub, unlike Unity,
            // which throws a NullReferenceException.
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: routine is null");
                return null;
            }
            if (m_Destroyed || gameObject == null || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            Engine.Coroutines.Add(co);
            co.Advance();
            return co;
        }
    }
}
