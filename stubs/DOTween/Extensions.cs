// Stand-in for DOTween's TweenSettingsExtensions, TweenExtensions and ShortcutExtensions (DOTween), written for this build; not DOTween's code.
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.easeType = ease;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s.InsertTween(s.duration, t);
            return s;
        }

        public static Sequence Join(this Sequence s, Tween t)
        {
            s.InsertTween(s.lastTweenInsertTime, t);
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            s.InsertCallback(s.duration, callback);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.duration += interval;
            return s;
        }
    }

    public static class TweenExtensions
    {
        public static void Complete(this Tween t)
        {
            t.Goto(t.duration);
        }

        /// <summary>
        /// The complete argument is ignored; DOTween's Kill(true) completes the tween first.
        /// </summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t.active)
            {
                DOTween.DoKill(t);
            }
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored; DOTween rounds the values to whole numbers when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.Add(new ValueTweener<Vector3>(() => target.position, v => target.position = v, endValue, duration,
                DOTween.LerpVector3));
        }

        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            return DOTween.Add(new ValueTweener<Quaternion>(() => target.rotation, v => target.rotation = v, endValue, duration,
                DOTween.SlerpQuaternion));
        }
    }
}
