// Stands in for Lorvitix.SceneManagement's Scene: one entry of the scene stack, with its life-cycle coroutines.
using System;
using System.Collections;
using UnityEngine;

namespace Lorvitix.SceneManagement
{
    public abstract class Scene : MonoBehaviour
    {
        internal SceneManager m_Manager;

        protected virtual IEnumerator OnCreate() { yield break; }
        protected virtual IEnumerator OnEnter() { yield break; }
        protected virtual IEnumerator OnPause() { yield break; }
        protected virtual IEnumerator OnResume() { yield break; }
        protected virtual IEnumerator OnExit() { yield break; }
        protected virtual IEnumerator OnTerminate() { yield break; }

        protected virtual void Update()
        {
        }

        protected void Push<T>(Action<T> initializer = null, ITransition transition = null) where T : Scene
        {
            Manager.Push(initializer, transition);
        }

        protected void Change<T>(Action<T> initializer = null, ITransition transition = null) where T : Scene
        {
            Manager.Change(initializer, transition);
        }

        protected void Pop(Action onPopped = null)
        {
            Manager.Pop(onPopped);
        }

        // Loads a Unity scene additively and makes it the active scene; yield the result to wait for it.
        protected Coroutine LoadSceneAsync(string name)
        {
            return Manager.StartCoroutine(LoadRoutine(name));
        }

        protected AsyncOperation UnloadSceneAsync(string name)
        {
            return UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(name);
        }

        private static IEnumerator LoadRoutine(string name)
        {
            yield return UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(name, UnityEngine.SceneManagement.LoadSceneMode.Additive);
            UnityEngine.SceneManagement.SceneManager.SetActiveScene(UnityEngine.SceneManagement.SceneManager.GetSceneByName(name));
        }

        private SceneManager Manager
        {
            get
            {
                if (m_Manager == null)
                {
                    throw new InvalidOperationException("Scene " + GetType().Name + " is not run by a SceneManager.");
                }
                return m_Manager;
            }
        }

        internal IEnumerator InvokeCreate() => OnCreate();
        internal IEnumerator InvokeEnter() => OnEnter();
        internal IEnumerator InvokePause() => OnPause();
        internal IEnumerator InvokeResume() => OnResume();
        internal IEnumerator InvokeExit() => OnExit();
        internal IEnumerator InvokeTerminate() => OnTerminate();
    }
}
