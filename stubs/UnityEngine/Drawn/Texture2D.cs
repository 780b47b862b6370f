// Stand-in for UnityEngine.Texture2D: a real RGBA pixel buffer (8 bits per channel, row 0 at the bottom) with
// GetPixels/SetPixels/Apply. EncodeToPNG is in ImageConversion.
using System;

namespace UnityEngine
{
    public class Texture2D : Texture
    {
        int m_Width;
        int m_Height;
        // RGBA bytes, row by row from the bottom row up.
        byte[] m_Pixels;

        /// <summary>A blank 4x4 texture (what a missing art asset loads as).</summary>
        public Texture2D() : this(4, 4, TextureFormat.RGBA32, false) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            if (width < 0 || height < 0) throw new ArgumentException("Texture2D size must not be negative");
            m_Width = width;
            m_Height = height;
            m_Pixels = new byte[width * height * 4];
        }

        public int width { get { return m_Width; } }
        public int height { get { return m_Height; } }

        static byte ToByte(float v)
        {
            return (byte)Mathf.Round(Mathf.Clamp01(v) * 255f);
        }

        /// <summary>All the pixels, row by row from the bottom row.</summary>
        public Color[] GetPixels()
        {
            var result = new Color[m_Width * m_Height];
            for (int i = 0; i < result.Length; i++)
            {
                int p = i * 4;
                result[i] = new Color(m_Pixels[p] / 255f, m_Pixels[p + 1] / 255f, m_Pixels[p + 2] / 255f, m_Pixels[p + 3] / 255f);
            }
            return result;
        }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            CheckBlock(x, y, blockWidth, blockHeight);
            if (colors == null) throw new ArgumentNullException("colors");
            if (colors.Length < blockWidth * blockHeight)
            {
                throw new ArgumentException("SetPixels: " + colors.Length + " colors for a " + blockWidth + "x" + blockHeight + " block");
            }
            for (int j = 0; j < blockHeight; j++)
            {
                for (int i = 0; i < blockWidth; i++)
                {
                    int p = ((y + j) * m_Width + x + i) * 4;
                    Color c = colors[j * blockWidth + i];
                    m_Pixels[p] = ToByte(c.r);
                    m_Pixels[p + 1] = ToByte(c.g);
                    m_Pixels[p + 2] = ToByte(c.b);
                    m_Pixels[p + 3] = ToByte(c.a);
                }
            }
        }

        void CheckBlock(int x, int y, int w, int h)
        {
            if (x < 0 || y < 0 || w < 0 || h < 0 || x + w > m_Width || y + h > m_Height)
            {
                throw new ArgumentException("Texture2D block (" + x + "," + y + "," + w + "," + h + ") lies outside the " + m_Width + "x" + m_Height + " texture '" + name + "'");
            }
        }

        /// <summary>Uploads the pixels in Unity. Here the pixels are already the texture.</summary>
        public void Apply() { }

        /// <summary>RGBA bytes from the top row down (the order an image file stores), for ImageConversion.</summary>
        internal byte[] TopDownBytes()
        {
            var result = new byte[m_Pixels.Length];
            int row = m_Width * 4;
            for (int y = 0; y < m_Height; y++) Buffer.BlockCopy(m_Pixels, y * row, result, (m_Height - 1 - y) * row, row);
            return result;
        }

        internal override Object CloneAsset()
        {
            Texture2D copy = (Texture2D)base.CloneAsset();
            copy.m_Pixels = (byte[])m_Pixels.Clone();
            return copy;
        }
    }
}
