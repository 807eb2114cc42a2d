// Stand-in for DOTween (DG.Tweening): tweens move their value frame by frame with DOTween's default ease
// (OutQuad) and call OnComplete at the end.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
    public delegate void TweenCallback();

    public class Tween
    {
        internal float m_Duration;
        internal float m_Elapsed;
        internal Action<float> m_Apply;
        internal TweenCallback m_OnComplete;
    }

    public class Tweener : Tween { }

    public static class DOTween
    {
        internal static readonly List<Tween> s_Tweens = new List<Tween>();

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            // The start value is read when the tween is made. DOTween reads it when the tween
            // starts up on its first update, so a change to the value in between is used there but
            // not here.
            float start = getter();
            return Add(duration, eased => setter(start + (endValue - start) * eased));
        }

        internal static Tweener Add(float duration, Action<float> apply)
        {
            var tween = new Tweener { m_Duration = duration, m_Apply = apply };
            s_Tweens.Add(tween);
            return tween;
        }

        internal static void Update(float dt)
        {
            foreach (var tween in s_Tweens.ToArray())
            {
                tween.m_Elapsed += dt;
                float t = tween.m_Duration <= 0 ? 1 : Math.Min(1f, tween.m_Elapsed / tween.m_Duration);
                try
                {
                    tween.m_Apply(t * (2 - t));
                    if (t >= 1)
                    {
                        s_Tweens.Remove(tween);
                        tween.m_OnComplete?.Invoke();
                    }
                }
                catch (Exception e)
                {
                    s_Tweens.Remove(tween);
                    Debug.LogException(e);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localPosition;
            return DOTween.Add(duration, eased => target.localPosition = start + (endValue - start) * eased);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.m_OnComplete = action;
            return t;
        }
    }
}
