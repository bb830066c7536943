// Part of the Unity engine stand-in: textures with real pixels (PNG/JPG via StbImageSharp, PNG out via StbImageWriteSharp).
using System;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3
    }

    public class Texture : Object
    {
        public virtual int width { get { return 0; } }
        public virtual int height { get { return 0; } }
    }

    public sealed class Texture2D : Texture
    {
        // Unity's RGBA32, the format of decoded images.
        const TextureFormat RGBA32 = (TextureFormat)4;
        int m_Width, m_Height;
        TextureFormat m_Format;
        // Rows from the bottom up, as Unity counts y.
        internal Color[] pixels;

        /// <summary>
        /// mipChain is ignored and no mip levels are made; Unity builds them when it is true.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            m_Width = width;
            m_Height = height;
            m_Format = textureFormat;
            pixels = new Color[width * height];
        }

        public override int width { get { return m_Width; } }
        public override int height { get { return m_Height; } }

        // Coordinates outside the texture are clamped to its edge.
        public Color GetPixel(int x, int y)
        {
            if (pixels.Length == 0)
                return new Color(0f, 0f, 0f, 0f);
            x = Math.Clamp(x, 0, m_Width - 1);
            y = Math.Clamp(y, 0, m_Height - 1);
            return pixels[y * m_Width + x];
        }

        internal void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < m_Width && y < m_Height)
                pixels[y * m_Width + x] = color;
        }

        // Copies from RenderTexture.active (the screen reads black), source in pixels from the bottom left.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            RenderTexture rt = RenderTexture.active;
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                {
                    int sx = (int)source.x + x, sy = (int)source.y + y;
                    Color c = Color.black;
                    if (rt != null && sx >= 0 && sy >= 0 && sx < rt.width && sy < rt.height)
                        c = rt.pixels[sy * rt.width + sx];
                    SetPixel(destX + x, destY + y, c);
                }
        }

        public byte[] EncodeToPNG()
        {
            int n = m_Format == TextureFormat.RGB24 ? 3 : 4;
            byte[] data = new byte[m_Width * m_Height * n];
            for (int y = 0; y < m_Height; y++)
                for (int x = 0; x < m_Width; x++)
                {
                    Color c = pixels[(m_Height - 1 - y) * m_Width + x];
                    int i = (y * m_Width + x) * n;
                    data[i] = ToByte(c.r);
                    data[i + 1] = ToByte(c.g);
                    data[i + 2] = ToByte(c.b);
                    if (n == 4)
                        data[i + 3] = ToByte(c.a);
                }
            using (MemoryStream ms = new MemoryStream())
            {
                new ImageWriter().WritePng(data, m_Width, m_Height, n == 3 ? StbImageWriteSharp.ColorComponents.RedGreenBlue : StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms);
                return ms.ToArray();
            }
        }

        static byte ToByte(float f) { return (byte)Math.Round(Mathf.Clamp01(f) * 255f); }

        internal static Texture2D Load(string file)
        {
            Texture2D t = Decode(File.ReadAllBytes(file));
            t.name = Path.GetFileNameWithoutExtension(file);
            return t;
        }

        // A PNG or JPG image; null when the bytes are not one.
        internal static Texture2D Decode(byte[] data)
        {
            ImageResult img;
            try
            {
                img = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            }
            catch (Exception)
            {
                return null;
            }
            Texture2D t = new Texture2D(img.Width, img.Height, RGBA32, false);
            for (int y = 0; y < img.Height; y++)
                for (int x = 0; x < img.Width; x++)
                {
                    int i = ((img.Height - 1 - y) * img.Width + x) * 4;
                    t.pixels[y * img.Width + x] = new Color(img.Data[i] / 255f, img.Data[i + 1] / 255f, img.Data[i + 2] / 255f, img.Data[i + 3] / 255f);
                }
            return t;
        }
    }

    public class RenderTexture : Texture
    {
        int m_Width, m_Height;
        internal Color[] pixels;

        /// <summary>
        /// depth is ignored and no depth buffer is made; Unity allocates one when depth is nonzero.
        /// </summary>
        public RenderTexture(int width, int height, int depth)
        {
            m_Width = width;
            m_Height = height;
            pixels = new Color[width * height];
        }

        public override int width { get { return m_Width; } }
        public override int height { get { return m_Height; } }

        /// <summary>
        /// Scripts can only set this here; in Unity they can also read it.
        /// </summary>
        public static RenderTexture active { internal get; set; }

        internal void Clear(Color c)
        {
            for (int i = 0; i < pixels.Length; i++)
                pixels[i] = c;
        }
    }

    public sealed class Sprite : Object
    {
        internal Texture2D texture;
        internal Rect rect;
        internal Vector2 pivot;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite s = new Sprite();
            s.texture = texture;
            s.rect = rect;
            s.pivot = pivot;
            return s;
        }
    }
}
