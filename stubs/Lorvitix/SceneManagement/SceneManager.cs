// Stands in for Lorvitix.SceneManagement's SceneManager: runs the scene stack, one queued operation at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Lorvitix.SceneManagement
{
    public class SceneManager : MonoBehaviour
    {
        private readonly List<Scene> m_Stack = new List<Scene>();
        private readonly Queue<Func<IEnumerator>> m_Operations = new Queue<Func<IEnumerator>>();
        private bool m_Running;

        public void Run<T>(Action<T> initializer) where T : Scene
        {
            Push(initializer, null);
        }

        internal void Push<T>(Action<T> initializer, ITransition transition) where T : Scene
        {
            Enqueue(() => PushRoutine(initializer, transition));
        }

        internal void Change<T>(Action<T> initializer, ITransition transition) where T : Scene
        {
            Enqueue(() => ChangeRoutine(initializer, transition));
        }

        internal void Pop(Action onPopped)
        {
            Enqueue(() => PopRoutine(onPopped));
        }

        private Scene Top
        {
            get { return m_Stack.Count > 0 ? m_Stack[m_Stack.Count - 1] : null; }
        }

        private void Enqueue(Func<IEnumerator> operation)
        {
            m_Operations.Enqueue(operation);
            if (!m_Running)
            {
                m_Running = true;
                StartCoroutine(Process());
            }
        }

        private IEnumerator Process()
        {
            while (m_Operations.Count > 0)
            {
                yield return m_Operations.Dequeue()();
            }
            m_Running = false;
        }

        private void OnDestroy()
        {
            m_Operations.Clear();
            m_Running = false;
        }

        private IEnumerator PushRoutine<T>(Action<T> initializer, ITransition transition) where T : Scene
        {
            yield return TransitionIn(transition);
            var top = Top;
            if (top != null)
            {
                yield return top.InvokePause();
            }
            yield return CreateRoutine(initializer);
            yield return TransitionOut(transition);
            yield return Top.InvokeEnter();
        }

        private IEnumerator ChangeRoutine<T>(Action<T> initializer, ITransition transition) where T : Scene
        {
            yield return TransitionIn(transition);
            var top = Top;
            if (top != null)
            {
                yield return top.InvokeExit();
                yield return top.InvokeTerminate();
                m_Stack.Remove(top);
                Destroy(top.gameObject);
            }
            yield return CreateRoutine(initializer);
            yield return TransitionOut(transition);
            yield return Top.InvokeEnter();
        }

        private IEnumerator PopRoutine(Action onPopped)
        {
            var top = Top;
            if (top == null)
            {
                yield break;
            }
            yield return top.InvokeExit();
            yield return top.InvokeTerminate();
            m_Stack.Remove(top);
            Destroy(top.gameObject);
            if (Top != null)
            {
                yield return Top.InvokeResume();
            }
            onPopped?.Invoke();
        }

        private IEnumerator CreateRoutine<T>(Action<T> initializer) where T : Scene
        {
            var go = new GameObject(typeof(T).Name);
            go.transform.SetParent(transform, false);
            var scene = go.AddComponent<T>();
            scene.m_Manager = this;
            m_Stack.Add(scene);
            initializer?.Invoke(scene);
            yield return scene.InvokeCreate();
        }

        private static IEnumerator TransitionIn(ITransition transition)
        {
            var wait = transition?.In();
            if (wait != null)
            {
                yield return wait;
            }
        }

        private static IEnumerator TransitionOut(ITransition transition)
        {
            var wait = transition?.Out();
            if (wait != null)
            {
                yield return wait;
            }
        }
    }
}
