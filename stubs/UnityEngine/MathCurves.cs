// Stand-in for UnityEngine.AnimationCurve, Keyframe, Gradient, GradientColorKey and GradientAlphaKey (Unity engine), written for this build; not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Keyframe
    {
        [SerializeField] private float m_Time;
        [SerializeField] private float m_Value;
        [SerializeField] private float m_InSlope;
        [SerializeField] private float m_OutSlope;

        public Keyframe(float time, float value)
        {
            m_Time = time;
            m_Value = value;
            m_InSlope = 0f;
            m_OutSlope = 0f;
        }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            m_Time = time;
            m_Value = value;
            m_InSlope = inTangent;
            m_OutSlope = outTangent;
        }

        /// <summary>
        /// Unlike Unity's Keyframe, only time has a setter here; value and both tangents are
        /// read-only.
        /// </summary>
        public float time { get => m_Time; set => m_Time = value; }
        public float value { get => m_Value; }
        public float inTangent { get => m_InSlope; }
        public float outTangent { get => m_OutSlope; }
    }

    /// <summary>
    /// There are no wrap modes or weighted tangents here; Evaluate always holds the end values
    /// outside the keys.
    /// </summary>
    public class AnimationCurve
    {
        [SerializeField] private List<Keyframe> m_Curve = new List<Keyframe>();

        public AnimationCurve(params Keyframe[] keys)
        {
            SetKeys(keys);
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            if (timeStart == timeEnd)
            {
                return new AnimationCurve(new Keyframe(timeStart, valueStart));
            }
            float slope = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, slope), new Keyframe(timeEnd, valueEnd, slope, 0f));
        }

        // A copy: edit the array and assign it back to change the curve.
        public Keyframe[] keys
        {
            get => m_Curve.ToArray();
            set => SetKeys(value);
        }

        private void SetKeys(Keyframe[] keys)
        {
            m_Curve.Clear();
            if (keys != null)
            {
                // OrderBy is stable, so keys sharing a time keep their order.
                m_Curve.AddRange(keys.OrderBy(k => k.time));
            }
        }

        // Cubic Hermite between the two keys around time, using the out tangent of the left key and
        // the in tangent of the right key; before the first and after the last key the end value holds.
        public float Evaluate(float time)
        {
            int count = m_Curve.Count;
            if (count == 0)
            {
                return 0f;
            }
            if (time <= m_Curve[0].time)
            {
                return m_Curve[0].value;
            }
            if (time >= m_Curve[count - 1].time)
            {
                return m_Curve[count - 1].value;
            }
            int i = 0;
            while (i < count - 2 && time >= m_Curve[i + 1].time)
            {
                i++;
            }
            Keyframe k0 = m_Curve[i];
            Keyframe k1 = m_Curve[i + 1];
            float dt = k1.time - k0.time;
            if (dt <= 0f)
            {
                return k1.value;
            }
            float s = (time - k0.time) / dt;
            float s2 = s * s;
            float s3 = s2 * s;
            float h00 = 2f * s3 - 3f * s2 + 1f;
            float h10 = s3 - 2f * s2 + s;
            float h01 = -2f * s3 + 3f * s2;
            float h11 = s3 - s2;
            return h00 * k0.value + h10 * dt * k0.outTangent + h01 * k1.value + h11 * dt * k1.inTangent;
        }
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time)
        {
            color = col;
            this.time = time;
        }
    }

    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;

        public GradientAlphaKey(float alpha, float time)
        {
            this.alpha = alpha;
            this.time = time;
        }
    }

    /// <summary>
    /// Always blends between keys; Unity's Fixed gradient mode is absent here.
    /// </summary>
    public class Gradient
    {
        [SerializeField] private GradientColorKey[] m_ColorKeys =
        {
            new GradientColorKey(Color.white, 0f),
            new GradientColorKey(Color.white, 1f),
        };

        [SerializeField] private GradientAlphaKey[] m_AlphaKeys =
        {
            new GradientAlphaKey(1f, 0f),
            new GradientAlphaKey(1f, 1f),
        };

        // Copies, as in Unity: edit the arrays and hand them back through SetKeys.
        public GradientColorKey[] colorKeys
        {
            get => (GradientColorKey[])m_ColorKeys.Clone();
        }

        public GradientAlphaKey[] alphaKeys
        {
            get => (GradientAlphaKey[])m_AlphaKeys.Clone();
        }

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            m_ColorKeys = SortedColorKeys(colorKeys);
            m_AlphaKeys = SortedAlphaKeys(alphaKeys);
        }

        private static GradientColorKey[] SortedColorKeys(GradientColorKey[] keys)
        {
            GradientColorKey[] copy = keys != null ? (GradientColorKey[])keys.Clone() : new GradientColorKey[0];
            Array.Sort(copy, (a, b) => a.time.CompareTo(b.time));
            return copy;
        }

        private static GradientAlphaKey[] SortedAlphaKeys(GradientAlphaKey[] keys)
        {
            GradientAlphaKey[] copy = keys != null ? (GradientAlphaKey[])keys.Clone() : new GradientAlphaKey[0];
            Array.Sort(copy, (a, b) => a.time.CompareTo(b.time));
            return copy;
        }

        public Color Evaluate(float time)
        {
            Color c = Color.white;
            if (m_ColorKeys.Length > 0)
            {
                int i = Segment(time, m_ColorKeys.Length, k => m_ColorKeys[k].time, out float t);
                Color a = m_ColorKeys[i].color;
                Color b = m_ColorKeys[Math.Min(i + 1, m_ColorKeys.Length - 1)].color;
                c = Color.LerpUnclamped(a, b, t);
            }
            float alpha = 1f;
            if (m_AlphaKeys.Length > 0)
            {
                int i = Segment(time, m_AlphaKeys.Length, k => m_AlphaKeys[k].time, out float t);
                float a = m_AlphaKeys[i].alpha;
                float b = m_AlphaKeys[Math.Min(i + 1, m_AlphaKeys.Length - 1)].alpha;
                alpha = a + (b - a) * t;
            }
            c.a = alpha;
            return c;
        }

        // Index of the key at or before time, and the 0..1 fraction towards the next key.
        private static int Segment(float time, int count, Func<int, float> timeOf, out float t)
        {
            t = 0f;
            if (count == 1 || time <= timeOf(0))
            {
                return 0;
            }
            if (time >= timeOf(count - 1))
            {
                return count - 1;
            }
            int i = 0;
            while (i < count - 2 && time >= timeOf(i + 1))
            {
                i++;
            }
            float span = timeOf(i + 1) - timeOf(i);
            t = span > 0f ? (time - timeOf(i)) / span : 1f;
            return i;
        }
    }
}
