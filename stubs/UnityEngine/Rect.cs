// Part of the Unity engine stand-in: a rectangle (screen and viewport areas).
namespace UnityEngine
{
    public struct Rect
    {
        float m_X, m_Y, m_Width, m_Height;

        public Rect(float x, float y, float width, float height) { m_X = x; m_Y = y; m_Width = width; m_Height = height; }

        public float x { get { return m_X; } set { m_X = value; } }
        public float y { get { return m_Y; } set { m_Y = value; } }
        public float width { get { return m_Width; } set { m_Width = value; } }
        public float height { get { return m_Height; } set { m_Height = value; } }

        internal float xMax { get { return m_X + m_Width; } }
        internal float yMax { get { return m_Y + m_Height; } }

        internal bool Contains(Vector3 point)
        {
            // Sorting the edges lets negative sizes work, as Unity's Contains(point, true) does;
            // Unity's one-argument Contains returns false for such a rect.
            float x0 = System.Math.Min(m_X, xMax), x1 = System.Math.Max(m_X, xMax);
            float y0 = System.Math.Min(m_Y, yMax), y1 = System.Math.Max(m_Y, yMax);
            return point.x >= x0 && point.x < x1 && point.y >= y0 && point.y < y1;
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", m_X, m_Y, m_Width, m_Height);
        }
    }
}
