// Stand-in for UnityEngine.Texture2D: a real pixel buffer (8 bits per channel, row 0 at the bottom) with
// GetPixel/SetPixel/GetPixels/SetPixels/Apply. EncodeToPNG is in ImageConversion.
using System;

namespace UnityEngine
{
    public class Texture2D : Texture
    {
        int m_Width;
        int m_Height;
        TextureFormat m_Format;
        bool m_Readable = true;
        // RGBA bytes, row by row from the bottom row up.
        byte[] m_Pixels;

        /// <summary>A blank 4x4 texture (what a missing art asset loads as).</summary>
        public Texture2D() : this(4, 4, TextureFormat.RGBA32, false) { }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            if (width < 0 || height < 0) throw new ArgumentException("Texture2D size must not be negative");
            m_Width = width;
            m_Height = height;
            m_Format = textureFormat;
            m_Pixels = new byte[width * height * 4];
            if (!HasAlpha(textureFormat))
            {
                for (int i = 3; i < m_Pixels.Length; i += 4) m_Pixels[i] = 255;
            }
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
            : this(width, height, textureFormat, mipChain) { }

        public override int width { get { return m_Width; } set { throw new InvalidOperationException("Texture2D size is fixed; use a new Texture2D"); } }
        public override int height { get { return m_Height; } set { throw new InvalidOperationException("Texture2D size is fixed; use a new Texture2D"); } }

        public TextureFormat format { get { return m_Format; } }

        public bool isReadable { get { return m_Readable; } }

        /// <summary>True when the format keeps an alpha channel (PNGs then carry alpha).</summary>
        internal bool hasAlpha { get { return HasAlpha(m_Format); } }

        static bool HasAlpha(TextureFormat f)
        {
            switch (f)
            {
                case TextureFormat.RGB24:
                case TextureFormat.RGB565:
                case TextureFormat.DXT1:
                case TextureFormat.R8:
                case TextureFormat.R16:
                case TextureFormat.RHalf:
                case TextureFormat.RGHalf:
                case TextureFormat.RFloat:
                case TextureFormat.RGFloat:
                    return false;
                default:
                    return true;
            }
        }

        void CheckReadable()
        {
            if (!m_Readable) throw new InvalidOperationException("Texture '" + name + "' is not readable");
        }

        static byte ToByte(float v)
        {
            return (byte)Mathf.Round(Mathf.Clamp01(v) * 255f);
        }

        int Wrap(int v, int size)
        {
            if (size <= 0) return 0;
            switch (wrapMode)
            {
                case TextureWrapMode.Clamp:
                    return v < 0 ? 0 : (v >= size ? size - 1 : v);
                case TextureWrapMode.Mirror:
                {
                    int period = size * 2;
                    int m = ((v % period) + period) % period;
                    return m < size ? m : period - 1 - m;
                }
                case TextureWrapMode.MirrorOnce:
                {
                    int a = v < 0 ? -v - 1 : v;
                    return a >= size ? size - 1 : a;
                }
                default:
                    return ((v % size) + size) % size;
            }
        }

        Color Read(int x, int y)
        {
            int i = (y * m_Width + x) * 4;
            return new Color(m_Pixels[i] / 255f, m_Pixels[i + 1] / 255f, m_Pixels[i + 2] / 255f, m_Pixels[i + 3] / 255f);
        }

        void Write(int x, int y, Color c)
        {
            int i = (y * m_Width + x) * 4;
            switch (m_Format)
            {
                case TextureFormat.Alpha8:
                    m_Pixels[i] = m_Pixels[i + 1] = m_Pixels[i + 2] = 255;
                    m_Pixels[i + 3] = ToByte(c.a);
                    return;
                case TextureFormat.R8:
                case TextureFormat.R16:
                case TextureFormat.RHalf:
                case TextureFormat.RFloat:
                    m_Pixels[i] = ToByte(c.r);
                    m_Pixels[i + 1] = m_Pixels[i + 2] = 0;
                    m_Pixels[i + 3] = 255;
                    return;
            }
            m_Pixels[i] = ToByte(c.r);
            m_Pixels[i + 1] = ToByte(c.g);
            m_Pixels[i + 2] = ToByte(c.b);
            m_Pixels[i + 3] = hasAlpha ? ToByte(c.a) : (byte)255;
        }

        public Color GetPixel(int x, int y)
        {
            CheckReadable();
            if (m_Width == 0 || m_Height == 0) return new Color(0f, 0f, 0f, 0f);
            return Read(Wrap(x, m_Width), Wrap(y, m_Height));
        }

        /// <summary>Writes one pixel; coordinates outside the texture are ignored.</summary>
        public void SetPixel(int x, int y, Color color)
        {
            CheckReadable();
            if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
            Write(x, y, color);
        }

        public Color[] GetPixels() { return GetPixels(0, 0, m_Width, m_Height); }

        /// <summary>A block of pixels, row by row from the block's bottom row.</summary>
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            CheckReadable();
            CheckBlock(x, y, blockWidth, blockHeight);
            var result = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
            {
                for (int i = 0; i < blockWidth; i++)
                {
                    result[j * blockWidth + i] = Read(x + i, y + j);
                }
            }
            return result;
        }

        public void SetPixels(Color[] colors) { SetPixels(0, 0, m_Width, m_Height, colors); }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            CheckReadable();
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
                    Write(x + i, y + j, colors[j * blockWidth + i]);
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

        /// <summary>
        /// Uploads the pixels in Unity. Here the pixels are already the texture; makeNoLongerReadable drops
        /// CPU access, as in Unity.
        /// </summary>
        public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false)
        {
            if (makeNoLongerReadable) m_Readable = false;
        }

        /// <summary>RGBA bytes from the top row down (the order an image file stores), for ImageConversion.</summary>
        internal byte[] TopDownBytes(bool withAlpha)
        {
            CheckReadable();
            int channels = withAlpha ? 4 : 3;
            var result = new byte[m_Width * m_Height * channels];
            int o = 0;
            for (int y = m_Height - 1; y >= 0; y--)
            {
                for (int x = 0; x < m_Width; x++)
                {
                    int i = (y * m_Width + x) * 4;
                    result[o++] = m_Pixels[i];
                    result[o++] = m_Pixels[i + 1];
                    result[o++] = m_Pixels[i + 2];
                    if (withAlpha) result[o++] = m_Pixels[i + 3];
                }
            }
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
