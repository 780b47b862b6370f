// Stand-in for UnityEngine.Bounds: an axis-aligned box, as collider world bounds use it (Encapsulate, Intersects).
namespace UnityEngine
{
    public struct Bounds
    {
        private Vector3 m_Min;
        private Vector3 m_Max;

        public Bounds(Vector3 center, Vector3 size)
        {
            m_Min = center - size * 0.5f;
            m_Max = center + size * 0.5f;
        }

        public void Encapsulate(Vector3 point)
        {
            m_Min = Vector3.Min(m_Min, point);
            m_Max = Vector3.Max(m_Max, point);
        }

        // Touching boxes count as intersecting.
        public bool Intersects(Bounds bounds)
        {
            return m_Min.x <= bounds.m_Max.x && m_Max.x >= bounds.m_Min.x
                && m_Min.y <= bounds.m_Max.y && m_Max.y >= bounds.m_Min.y
                && m_Min.z <= bounds.m_Max.z && m_Max.z >= bounds.m_Min.z;
        }
    }
}
