// Part of the Unity engine stand-in: cameras with a real perspective or orthographic projection (no picture).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Computes projection matrices, world, viewport and screen conversions, and picking rays from
    /// the transform and pixel rect, much as Unity's Camera does, but never renders, so depth and
    /// cullingMask are only stored.
    /// </summary>
    public sealed class Camera : Behaviour
    {
        float m_FieldOfView = 60f;
        bool m_Orthographic;
        float m_OrthographicSize = 5f;
        Rect m_Rect = new Rect(0f, 0f, 1f, 1f);
        bool m_CustomProjection;
        Matrix4x4 m_Projection;
        int m_CullingMask = -1;
        RenderTexture m_TargetTexture;
        internal float nearClipPlane = 0.3f;
        internal float farClipPlane = 1000f;
        internal float depth;
        internal Color backgroundColor = new Color(0.192f, 0.302f, 0.475f, 0f);

        public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
        public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
        public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }
        public RenderTexture targetTexture { get { return m_TargetTexture; } set { m_TargetTexture = value; } }

        public Rect rect
        {
            get { return m_Rect; }
            set
            {
                float x0 = Mathf.Clamp01(value.x), y0 = Mathf.Clamp01(value.y);
                float x1 = Mathf.Clamp01(value.x + value.width), y1 = Mathf.Clamp01(value.y + value.height);
                m_Rect = new Rect(x0, y0, x1 - x0, y1 - y0);
            }
        }

        // The camera's part of the screen (or of its target texture) in pixels.
        internal Rect pixelRect
        {
            get
            {
                float w = m_TargetTexture != null ? m_TargetTexture.width : Screen.width;
                float h = m_TargetTexture != null ? m_TargetTexture.height : Screen.height;
                return new Rect(m_Rect.x * w, m_Rect.y * h, m_Rect.width * w, m_Rect.height * h);
            }
        }

        /// <summary>
        /// Read-only here and always derived from pixelRect, whereas Unity's Camera also lets
        /// scripts set aspect.
        /// </summary>
        public float aspect
        {
            get
            {
                Rect p = pixelRect;
                return p.height == 0f ? 1f : p.width / p.height;
            }
        }

        // Built from fieldOfView/orthographicSize and aspect until a matrix is set, as Unity does.
        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (m_CustomProjection)
                    return m_Projection;
                if (m_Orthographic)
                    return Matrix4x4.Ortho(-m_OrthographicSize * aspect, m_OrthographicSize * aspect, -m_OrthographicSize, m_OrthographicSize, nearClipPlane, farClipPlane);
                return Matrix4x4.Perspective(m_FieldOfView, aspect, nearClipPlane, farClipPlane);
            }
            // Unity's ResetProjectionMatrix, which goes back to the computed matrix, is not in
            // this stub, so a set matrix stays for the camera's life.
            set
            {
                m_Projection = value;
                m_CustomProjection = true;
            }
        }

        // Camera space looks down -z, as in OpenGL; the camera's transform looks down +z.
        internal Matrix4x4 cameraToWorldMatrix
        {
            get
            {
                Matrix4x4 m = Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one);
                m.m02 = -m.m02; m.m12 = -m.m12; m.m22 = -m.m22;
                return m;
            }
        }

        internal Matrix4x4 worldToCameraMatrix { get { return cameraToWorldMatrix.inverse; } }

        // The first enabled camera tagged MainCamera, else null.
        public static Camera main
        {
            get
            {
                foreach (Camera c in allCameras)
                {
                    if (c.gameObject.tag == "MainCamera")
                        return c;
                }
                return null;
            }
        }

        // The enabled cameras of active objects.
        internal static List<Camera> allCameras
        {
            get
            {
                List<Camera> list = new List<Camera>();
                foreach (GameObject go in GameObject.all.ToArray())
                {
                    if (go == null || !go.activeInHierarchy)
                        continue;
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled)
                        list.Add(c);
                }
                return list;
            }
        }

        // Nothing is drawn; a target texture is cleared to the background colour.
        public void Render()
        {
            if (m_TargetTexture != null)
                m_TargetTexture.Clear(backgroundColor);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 v = worldToCameraMatrix.MultiplyPoint3x4(position);
            Vector4 c = projectionMatrix.Transform(new Vector4(v.x, v.y, v.z, 1f));
            return new Vector3((c.x / c.w + 1f) * 0.5f, (c.y / c.w + 1f) * 0.5f, -v.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            Rect p = pixelRect;
            return new Vector3(p.x + v.x * p.width, p.y + v.y * p.height, v.z);
        }

        // position.z is the distance in front of the camera.
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 n, f;
            ViewRay(position, out n, out f);
            float t = (-position.z - n.z) / (f.z - n.z);
            return cameraToWorldMatrix.MultiplyPoint3x4(n + (f - n) * t);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewport(position)); }

        // From the near plane through the screen point.
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 n, f;
            ViewRay(ScreenToViewport(position), out n, out f);
            Matrix4x4 m = cameraToWorldMatrix;
            Vector3 wn = m.MultiplyPoint3x4(n);
            return new Ray(wn, m.MultiplyPoint3x4(f) - wn);
        }

        Vector3 ScreenToViewport(Vector3 position)
        {
            Rect p = pixelRect;
            return new Vector3((position.x - p.x) / p.width, (position.y - p.y) / p.height, position.z);
        }

        // The points in camera space where a viewport point meets the near and far planes.
        void ViewRay(Vector3 viewport, out Vector3 near, out Vector3 far)
        {
            Matrix4x4 inv = projectionMatrix.inverse;
            float x = viewport.x * 2f - 1f, y = viewport.y * 2f - 1f;
            near = inv.MultiplyPoint(new Vector3(x, y, -1f));
            far = inv.MultiplyPoint(new Vector3(x, y, 1f));
        }
    }
}
