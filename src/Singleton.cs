using UnityEngine;

namespace DRADEVO
{
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T s_Instance;

        private bool m_Initialized;

        public static T I
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = FindObjectOfType<T>();
                    if (s_Instance == null)
                    {
                        s_Instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    }
                    // Awake may not have run yet (e.g. the object wakes later); Init runs once either way
                    (s_Instance as Singleton<T>)?.InitIfNot();
                }
                return s_Instance;
            }
        }

        public static bool IsValid()
        {
            return s_Instance != null || FindObjectOfType<T>() != null;
        }

        protected virtual void Awake()
        {
            if (s_Instance == null)
            {
                s_Instance = this as T;
            }
            InitIfNot();
        }

        private void InitIfNot()
        {
            if (m_Initialized)
            {
                return;
            }
            m_Initialized = true;
            Init();
        }

        protected virtual void Init()
        {
        }
    }
}
