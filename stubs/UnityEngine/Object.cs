// Stand-in for Unity's UnityEngine.Object: names, destroyed objects comparing equal to null, deferred
// Destroy, DontDestroyOnLoad, Instantiate (prefabs are rebuilt by their builder) and FindObjectOfType.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private static int s_NextId;

        internal bool m_Destroyed;
        internal bool m_Dying;
        internal bool m_PendingDestroy;
        private int m_InstanceId = ++s_NextId;
        private string m_Name = "";

        public virtual string name
        {
            get => m_Name;
            set => m_Name = value;
        }


        public override string ToString() => name + " (" + GetType().FullName + ")";
        public override int GetHashCode() => m_InstanceId;
        public override bool Equals(object other) => other is Object o ? this == o : other == null && this == null;

        private static bool IsNull(Object o) => o is null || o.m_Destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a);
            bool bNull = IsNull(b);
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object exists) => !IsNull(exists);

        public static void Destroy(Object obj)
        {
            if (IsNull(obj) || obj.m_PendingDestroy) return;
            obj.m_PendingDestroy = true;
            Engine.PendingDestroy.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            // For a child object this moves its whole root hierarchy, whereas Unity's
            // DontDestroyOnLoad works only on root objects and warns for others.
            if (go != null) Engine.MoveToDontDestroy(go.transform.root.gameObject);
        }

        public static Object Instantiate(Object original) => Clone(original, null, false);
        public static Object Instantiate(Object original, Transform parent) => Clone(original, parent, false);
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => Clone(original, parent, instantiateInWorldSpace);
        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, false);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Clone(original, parent, worldPositionStays);

        // A GameObject (or a component on it) with a builder is rebuilt on a fresh root, then woken; one without
        // a builder gives an empty object (with a component of the same type when a component was given).
        private static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var source = original as GameObject ?? (original as Component)?.gameObject;
            if (source is null)
            {
                // MemberwiseClone is shallow, so list and other reference fields stay shared with
                // the original; Unity's Instantiate copies serialized data into separate values.
                var copy = (Object)original.MemberwiseClone();
                copy.m_InstanceId = ++s_NextId;
                copy.m_PendingDestroy = false;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject root;
            Engine.BeginBuild(false);
            try
            {
                root = new GameObject(source.name);
                root.m_Builder = source.m_Builder;
                // Unlike Unity, which copies the source as it stands now, the builder runs afresh;
                // of the source's current state only its name and active flag are carried over.
                if (source.m_Builder != null) source.m_Builder(root);
                else if (original is Component c && !(c is Transform)) root.AddComponent(c.GetType());
                root.name = source.name + "(Clone)";
                root.m_ActiveSelf = source.m_ActiveSelf;
                if (parent != null) root.transform.SetParent(parent, worldPositionStays);
            }
            finally
            {
                Engine.EndBuild();
            }
            if (original is Component component) return root.GetComponent(component.GetType());
            return root;
        }

        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        // Components on active objects of the loaded scenes (then DontDestroyOnLoad ones), in hierarchy order.
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (var root in Engine.AllRoots().ToList())
            {
                // Only component types are searched, so a GameObject or ScriptableObject type
                // gives an empty array; Unity also returns loaded objects of those types.
                if (!root.m_Destroyed && typeof(Component).IsAssignableFrom(type)) found.AddRange(root.GetComponentsInChildren(type, false));
            }
            return found.ToArray();
        }
    }
}
