// Stand-in for UnityEngine.ParticleSystem (Unity engine), written for this build; not Unity's code.
// No particles are simulated: the system keeps the values of its modules.

namespace UnityEngine
{
    /// <summary>
    /// Only the Constant and Curve curve modes and the Color and Gradient gradient modes of Unity's
    /// enums are here, with Unity's numbers for them. The two-curve, two-constant, two-colour,
    /// two-gradient and random-colour modes are absent. The system itself has no Play, Stop or
    /// Emit. Its modules offer only a few of Unity's properties, and only colorOverLifetime has an
    /// enabled flag.
    /// </summary>
    public enum ParticleSystemCurveMode
    {
        Constant = 0,
        Curve = 1
    }

    public enum ParticleSystemGradientMode
    {
        Color = 0,
        Gradient = 1
    }

    // Modules are structs that read and write the values kept by their system, as in Unity, so a
    // module copy in a local variable still changes the system. Curves and gradients are copied in
    // and out, so changing a curve read from a module needs writing it back.
    public sealed class ParticleSystem : Component
    {
        private sealed class Values
        {
            public float duration = 5f;
            public MinMaxCurve startLifetime = 5f;
            public MinMaxCurve rateOverTime = 10f;
            public Mesh shapeMesh;
            public bool colorOverLifetimeEnabled;
            public MinMaxGradient colorOverLifetime = new Gradient();
            public bool separateAxes;
            public MinMaxCurve sizeX = DefaultSizeCurve();
            public MinMaxCurve sizeY = DefaultSizeCurve();
            public MinMaxCurve sizeZ = DefaultSizeCurve();
            public MinMaxGradient colorOverTrail = new Color(1f, 1f, 1f, 1f);
        }

        private Values _values = new Values();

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

            public MinMaxCurve startLifetime
            {
                get { return Of(m_ParticleSystem).startLifetime.Stored(); }
                set { Of(m_ParticleSystem).startLifetime = value.Stored(); }
            }
        }

        public struct EmissionModule
        {
            private readonly ParticleSystem m_ParticleSystem;

            internal EmissionModule(ParticleSystem particleSystem)
            {
                m_ParticleSystem = particleSystem;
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

            public bool separateAxes
            {
                get { return Of(m_ParticleSystem).separateAxes; }
                set { Of(m_ParticleSystem).separateAxes = value; }
            }

            /// <summary>
            /// Get-only here, while Unity's size can also be set; since size is the x curve,
            /// setting x has the same effect.
            /// </summary>
            public MinMaxCurve size
            {
                get { return x; }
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
            private AnimationCurve m_CurveMax;
            private float m_ConstantMax;

            public MinMaxCurve(float constant)
            {
                m_Mode = ParticleSystemCurveMode.Constant;
                m_CurveMultiplier = 0f;
                m_CurveMax = null;
                m_ConstantMax = constant;
            }

            public MinMaxCurve(float multiplier, AnimationCurve curve)
            {
                m_Mode = ParticleSystemCurveMode.Curve;
                m_CurveMultiplier = multiplier;
                m_CurveMax = curve;
                m_ConstantMax = 0f;
            }

            /// <summary>
            /// Get-only here, as are constant and curve, while Unity lets all three be set. To
            /// change one, build a new MinMaxCurve and assign it back to the module. Unity's mode
            /// property is absent.
            /// </summary>
            public float curveMultiplier
            {
                get { return m_CurveMultiplier; }
            }

            public float constant
            {
                get { return m_ConstantMax; }
            }

            public AnimationCurve curve
            {
                get { return m_CurveMax; }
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
                float scalar = m_Mode == ParticleSystemCurveMode.Curve
                    ? m_CurveMultiplier
                    : m_ConstantMax;
                copy.m_CurveMultiplier = scalar;
                copy.m_ConstantMax = scalar;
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
            private Gradient m_GradientMax;
            private Color m_ColorMax;

            public MinMaxGradient(Color color)
            {
                m_Mode = ParticleSystemGradientMode.Color;
                m_GradientMax = null;
                m_ColorMax = color;
            }

            public MinMaxGradient(Gradient gradient)
            {
                m_Mode = ParticleSystemGradientMode.Gradient;
                m_GradientMax = gradient;
                m_ColorMax = new Color(0f, 0f, 0f, 0f);
            }

            /// <summary>
            /// Get-only here, while Unity's mode can also be set.
            /// </summary>
            public ParticleSystemGradientMode mode
            {
                get { return m_Mode; }
            }

            public Gradient gradientMax
            {
                get { return m_GradientMax; }
            }

            public Color color
            {
                get { return m_ColorMax; }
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
