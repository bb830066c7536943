// Part of the Unity engine stand-in: rays and ray casts against the box colliders of the scene.
using System;

namespace UnityEngine
{
    public struct Ray
    {
        internal Vector3 origin;
        internal Vector3 direction;

        /// <summary>
        /// In this stub the constructor, origin and direction are internal, whereas in Unity all
        /// three are public.
        /// </summary>
        internal Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }

        internal Vector3 GetPoint(float distance) { return origin + direction * distance; }
    }

    public struct RaycastHit
    {
        internal Collider m_Collider;
        internal Vector3 m_Point;
        internal Vector2 m_TextureCoord;
        internal float m_Distance;

        public Collider collider { get { return m_Collider; } }
        public Vector3 point { get { return m_Point; } }
        public Vector2 textureCoord { get { return m_TextureCoord; } }
        public Transform transform { get { return m_Collider != null ? m_Collider.transform : null; } }
    }

    public struct LayerMask
    {
        int m_Mask;

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }
    }

    public class Physics
    {
        // Every layer but "Ignore Raycast" (2).
        internal const int DefaultRaycastLayers = ~(1 << 2);

        // The nearest enabled collider of an active object on a layer in layerMask, within maxDistance.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (go == null || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0)
                    continue;
                // Only the first Collider that GetComponent finds on each object is tested, unlike
                // Unity, which casts against every collider an object carries.
                Collider c = go.GetComponent<Collider>();
                if (c == null || !c.enabled)
                    continue;
                RaycastHit h;
                if (c.Raycast(ray, out h, maxDistance) && (!found || h.m_Distance < hitInfo.m_Distance))
                {
                    hitInfo = h;
                    found = true;
                }
            }
            return found;
        }
    }
}
