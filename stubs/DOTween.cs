// Stand-in for DOTween (DG.Tweening): linear Transform tweens run in the frame loop, OnComplete at their end.
using System;
using System.Collections;
using UnityEngine;

namespace DG.Tweening {
    public delegate void TweenCallback();

    public abstract class Tween {
        internal TweenCallback m_onComplete;
    }

    public sealed class Tweener : Tween {
        internal Tweener(Transform target, Vector3 from, Vector3 to, float duration, Action<Vector3> set) {
            PlugInRunner.Run(Play(target, from, to, duration, set));
        }

        IEnumerator Play(Transform target, Vector3 from, Vector3 to, float duration, Action<Vector3> set) {
            float time = 0f, k;
            do {
                yield return null;
                if (target == null) {
                    yield break;
                }
                time += Time.deltaTime;
                // Progress is linear here, while DOTween's default ease is OutQuad, so in-between
                // values differ and the end values match.
                k = duration > 0f ? Math.Min(1f, time / duration) : 1f;
                set(from + (to - from) * k);
            } while (k < 1f);
            if (m_onComplete != null) {
                m_onComplete();
            }
        }
    }

    public static class ShortcutExtensions {
        public static Tweener DOScale(this Transform target, float endValue, float duration) {
            return new Tweener(target, target.localScale, new Vector3(endValue, endValue, endValue), duration, v => target.localScale = v);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) {
            return new Tweener(target, target.localPosition, endValue, duration, v => target.localPosition = v);
        }
    }

    public static class TweenSettingsExtensions {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween {
            t.m_onComplete = action;
            return t;
        }
    }
}
