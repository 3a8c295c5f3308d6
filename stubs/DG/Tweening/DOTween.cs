// Stands in for DOTween (DG.Tweening): tweens a float over frames on a runner object.
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);

    public static class DOTween
    {
        private static TweenRunner s_Runner;

        public static Tween To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            var tween = new Tween();
            tween.m_Coroutine = Runner.StartCoroutine(Animate(getter, setter, endValue, duration));
            return tween;
        }

        private static TweenRunner Runner
        {
            get
            {
                if (s_Runner == null)
                {
                    var go = new GameObject("[DOTween]");
                    Object.DontDestroyOnLoad(go);
                    s_Runner = go.AddComponent<TweenRunner>();
                }
                return s_Runner;
            }
        }

        // Ease-out (quadratic) from the value at the start to endValue.
        private static IEnumerator Animate(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = getter();
            float elapsed = 0;
            while (elapsed < duration)
            {
                yield return null;
                elapsed += Time.deltaTime;
                float t = Mathf.Clamp01(elapsed / duration);
                t = 1 - (1 - t) * (1 - t);
                setter(start + (endValue - start) * t);
            }
            setter(endValue);
        }
    }

    public class Tween
    {
        internal Coroutine m_Coroutine;

        internal Tween()
        {
        }

        // A coroutine that ends when the tween ends.
        public YieldInstruction WaitForCompletion()
        {
            return m_Coroutine;
        }
    }

    internal class TweenRunner : MonoBehaviour
    {
    }
}
