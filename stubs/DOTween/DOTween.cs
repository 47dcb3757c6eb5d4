// Stand-in for DG.Tweening.DOTween, Ease and the easing equations (DOTween), written for this build; not DOTween's code.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Unset = 0,
        Linear = 1,
        OutQuad = 6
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
                float delta = deltaTime * timeScale * t.timeScale;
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
            switch (ease)
            {
                case Ease.Linear: return x;
                case Ease.Unset:
                case Ease.OutQuad: return 1 - (1 - x) * (1 - x);
                default: return x;
            }
        }
    }
}
