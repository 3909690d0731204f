// Stand-in for DOTween, which can't be had here: DOScale and SetEase, played by Engine.Step's frames.
using System;
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { OutBack }

    public class Tweener
    {
        Ease? ease;

        public Tweener SetEase(Ease value)
        {
            ease = value;
            return this;
        }

        internal IEnumerator Play(Transform target, Vector3 endValue, float duration)
        {
            var start = target.localScale;
            for (float elapsed = 0; elapsed < duration;)
            {
                elapsed += Time.deltaTime;
                float t = Math.Min(elapsed / duration, 1) - 1;
                // OutBack overshoots a little before it settles on the end value.
                float eased = ease == Ease.OutBack ? 1 + 2.70158f * t * t * t + 1.70158f * t * t : t + 1;
                target.localScale = start + (endValue - start) * eased;
                yield return null;
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            var tweener = new Tweener();
            Engine.routines.Add(tweener.Play(target, endValue, duration));
            return tweener;
        }
    }
}
