// Part of the Unity engine stand-in: the uGUI components the scripts touch (values only, nothing is drawn).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        Color m_Color = Color.white;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        /// <summary>
        /// Null here for Text and any other graphic but Image; Unity's Graphic gives a white
        /// texture by default.
        /// </summary>
        public virtual Texture mainTexture { get { return null; } }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        static Texture2D s_WhiteTexture;
        Sprite m_Sprite;
        float m_FillAmount = 1f;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }

        // The sprite's texture, or a small white texture without a sprite, as Unity's.
        public override Texture mainTexture
        {
            get
            {
                if (m_Sprite != null && m_Sprite.texture != null)
                    return m_Sprite.texture;
                if (s_WhiteTexture == null)
                {
                    s_WhiteTexture = new Texture2D(4, 4, TextureFormat.RGB24, false);
                    for (int i = 0; i < s_WhiteTexture.pixels.Length; i++)
                        s_WhiteTexture.pixels[i] = Color.white;
                }
                return s_WhiteTexture;
            }
        }
    }

    public class Text : MaskableGraphic
    {
        string m_Text = "";

        /// <summary>
        /// Null is stored as given; Unity's Text turns null into an empty string.
        /// </summary>
        public virtual string text { get { return m_Text; } set { m_Text = value; } }
    }

    public class Selectable : UIBehaviour
    {
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEngine.Events.UnityEvent
        {
        }

        ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

        internal override void OnCloned(System.Collections.Generic.Dictionary<Object, Object> map)
        {
            base.OnCloned(map);
            m_OnClick = m_OnClick.Copy<ButtonClickedEvent>(map);
        }
    }

    public class InputField : Selectable
    {
        string m_Text = "";

        public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
    }

    public class ScrollRect : UIBehaviour
    {
        float m_Horizontal, m_Vertical;

        public float horizontalNormalizedPosition { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public float verticalNormalizedPosition { get { return m_Vertical; } set { m_Vertical = value; } }
    }
}
