// Part of the Unity engine stand-in: an axis-aligned box in world space.
namespace UnityEngine
{
    public struct Bounds
    {
        Vector3 m_Center;
        Vector3 m_Extents;

        internal Bounds(Vector3 center, Vector3 size) { m_Center = center; m_Extents = size * 0.5f; }

        public Vector3 center { get { return m_Center; } }

        // The world box around a local box [center - size/2, center + size/2] placed by a matrix.
        internal static Bounds Around(Matrix4x4 localToWorld, Vector3 center, Vector3 size)
        {
            Vector3 lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), hi = lo * -1f;
            for (int i = 0; i < 8; i++)
            {
                Vector3 c = new Vector3(center.x + size.x * ((i & 1) == 0 ? -0.5f : 0.5f), center.y + size.y * ((i & 2) == 0 ? -0.5f : 0.5f), center.z + size.z * ((i & 4) == 0 ? -0.5f : 0.5f));
                Vector3 p = localToWorld.MultiplyPoint3x4(c);
                lo = new Vector3(System.Math.Min(lo.x, p.x), System.Math.Min(lo.y, p.y), System.Math.Min(lo.z, p.z));
                hi = new Vector3(System.Math.Max(hi.x, p.x), System.Math.Max(hi.y, p.y), System.Math.Max(hi.z, p.z));
            }
            return new Bounds((lo + hi) * 0.5f, hi - lo);
        }
    }
}
