// Stand-in for DOTween's TweenSettingsExtensions, TweenExtensions and ShortcutExtensions (DOTween), written for this build; not DOTween's code.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null && t.active)
            {
                t.easeType = ease == Ease.Unset ? DOTween.defaultEaseType : ease;
            }
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active)
            {
                t.onComplete = action;
            }
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            if (s != null && s.active)
            {
                s.InsertTween(s.duration, t);
            }
            return s;
        }

        public static Sequence Join(this Sequence s, Tween t)
        {
            if (s != null && s.active)
            {
                s.InsertTween(s.lastTweenInsertTime, t);
            }
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            if (s != null && s.active && callback != null)
            {
                s.InsertCallback(s.duration, callback);
            }
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            if (s != null && s.active)
            {
                s.AddInterval(interval);
            }
            return s;
        }
    }

    public static class TweenExtensions
    {
        public static void Complete(this Tween t)
        {
            Complete(t, false);
        }

        // withCallbacks: for Sequences, also fire the internal callbacks passed on the way to the end.
        public static void Complete(this Tween t, bool withCallbacks)
        {
            if (!Controllable(t) || t.isComplete)
            {
                return;
            }
            t.Goto(t.duration, withCallbacks);
        }

        public static void Kill(this Tween t, bool complete = false)
        {
            if (!Controllable(t))
            {
                return;
            }
            if (complete)
            {
                t.Complete();
            }
            DOTween.DoKill(t);
        }

        private static bool Controllable(Tween t)
        {
            if (t == null || !t.active)
            {
                return false;
            }
            if (t.sequenceParent != null)
            {
                Debug.LogWarning("DOTween: this Tween was added to a Sequence and can't be controlled directly");
                return false;
            }
            return true;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            var t = DOTween.To(() => target.position, v =>
            {
                target.position = snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;
            }, endValue, duration);
            t.target = target;
            return t;
        }

        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            var t = DOTween.Add(new ValueTweener<Quaternion>(() => target.rotation, v => target.rotation = v, endValue, duration,
                DOTween.SlerpQuaternion));
            t.target = target;
            return t;
        }
    }
}
