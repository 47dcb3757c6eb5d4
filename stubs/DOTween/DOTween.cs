// Stand-in for DG.Tweening.DOTween, Ease and the easing equations (DOTween), written for this build; not DOTween's code.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Unset,
        Linear,
        InSine,
        OutSine,
        InOutSine,
        InQuad,
        OutQuad,
        InOutQuad,
        InCubic,
        OutCubic,
        InOutCubic,
        InQuart,
        OutQuart,
        InOutQuart,
        InQuint,
        OutQuint,
        InOutQuint,
        InExpo,
        OutExpo,
        InOutExpo,
        InCirc,
        OutCirc,
        InOutCirc,
        InElastic,
        OutElastic,
        InOutElastic,
        InBack,
        OutBack,
        InOutBack,
        InBounce,
        OutBounce,
        InOutBounce
    }

    public static class DOTween
    {
        public static float timeScale = 1f;
        public static Ease defaultEaseType = Ease.OutQuad;
        public static bool defaultAutoKill = true;

        // Tweens updated by ManualUpdate; tweens nested in a Sequence are updated by it instead.
        private static readonly List<Tween> Roots = new List<Tween>();

        public static Sequence Sequence()
        {
            var s = new Sequence();
            s.autoKill = defaultAutoKill;
            Roots.Add(s);
            return s;
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(new ValueTweener<float>(() => getter(), v => setter(v), endValue, duration, (a, b, t) => a + (b - a) * t));
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Add(new ValueTweener<Vector3>(() => getter(), v => setter(v), endValue, duration, LerpVector3));
        }

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return Add(new ValueTweener<Color>(() => getter(), v => setter(v), endValue, duration,
                (a, b, t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t)));
        }

        public static int KillAll(bool complete = false)
        {
            var all = Roots.ToArray();
            int killed = 0;
            foreach (var t in all)
            {
                if (!t.active)
                {
                    continue;
                }
                if (complete)
                {
                    t.Goto(t.duration, false);
                }
                if (t.active)
                {
                    DoKill(t);
                }
                killed++;
            }
            Roots.Clear();
            return killed;
        }

        // Called by the stand-in frame loop every frame (in real DOTween this updates UpdateType.Manual tweens).
        public static void ManualUpdate(float deltaTime, float unscaledDeltaTime)
        {
            foreach (var t in Roots.ToArray())
            {
                if (!t.active || !t.isPlaying || t.isComplete)
                {
                    continue;
                }
                float delta = (t.isIndependentUpdate ? unscaledDeltaTime : deltaTime) * timeScale * t.timeScale;
                t.Goto(t.position + delta, true);
            }
        }

        internal static Tweener Add(Tweener t)
        {
            t.autoKill = defaultAutoKill;
            Roots.Add(t);
            return t;
        }

        internal static void RemoveRoot(Tween t)
        {
            Roots.Remove(t);
        }

        internal static void DoKill(Tween t)
        {
            if (!t.active)
            {
                return;
            }
            t.active = false;
            t.isPlaying = false;
            Roots.Remove(t);
            if (t is Sequence s)
            {
                s.KillNested();
            }
            t.onKill?.Invoke();
        }

        internal static Vector3 LerpVector3(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        internal static Quaternion SlerpQuaternion(Quaternion a, Quaternion b, float t)
        {
            double dot = (double)a.x * b.x + (double)a.y * b.y + (double)a.z * b.z + (double)a.w * b.w;
            double bx = b.x, by = b.y, bz = b.z, bw = b.w;
            if (dot < 0)
            {
                dot = -dot;
                bx = -bx;
                by = -by;
                bz = -bz;
                bw = -bw;
            }
            double wa, wb;
            if (dot > 0.9995)
            {
                wa = 1 - t;
                wb = t;
            }
            else
            {
                double theta = Math.Acos(Math.Min(1.0, dot));
                double sin = Math.Sin(theta);
                wa = Math.Sin((1 - t) * theta) / sin;
                wb = Math.Sin(t * theta) / sin;
            }
            double x = a.x * wa + bx * wb, y = a.y * wa + by * wb, z = a.z * wa + bz * wb, w = a.w * wa + bw * wb;
            double len = Math.Sqrt(x * x + y * y + z * z + w * w);
            if (len < 1e-12)
            {
                return b;
            }
            return new Quaternion((float)(x / len), (float)(y / len), (float)(z / len), (float)(w / len));
        }
    }

    // The easing equations: maps elapsed time over duration to an eased fraction.
    internal static class EaseManager
    {
        private const float Overshoot = 1.70158f;

        internal static float Evaluate(Ease ease, float time, float duration)
        {
            if (duration <= 0f)
            {
                return 1f;
            }
            double x = Math.Max(0.0, Math.Min(1.0, time / (double)duration));
            return (float)Evaluate(ease, x);
        }

        private static double Evaluate(Ease ease, double x)
        {
            const double c1 = Overshoot;
            const double c2 = c1 * 1.525;
            const double c3 = c1 + 1;
            const double c4 = 2 * Math.PI / 3;
            const double c5 = 2 * Math.PI / 4.5;
            switch (ease)
            {
                case Ease.Linear: return x;
                case Ease.InSine: return 1 - Math.Cos(x * Math.PI / 2);
                case Ease.OutSine: return Math.Sin(x * Math.PI / 2);
                case Ease.InOutSine: return -(Math.Cos(Math.PI * x) - 1) / 2;
                case Ease.InQuad: return x * x;
                case Ease.Unset:
                case Ease.OutQuad: return 1 - (1 - x) * (1 - x);
                case Ease.InOutQuad: return x < 0.5 ? 2 * x * x : 1 - Math.Pow(-2 * x + 2, 2) / 2;
                case Ease.InCubic: return x * x * x;
                case Ease.OutCubic: return 1 - Math.Pow(1 - x, 3);
                case Ease.InOutCubic: return x < 0.5 ? 4 * x * x * x : 1 - Math.Pow(-2 * x + 2, 3) / 2;
                case Ease.InQuart: return Math.Pow(x, 4);
                case Ease.OutQuart: return 1 - Math.Pow(1 - x, 4);
                case Ease.InOutQuart: return x < 0.5 ? 8 * Math.Pow(x, 4) : 1 - Math.Pow(-2 * x + 2, 4) / 2;
                case Ease.InQuint: return Math.Pow(x, 5);
                case Ease.OutQuint: return 1 - Math.Pow(1 - x, 5);
                case Ease.InOutQuint: return x < 0.5 ? 16 * Math.Pow(x, 5) : 1 - Math.Pow(-2 * x + 2, 5) / 2;
                case Ease.InExpo: return x == 0 ? 0 : Math.Pow(2, 10 * x - 10);
                case Ease.OutExpo: return x == 1 ? 1 : 1 - Math.Pow(2, -10 * x);
                case Ease.InOutExpo:
                    if (x == 0 || x == 1) return x;
                    return x < 0.5 ? Math.Pow(2, 20 * x - 10) / 2 : (2 - Math.Pow(2, -20 * x + 10)) / 2;
                case Ease.InCirc: return 1 - Math.Sqrt(1 - x * x);
                case Ease.OutCirc: return Math.Sqrt(1 - (x - 1) * (x - 1));
                case Ease.InOutCirc:
                    return x < 0.5 ? (1 - Math.Sqrt(1 - 4 * x * x)) / 2 : (Math.Sqrt(1 - Math.Pow(-2 * x + 2, 2)) + 1) / 2;
                case Ease.InElastic:
                    if (x == 0 || x == 1) return x;
                    return -Math.Pow(2, 10 * x - 10) * Math.Sin((x * 10 - 10.75) * c4);
                case Ease.OutElastic:
                    if (x == 0 || x == 1) return x;
                    return Math.Pow(2, -10 * x) * Math.Sin((x * 10 - 0.75) * c4) + 1;
                case Ease.InOutElastic:
                    if (x == 0 || x == 1) return x;
                    return x < 0.5
                        ? -(Math.Pow(2, 20 * x - 10) * Math.Sin((20 * x - 11.125) * c5)) / 2
                        : Math.Pow(2, -20 * x + 10) * Math.Sin((20 * x - 11.125) * c5) / 2 + 1;
                case Ease.InBack: return c3 * x * x * x - c1 * x * x;
                case Ease.OutBack: return 1 + c3 * Math.Pow(x - 1, 3) + c1 * Math.Pow(x - 1, 2);
                case Ease.InOutBack:
                    return x < 0.5
                        ? Math.Pow(2 * x, 2) * ((c2 + 1) * 2 * x - c2) / 2
                        : (Math.Pow(2 * x - 2, 2) * ((c2 + 1) * (x * 2 - 2) + c2) + 2) / 2;
                case Ease.InBounce: return 1 - OutBounce(1 - x);
                case Ease.OutBounce: return OutBounce(x);
                case Ease.InOutBounce: return x < 0.5 ? (1 - OutBounce(1 - 2 * x)) / 2 : (1 + OutBounce(2 * x - 1)) / 2;
                default: return x;
            }
        }

        private static double OutBounce(double x)
        {
            const double n1 = 7.5625;
            const double d1 = 2.75;
            if (x < 1 / d1) return n1 * x * x;
            if (x < 2 / d1) return n1 * (x -= 1.5 / d1) * x + 0.75;
            if (x < 2.5 / d1) return n1 * (x -= 2.25 / d1) * x + 0.9375;
            return n1 * (x -= 2.625 / d1) * x + 0.984375;
        }
    }
}
