// Stand-in for UnityEngine.ParticleSystem (Unity engine), written for this build; not Unity's code.
// No particles are simulated: the system keeps the values of its modules.
using System;

namespace UnityEngine
{
    public enum ParticleSystemCurveMode
    {
        Constant = 0,
        Curve = 1,
        TwoCurves = 2,
        TwoConstants = 3
    }

    public enum ParticleSystemGradientMode
    {
        Color = 0,
        Gradient = 1,
        TwoColors = 2,
        TwoGradients = 3,
        RandomColor = 4
    }

    public enum ParticleSystemShapeType
    {
        Sphere = 0,
        Hemisphere = 2,
        Cone = 4,
        Box = 5,
        Mesh = 6,
        Circle = 10,
        MeshRenderer = 13,
        SkinnedMeshRenderer = 14,
        Donut = 17,
        Rectangle = 18
    }

    // Modules are structs that read and write the values kept by their system, as in Unity, so a
    // module copy in a local variable still changes the system. Curves and gradients are copied in
    // and out, so changing a curve read from a module needs writing it back.
    public sealed class ParticleSystem : Component
    {
        private sealed class Values
        {
            public float duration = 5f;
            public bool loop = true;
            public MinMaxCurve startLifetime = 5f;
            public MinMaxCurve startSpeed = 5f;
            public MinMaxCurve startSize = 1f;
            public MinMaxGradient startColor = new Color(1f, 1f, 1f, 1f);
            public bool emissionEnabled = true;
            public MinMaxCurve rateOverTime = 10f;
            public bool shapeEnabled = true;
            public ParticleSystemShapeType shapeType = ParticleSystemShapeType.Cone;
            public float shapeRadius = 1f;
            public Mesh shapeMesh;
            public bool colorOverLifetimeEnabled;
            public MinMaxGradient colorOverLifetime = new Gradient();
            public bool sizeOverLifetimeEnabled;
            public bool separateAxes;
            public MinMaxCurve sizeX = DefaultSizeCurve();
            public MinMaxCurve sizeY = DefaultSizeCurve();
            public MinMaxCurve sizeZ = DefaultSizeCurve();
            public bool trailsEnabled;
            public MinMaxGradient colorOverTrail = new Color(1f, 1f, 1f, 1f);

            public object MemberwiseCopy()
            {
                return MemberwiseClone();
            }
        }

        private Values _values = new Values();

        internal override Object CloneObject()
        {
            var copy = (ParticleSystem)base.CloneObject();
            var values = (Values)_values.MemberwiseCopy();
            values.startLifetime = values.startLifetime.Stored();
            values.startSpeed = values.startSpeed.Stored();
            values.startSize = values.startSize.Stored();
            values.startColor = values.startColor.Stored();
            values.rateOverTime = values.rateOverTime.Stored();
            values.colorOverLifetime = values.colorOverLifetime.Stored();
            values.sizeX = values.sizeX.Stored();
            values.sizeY = values.sizeY.Stored();
            values.sizeZ = values.sizeZ.Stored();
            values.colorOverTrail = values.colorOverTrail.Stored();
            copy._values = values;
            return copy;
        }

        private static MinMaxCurve DefaultSizeCurve()
        {
            return new MinMaxCurve(1f, new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f)));
        }

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        public EmissionModule emission
        {
            get { return new EmissionModule(this); }
        }

        public ShapeModule shape
        {
            get { return new ShapeModule(this); }
        }

        public ColorOverLifetimeModule colorOverLifetime
        {
            get { return new ColorOverLifetimeModule(this); }
        }

        public SizeOverLifetimeModule sizeOverLifetime
        {
            get { return new SizeOverLifetimeModule(this); }
        }

        public TrailModule trails
        {
            get { return new TrailModule(this); }
        }

        private static Values Of(ParticleSystem system)
        {
            if (system == null)
            {
                throw new NullReferenceException("Do not create your own module instances, get them from a ParticleSystem instance");
            }

            return system._values;
        }

        public struct MainModule
        {
            private readonly ParticleSystem m_ParticleSystem;

            internal MainModule(ParticleSystem particleSystem)
            {
                m_ParticleSystem = particleSystem;
            }

            public float duration
            {
                get { return Of(m_ParticleSystem).duration; }
                set { Of(m_ParticleSystem).duration = value; }
            }

            public bool loop
            {
                get { return Of(m_ParticleSystem).loop; }
                set { Of(m_ParticleSystem).loop = value; }
            }

            public MinMaxCurve startLifetime
            {
                get { return Of(m_ParticleSystem).startLifetime.Stored(); }
                set { Of(m_ParticleSystem).startLifetime = value.Stored(); }
            }

            public MinMaxCurve startSpeed
            {
                get { return Of(m_ParticleSystem).startSpeed.Stored(); }
                set { Of(m_ParticleSystem).startSpeed = value.Stored(); }
            }

            public MinMaxCurve startSize
            {
                get { return Of(m_ParticleSystem).startSize.Stored(); }
                set { Of(m_ParticleSystem).startSize = value.Stored(); }
            }

            public MinMaxGradient startColor
            {
                get { return Of(m_ParticleSystem).startColor.Stored(); }
                set { Of(m_ParticleSystem).startColor = value.Stored(); }
            }
        }

        public struct EmissionModule
        {
            private readonly ParticleSystem m_ParticleSystem;

            internal EmissionModule(ParticleSystem particleSystem)
            {
                m_ParticleSystem = particleSystem;
            }

            public bool enabled
            {
                get { return Of(m_ParticleSystem).emissionEnabled; }
                set { Of(m_ParticleSystem).emissionEnabled = value; }
            }

            public MinMaxCurve rateOverTime
            {
                get { return Of(m_ParticleSystem).rateOverTime.Stored(); }
                set { Of(m_ParticleSystem).rateOverTime = value.Stored(); }
            }
        }

        public struct ShapeModule
        {
            private readonly ParticleSystem m_ParticleSystem;

            internal ShapeModule(ParticleSystem particleSystem)
            {
                m_ParticleSystem = particleSystem;
            }

            public bool enabled
            {
                get { return Of(m_ParticleSystem).shapeEnabled; }
                set { Of(m_ParticleSystem).shapeEnabled = value; }
            }

            public ParticleSystemShapeType shapeType
            {
                get { return Of(m_ParticleSystem).shapeType; }
                set { Of(m_ParticleSystem).shapeType = value; }
            }

            public float radius
            {
                get { return Of(m_ParticleSystem).shapeRadius; }
                set { Of(m_ParticleSystem).shapeRadius = value; }
            }

            public Mesh mesh
            {
                get { return Of(m_ParticleSystem).shapeMesh; }
                set { Of(m_ParticleSystem).shapeMesh = value; }
            }
        }

        public struct ColorOverLifetimeModule
        {
            private readonly ParticleSystem m_ParticleSystem;

            internal ColorOverLifetimeModule(ParticleSystem particleSystem)
            {
                m_ParticleSystem = particleSystem;
            }

            public bool enabled
            {
                get { return Of(m_ParticleSystem).colorOverLifetimeEnabled; }
                set { Of(m_ParticleSystem).colorOverLifetimeEnabled = value; }
            }

            public MinMaxGradient color
            {
                get { return Of(m_ParticleSystem).colorOverLifetime.Stored(); }
                set { Of(m_ParticleSystem).colorOverLifetime = value.Stored(); }
            }
        }

        // size and x are the same curve, as in Unity; y and z count only with separateAxes.
        public struct SizeOverLifetimeModule
        {
            private readonly ParticleSystem m_ParticleSystem;

            internal SizeOverLifetimeModule(ParticleSystem particleSystem)
            {
                m_ParticleSystem = particleSystem;
            }

            public bool enabled
            {
                get { return Of(m_ParticleSystem).sizeOverLifetimeEnabled; }
                set { Of(m_ParticleSystem).sizeOverLifetimeEnabled = value; }
            }

            public bool separateAxes
            {
                get { return Of(m_ParticleSystem).separateAxes; }
                set { Of(m_ParticleSystem).separateAxes = value; }
            }

            public MinMaxCurve size
            {
                get { return x; }
                set { x = value; }
            }

            public MinMaxCurve x
            {
                get { return Of(m_ParticleSystem).sizeX.Stored(); }
                set { Of(m_ParticleSystem).sizeX = value.Stored(); }
            }

            public MinMaxCurve y
            {
                get { return Of(m_ParticleSystem).sizeY.Stored(); }
                set { Of(m_ParticleSystem).sizeY = value.Stored(); }
            }

            public MinMaxCurve z
            {
                get { return Of(m_ParticleSystem).sizeZ.Stored(); }
                set { Of(m_ParticleSystem).sizeZ = value.Stored(); }
            }
        }

        public struct TrailModule
        {
            private readonly ParticleSystem m_ParticleSystem;

            internal TrailModule(ParticleSystem particleSystem)
            {
                m_ParticleSystem = particleSystem;
            }

            public bool enabled
            {
                get { return Of(m_ParticleSystem).trailsEnabled; }
                set { Of(m_ParticleSystem).trailsEnabled = value; }
            }

            public MinMaxGradient colorOverTrail
            {
                get { return Of(m_ParticleSystem).colorOverTrail.Stored(); }
                set { Of(m_ParticleSystem).colorOverTrail = value.Stored(); }
            }
        }

        public struct MinMaxCurve
        {
            private ParticleSystemCurveMode m_Mode;
            private float m_CurveMultiplier;
            private AnimationCurve m_CurveMin;
            private AnimationCurve m_CurveMax;
            private float m_ConstantMin;
            private float m_ConstantMax;

            public MinMaxCurve(float constant)
            {
                m_Mode = ParticleSystemCurveMode.Constant;
                m_CurveMultiplier = 0f;
                m_CurveMin = null;
                m_CurveMax = null;
                m_ConstantMin = 0f;
                m_ConstantMax = constant;
            }

            public MinMaxCurve(float multiplier, AnimationCurve curve)
            {
                m_Mode = ParticleSystemCurveMode.Curve;
                m_CurveMultiplier = multiplier;
                m_CurveMin = null;
                m_CurveMax = curve;
                m_ConstantMin = 0f;
                m_ConstantMax = 0f;
            }

            public MinMaxCurve(float multiplier, AnimationCurve min, AnimationCurve max)
            {
                m_Mode = ParticleSystemCurveMode.TwoCurves;
                m_CurveMultiplier = multiplier;
                m_CurveMin = min;
                m_CurveMax = max;
                m_ConstantMin = 0f;
                m_ConstantMax = 0f;
            }

            public MinMaxCurve(float min, float max)
            {
                m_Mode = ParticleSystemCurveMode.TwoConstants;
                m_CurveMultiplier = 0f;
                m_CurveMin = null;
                m_CurveMax = null;
                m_ConstantMin = min;
                m_ConstantMax = max;
            }

            public ParticleSystemCurveMode mode
            {
                get { return m_Mode; }
                set { m_Mode = value; }
            }

            public float curveMultiplier
            {
                get { return m_CurveMultiplier; }
                set { m_CurveMultiplier = value; }
            }

            public AnimationCurve curveMax
            {
                get { return m_CurveMax; }
                set { m_CurveMax = value; }
            }

            public AnimationCurve curveMin
            {
                get { return m_CurveMin; }
                set { m_CurveMin = value; }
            }

            public float constantMax
            {
                get { return m_ConstantMax; }
                set { m_ConstantMax = value; }
            }

            public float constantMin
            {
                get { return m_ConstantMin; }
                set { m_ConstantMin = value; }
            }

            public float constant
            {
                get { return m_ConstantMax; }
                set { m_ConstantMax = value; }
            }

            public AnimationCurve curve
            {
                get { return m_CurveMax; }
                set { m_CurveMax = value; }
            }

            public static implicit operator MinMaxCurve(float constant)
            {
                return new MinMaxCurve(constant);
            }

            // The system keeps one scalar that is both the constant (max) and the curve multiplier,
            // so a value read back from a system shows the same number in both; curves are copies.
            internal MinMaxCurve Stored()
            {
                var copy = this;
                float scalar = m_Mode == ParticleSystemCurveMode.Curve || m_Mode == ParticleSystemCurveMode.TwoCurves
                    ? m_CurveMultiplier
                    : m_ConstantMax;
                copy.m_CurveMultiplier = scalar;
                copy.m_ConstantMax = scalar;
                copy.m_CurveMin = CopyCurve(m_CurveMin);
                copy.m_CurveMax = CopyCurve(m_CurveMax);
                return copy;
            }

            private static AnimationCurve CopyCurve(AnimationCurve curve)
            {
                return curve == null ? null : new AnimationCurve(curve.keys);
            }
        }

        public struct MinMaxGradient
        {
            private ParticleSystemGradientMode m_Mode;
            private Gradient m_GradientMin;
            private Gradient m_GradientMax;
            private Color m_ColorMin;
            private Color m_ColorMax;

            public MinMaxGradient(Color color)
            {
                m_Mode = ParticleSystemGradientMode.Color;
                m_GradientMin = null;
                m_GradientMax = null;
                m_ColorMin = new Color(0f, 0f, 0f, 0f);
                m_ColorMax = color;
            }

            public MinMaxGradient(Gradient gradient)
            {
                m_Mode = ParticleSystemGradientMode.Gradient;
                m_GradientMin = null;
                m_GradientMax = gradient;
                m_ColorMin = new Color(0f, 0f, 0f, 0f);
                m_ColorMax = new Color(0f, 0f, 0f, 0f);
            }

            public MinMaxGradient(Color min, Color max)
            {
                m_Mode = ParticleSystemGradientMode.TwoColors;
                m_GradientMin = null;
                m_GradientMax = null;
                m_ColorMin = min;
                m_ColorMax = max;
            }

            public MinMaxGradient(Gradient min, Gradient max)
            {
                m_Mode = ParticleSystemGradientMode.TwoGradients;
                m_GradientMin = min;
                m_GradientMax = max;
                m_ColorMin = new Color(0f, 0f, 0f, 0f);
                m_ColorMax = new Color(0f, 0f, 0f, 0f);
            }

            public ParticleSystemGradientMode mode
            {
                get { return m_Mode; }
                set { m_Mode = value; }
            }

            public Gradient gradientMax
            {
                get { return m_GradientMax; }
                set { m_GradientMax = value; }
            }

            public Gradient gradientMin
            {
                get { return m_GradientMin; }
                set { m_GradientMin = value; }
            }

            public Color colorMax
            {
                get { return m_ColorMax; }
                set { m_ColorMax = value; }
            }

            public Color colorMin
            {
                get { return m_ColorMin; }
                set { m_ColorMin = value; }
            }

            public Color color
            {
                get { return m_ColorMax; }
                set { m_ColorMax = value; }
            }

            public Gradient gradient
            {
                get { return m_GradientMax; }
                set { m_GradientMax = value; }
            }

            public static implicit operator MinMaxGradient(Color color)
            {
                return new MinMaxGradient(color);
            }

            public static implicit operator MinMaxGradient(Gradient gradient)
            {
                return new MinMaxGradient(gradient);
            }

            internal MinMaxGradient Stored()
            {
                var copy = this;
                copy.m_GradientMin = CopyGradient(m_GradientMin);
                copy.m_GradientMax = CopyGradient(m_GradientMax);
                return copy;
            }

            private static Gradient CopyGradient(Gradient gradient)
            {
                if (gradient == null)
                {
                    return null;
                }

                var copy = new Gradient();
                copy.SetKeys(gradient.colorKeys, gradient.alphaKeys);
                return copy;
            }
        }
    }
}
