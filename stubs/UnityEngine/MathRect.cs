// Stand-in for UnityEngine.Rect, RectInt and RangeInt (Unity engine), written for this build; not Unity's code.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Unity's Rect also has constructors and x, y, width and height properties, which are absent
    /// here, so a Rect starts as default and is shaped only through its edge setters.
    /// </summary>
    public struct Rect
    {
        [SerializeField] private float m_XMin;
        [SerializeField] private float m_YMin;
        [SerializeField] private float m_Width;
        [SerializeField] private float m_Height;

        // Setting a min edge keeps the opposite edge where it was.
        public float xMin
        {
            get => m_XMin;
            set
            {
                float oldMax = xMax;
                m_XMin = value;
                m_Width = oldMax - m_XMin;
            }
        }

        public float yMin
        {
            get => m_YMin;
            set
            {
                float oldMax = yMax;
                m_YMin = value;
                m_Height = oldMax - m_YMin;
            }
        }

        public float xMax
        {
            get => m_XMin + m_Width;
            set => m_Width = value - m_XMin;
        }

        public float yMax
        {
            get => m_YMin + m_Height;
            set => m_Height = value - m_YMin;
        }

        public bool Contains(Vector2 point)
        {
            return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
        }
    }

    public struct RectInt : IEquatable<RectInt>
    {
        [SerializeField] private int m_XMin;
        [SerializeField] private int m_YMin;
        [SerializeField] private int m_Width;
        [SerializeField] private int m_Height;

        public RectInt(int xMin, int yMin, int width, int height)
        {
            m_XMin = xMin;
            m_YMin = yMin;
            m_Width = width;
            m_Height = height;
        }

        /// <summary>
        /// Get-only here, while Unity's RectInt.x can also be set.
        /// </summary>
        public int x { get => m_XMin; }
        public int y { get => m_YMin; set => m_YMin = value; }
        public int width { get => m_Width; set => m_Width = value; }
        public int height { get => m_Height; set => m_Height = value; }

        // With a negative width or height the min and max edges swap.
        public int xMin
        {
            get => Math.Min(m_XMin, m_XMin + m_Width);
        }

        public int yMin
        {
            get => Math.Min(m_YMin, m_YMin + m_Height);
        }

        public int xMax
        {
            get => Math.Max(m_XMin, m_XMin + m_Width);
        }

        public int yMax
        {
            get => Math.Max(m_YMin, m_YMin + m_Height);
        }

        public bool Equals(RectInt other) => m_XMin == other.m_XMin && m_YMin == other.m_YMin && m_Width == other.m_Width && m_Height == other.m_Height;
    }

    public struct RangeInt
    {
        public int start;
        public int length;

        public RangeInt(int start, int length)
        {
            this.start = start;
            this.length = length;
        }

        public int end => start + length;
    }
}
