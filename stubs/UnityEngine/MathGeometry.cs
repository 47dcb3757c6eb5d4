// Stand-in for UnityEngine.Bounds, Plane and Ray (Unity engine), written for this build; not Unity's code.
namespace UnityEngine
{
    /// <summary>
    /// Only center and size can be read here; Unity's Bounds also has extents, min, max and setters
    /// for center and size.
    /// </summary>
    public struct Bounds
    {
        [SerializeField] private Vector3 m_Center;
        [SerializeField] private Vector3 m_Extent;

        public Bounds(Vector3 center, Vector3 size)
        {
            m_Center = center;
            m_Extent = size * 0.5f;
        }

        public Vector3 center { get => m_Center; }

        public Vector3 size
        {
            get => m_Extent * 2f;
        }
    }

    public struct Plane
    {
        [SerializeField] private Vector3 m_Normal;
        [SerializeField] private float m_Distance;

        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            m_Normal = Vector3.Normalize(inNormal);
            m_Distance = -Vector3.Dot(m_Normal, inPoint);
        }

        public void SetNormalAndPosition(Vector3 inNormal, Vector3 inPoint)
        {
            m_Normal = Vector3.Normalize(inNormal);
            m_Distance = -Vector3.Dot(m_Normal, inPoint);
        }

        public float GetDistanceToPoint(Vector3 point) => Vector3.Dot(m_Normal, point) + m_Distance;

        // enter is the distance along the ray to the plane; false when parallel or behind the origin
        // (enter is then 0 when parallel, negative when behind).
        public bool Raycast(Ray ray, out float enter)
        {
            float along = Vector3.Dot(ray.direction, m_Normal);
            float toPlane = -GetDistanceToPoint(ray.origin);
            if (Mathf.Approximately(along, 0f))
            {
                enter = 0f;
                return false;
            }
            enter = toPlane / along;
            return enter > 0f;
        }
    }

    public struct Ray
    {
        [SerializeField] private Vector3 m_Origin;
        [SerializeField] private Vector3 m_Direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            m_Origin = origin;
            m_Direction = direction.normalized;
        }

        public Vector3 origin { get => m_Origin; }

        public Vector3 direction
        {
            get => m_Direction;
        }

        public Vector3 GetPoint(float distance) => m_Origin + m_Direction * distance;
    }
}
