// Stands in for DOTween's UI shortcuts (DG.Tweening): Image.DOFade.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tween DOFade(this Image target, float endValue, float duration)
        {
            return DOTween.To(() => target.color.a, a =>
            {
                Color color = target.color;
                color.a = a;
                target.color = color;
            }, endValue, duration);
        }
    }
}
