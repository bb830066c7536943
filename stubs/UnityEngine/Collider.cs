// Part of the Unity engine stand-in: colliders, boxes that ray casts and mouse clicks hit.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

        public Bounds bounds { get { return WorldBounds(); } }

        internal virtual Bounds WorldBounds() { return new Bounds(transform.position, Vector3.zero); }

        internal virtual bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            return false;
        }
    }

    public class BoxCollider : Collider
    {
        internal Vector3 center = Vector3.zero;
        internal Vector3 size = Vector3.one;

        internal override Bounds WorldBounds() { return Bounds.Around(Matrix4x4.LocalToWorld(transform), center, size); }

        // Slab test in the box's local space. textureCoord is the hit point on the hit face, 0..1 across it:
        // faces across y (a floor or a plane) give (x, z), faces across z give (x, y), faces across x give (z, y).
        internal override bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            Matrix4x4 toWorld = Matrix4x4.LocalToWorld(transform), toLocal = toWorld.inverse;
            Vector3 o = toLocal.MultiplyPoint3x4(ray.origin), d = toLocal.MultiplyVector(ray.direction);
            Vector3 lo = center - size * 0.5f, hi = center + size * 0.5f;
            double tEnter = double.NegativeInfinity, tExit = double.PositiveInfinity;
            int axis = -1;
            for (int i = 0; i < 3; i++)
            {
                double oi = Comp(o, i), di = Comp(d, i), l = Comp(lo, i), h = Comp(hi, i);
                if (Math.Abs(di) < 1e-12)
                {
                    if (oi < l || oi > h) return false;
                    continue;
                }
                double t0 = (l - oi) / di, t1 = (h - oi) / di;
                if (t0 > t1) (t0, t1) = (t1, t0);
                if (t0 > tEnter) { tEnter = t0; axis = i; }
                if (t1 < tExit) tExit = t1;
            }
            if (tEnter > tExit || tExit < 0)
                return false;
            double t = tEnter;
            if (t < 0)
            {
                // The ray starts inside the box: it leaves through a face.
                t = tExit;
                axis = -1;
                for (int i = 0; i < 3 && axis < 0; i++)
                {
                    double di = Comp(d, i);
                    if (Math.Abs(di) >= 1e-12 && Math.Abs(((di > 0 ? Comp(hi, i) : Comp(lo, i)) - Comp(o, i)) / di - t) < 1e-9) axis = i;
                }
            }
            if (t > maxDistance)
                return false;
            Vector3 local = o + d * (float)t;
            int ua = axis == 0 ? 2 : 0, va = axis == 1 ? 2 : 1;
            hit.m_Collider = this;
            hit.m_Point = ray.GetPoint((float)t);
            hit.m_Distance = (float)t;
            hit.m_TextureCoord = new Vector2(Frac(local, lo, hi, ua), Frac(local, lo, hi, va));
            return true;
        }

        static float Comp(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }

        static float Frac(Vector3 p, Vector3 lo, Vector3 hi, int i)
        {
            float s = Comp(hi, i) - Comp(lo, i);
            return s == 0f ? 0f : Mathf.Clamp01((Comp(p, i) - Comp(lo, i)) / s);
        }
    }
}
