// Stand-in for Unity's UnityEngine.GameObject: a named, activatable holder of components with a Transform,
// living in a scene (or asleep in a prefab).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new();
        internal bool m_ActiveSelf = true;
        internal bool m_Sleeping;
        internal SceneData m_Scene;
        internal Action<GameObject> m_Builder;
        private readonly Transform m_Transform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (Engine.Builds.Count > 0)
            {
                m_Sleeping = true;
                Engine.Builds[Engine.Builds.Count - 1].objects.Add(this);
            }
            m_Scene = Engine.SceneForNewRoot();
            m_Scene?.roots.Add(this);
            foreach (var type in components)
            {
                AddComponent(type);
            }
        }

        public Transform transform => m_Transform;
        public GameObject gameObject => this;
        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy => m_ActiveSelf && (m_Transform.parent is null || m_Transform.parent.gameObject.activeInHierarchy);
        public SceneManagement.Scene scene => new SceneManagement.Scene(m_Transform.root.gameObject.m_Scene);

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            Engine.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            foreach (var require in componentType.GetCustomAttributes<RequireComponent>(true))
            {
                foreach (var type in new[] { require.m_Type0, require.m_Type1, require.m_Type2 })
                {
                    if (type != null && GetComponent(type) == null) AddComponent(type);
                }
            }
            var previous = Engine.NextOwner;
            Engine.NextOwner = this;
            Component component;
            try
            {
                component = (Component)Activator.CreateInstance(componentType, true);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException ?? e;
            }
            finally
            {
                Engine.NextOwner = previous;
            }
            component.m_GameObject = this;
            m_Components.Add(component);
            Engine.ComponentAdded(component);
            return component;
        }

        public Component GetComponent(Type type) => m_Components.FirstOrDefault(c => !c.m_Destroyed && type.IsInstanceOfType(c));
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component[] GetComponents(Type type) => m_Components.Where(c => !c.m_Destroyed && type.IsInstanceOfType(c)).ToArray();
        public T[] GetComponents<T>() => GetComponents(typeof(T)).Cast<T>().ToArray();

        // Depth first from this object; inactive objects are skipped unless includeInactive.
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var found = new List<Component>();
            Collect(this, type, includeInactive, found);
            return found.ToArray();
        }

        private static void Collect(GameObject go, Type type, bool includeInactive, List<Component> found)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            found.AddRange(go.GetComponents(type));
            foreach (var child in go.transform.Children())
            {
                Collect(child.gameObject, type, includeInactive, found);
            }
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        public Component GetComponentInChildren(Type type, bool includeInactive = false) => GetComponentsInChildren(type, includeInactive).FirstOrDefault();
        public T GetComponentInChildren<T>(bool includeInactive = false) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);

        // Calls the method of that name (any access) on every component that has one.
        public void SendMessage(string methodName) => SendMessage(methodName, null);

        /// <summary>
        /// Components are called here whatever their object's active state, and a message that no
        /// component takes is silently ignored. Unity's default RequireReceiver option logs an
        /// error for such a message.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var c in m_Components.ToList())
            {
                if (!c.m_Destroyed) Engine.Send(c, methodName, value == null ? null : new[] { value });
            }
        }
    }
}
