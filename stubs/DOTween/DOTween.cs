// Stand-in for DG.Tweening.DOTween, Ease and the easing equations (DOTween), written for this build; not DOTween's code.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear = 1,
        OutQuad = 6
    }

    public static class DOTween
    {
        // Tweens updated by ManualUpdate; tweens nested in a Sequence are updated by it instead.
        private static readonly List<Tween> Roots = new List<Tween>();

        public static Sequence Sequence()
        {
            var s = new Sequence();
            Roots.Add(s);
            return s;
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(new ValueTweener<float>(() => getter(), v => setter(v), endValue, duration, (a, b, t) => a + (b - a) * t));
        }

        public static int KillAll(bool complete = false)
        {
            var all = Roots.ToArray();
            foreach (var t in all)
            {
                DoKill(t);
            }
            return all.Length;
        }

        // Called by the stand-in frame loop every frame with the scaled frame time (in real DOTween
        // this updates UpdateType.Manual tweens).
        public static void ManualUpdate(float deltaTime)
        {
            foreach (var t in Roots.ToArray())
            {
                t.Goto(t.position + deltaTime);
            }
        }

        internal static Tweener Add(Tweener t)
        {
            Roots.Add(t);
            return t;
        }

        internal static void RemoveRoot(Tween t)
        {
            Roots.Remove(t);
        }

        internal static void DoKill(Tween t)
        {
            t.active = false;
            Roots.Remove(t);
        }

        internal static Vector3 LerpVector3(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        internal static Quaternion SlerpQuaternion(Quaternion a, Quaternion b, float t)
        {
            double dot = (double)a.x * b.x + (double)a.y * b.y + (double)a.z * b.z + (double)a.w * b.w;
            double theta = Math.Acos(dot);
            double sin = Math.Sin(theta);
            double wa = Math.Sin((1 - t) * theta) / sin;
            double wb = Math.Sin(t * theta) / sin;
            double x = a.x * wa + b.x * wb, y = a.y * wa + b.y * wb, z = a.z * wa + b.z * wb, w = a.w * wa + b.w * wb;
            double len = Math.Sqrt(x * x + y * y + z * z + w * w);
            return new Quaternion((float)(x / len), (float)(y / len), (float)(z / len), (float)(w / len));
        }
    }

    // The easing equations: maps elapsed time over duration to an eased fraction.
    internal static class EaseManager
    {
        internal static float Evaluate(Ease ease, float time, float duration)
        {
            double x = time / (double)duration;
            return (float)Evaluate(ease, x);
        }

        private static double Evaluate(Ease ease, double x)
        {
            switch (ease)
            {
                case Ease.OutQuad: return 1 - (1 - x) * (1 - x);
                default: return x;
            }
        }
    }
}
