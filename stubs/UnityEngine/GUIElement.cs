// Part of the Unity engine stand-in: the legacy GUI elements (GUITexture, GUIText), placed in viewport units.
namespace UnityEngine
{
    public enum FontStyle
    {
        Normal = 0
    }

    public class GUIElement : Behaviour
    {
        public bool HitTest(Vector3 screenPosition) { return HitTest(screenPosition, null); }

        internal bool HitTest(Vector3 screenPosition, Camera camera) { return GetScreenRect(camera).Contains(screenPosition); }

        public Rect GetScreenRect() { return GetScreenRect(null); }

        // In the camera's pixel rect, or the whole screen without a camera.
        public Rect GetScreenRect(Camera camera)
        {
            Rect area = camera != null ? camera.pixelRect : new Rect(0f, 0f, Screen.width, Screen.height);
            Vector3 p = transform.position;
            return ScreenRect(new Vector2(area.x + p.x * area.width, area.y + p.y * area.height), area);
        }

        internal virtual Rect ScreenRect(Vector2 anchor, Rect area) { return new Rect(anchor.x, anchor.y, 0f, 0f); }
    }

    public sealed class GUITexture : GUIElement
    {
        Texture m_Texture;
        Rect m_PixelInset;

        public Texture texture { get { return m_Texture; } set { m_Texture = value; } }
        public Rect pixelInset { get { return m_PixelInset; } set { m_PixelInset = value; } }

        // Centred on the position, localScale in viewport units, then pixelInset added in pixels.
        internal override Rect ScreenRect(Vector2 anchor, Rect area)
        {
            Vector3 s = transform.localScale;
            float w = s.x * area.width, h = s.y * area.height;
            return new Rect(anchor.x - w * 0.5f + m_PixelInset.x, anchor.y - h * 0.5f + m_PixelInset.y, w + m_PixelInset.width, h + m_PixelInset.height);
        }
    }

    public sealed class GUIText : GUIElement
    {
        string m_Text = "";
        int m_FontSize;
        FontStyle m_FontStyle;
        Vector2 m_PixelOffset;

        public string text { get { return m_Text; } set { m_Text = value; } }
        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
        public FontStyle fontStyle { get { return m_FontStyle; } set { m_FontStyle = value; } }
        public Vector2 pixelOffset { get { return m_PixelOffset; } set { m_PixelOffset = value; } }

        // Anchored at its upper left corner; without font metrics a glyph is taken as half the
        // font size wide and a line as the font size high (16 when fontSize is 0, the default font).
        internal override Rect ScreenRect(Vector2 anchor, Rect area)
        {
            float size = m_FontSize > 0 ? m_FontSize : 16f;
            string[] lines = (m_Text ?? "").Split('\n');
            int longest = 0;
            foreach (string l in lines)
                longest = System.Math.Max(longest, l.Length);
            float w = longest * size * 0.5f, h = lines.Length * size;
            return new Rect(anchor.x + m_PixelOffset.x, anchor.y + m_PixelOffset.y - h, w, h);
        }
    }

    public sealed class GUILayer : Behaviour
    {
    }

    public class GUI
    {
        // OnGUI is never called in the stand-in, so no immediate-mode button is ever clicked.
        public static bool Button(Rect position, string text) { return false; }
    }
}
