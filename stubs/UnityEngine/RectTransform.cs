// Part of the Unity engine stand-in: RectTransform, a UI rectangle placed by anchors within its parent's rectangle.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1
        }

        Vector2 min = new Vector2(0.5f, 0.5f);
        Vector2 max = new Vector2(0.5f, 0.5f);
        Vector2 anchored = new Vector2(0f, 0f);
        Vector2 size = new Vector2(100f, 100f);
        Vector2 pivot = new Vector2(0.5f, 0.5f);

        RectTransform()
        {
        }

        public Vector2 anchorMin
        {
            get { return min; }
            set { min = value; }
        }

        public Vector2 anchorMax
        {
            get { return max; }
            set { max = value; }
        }

        public Vector2 anchoredPosition
        {
            get { return anchored; }
            set { anchored = value; }
        }

        public Vector2 sizeDelta
        {
            get { return size; }
            set { size = value; }
        }

        // Lower left corner relative to the anchors, kept by moving and resizing.
        public Vector2 offsetMin
        {
            get { return new Vector2(anchored.x - size.x * pivot.x, anchored.y - size.y * pivot.y); }
            set
            {
                Vector2 o = offsetMin;
                float dx = value.x - o.x;
                float dy = value.y - o.y;
                size = new Vector2(size.x - dx, size.y - dy);
                anchored = new Vector2(anchored.x + dx * (1f - pivot.x), anchored.y + dy * (1f - pivot.y));
            }
        }

        public Vector2 offsetMax
        {
            get { return new Vector2(anchored.x + size.x * (1f - pivot.x), anchored.y + size.y * (1f - pivot.y)); }
            set
            {
                Vector2 o = offsetMax;
                float dx = value.x - o.x;
                float dy = value.y - o.y;
                size = new Vector2(size.x + dx, size.y + dy);
                anchored = new Vector2(anchored.x + dx * pivot.x, anchored.y + dy * pivot.y);
            }
        }

        // A root rectangle is a canvas covering the screen.
        public Rect rect
        {
            get
            {
                float w = Screen.width;
                float h = Screen.height;
                if (parentTransform is RectTransform)
                {
                    Vector2 p = ParentSize();
                    w = p.x * (max.x - min.x) + size.x;
                    h = p.y * (max.y - min.y) + size.y;
                }
                return new Rect(-pivot.x * w, -pivot.y * h, w, h);
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            Vector2 p = ParentSize();
            if (axis == Axis.Horizontal)
            {
                this.size = new Vector2(size - p.x * (max.x - min.x), this.size.y);
            }
            else
            {
                this.size = new Vector2(this.size.x, size - p.y * (max.y - min.y));
            }
        }

        Vector2 ParentSize()
        {
            RectTransform p = parentTransform as RectTransform;
            // Without a RectTransform parent the screen size is taken here, whereas Unity counts a
            // missing parent rect as size zero, so SetSizeWithCurrentAnchors gives other sizeDelta
            // values for stretched anchors on a root.
            if (p == null)
            {
                return new Vector2(Screen.width, Screen.height);
            }
            Rect r = p.rect;
            return new Vector2(r.width, r.height);
        }
    }
}
