// Stand-in for UnityEngine.ImageConversion: EncodeToPNG writes a real PNG (IHDR, zlib-compressed IDAT, IEND,
// each chunk with its CRC-32) from a Texture2D's pixels.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    /// <summary>
    /// Rows from TopDownBytes each get a filter byte and are zlib-compressed into a single IDAT,
    /// and each chunk is its length, type, data and a CRC-32 over type and data.
    /// </summary>
    public static class ImageConversion
    {
        static readonly byte[] s_Signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
        static uint[] s_CrcTable;

        /// <summary>8-bit RGBA PNG.</summary>
        public static byte[] EncodeToPNG(this Texture2D tex)
        {
            if (tex == null) throw new ArgumentNullException("tex");
            const int channels = 4;
            int w = tex.width, h = tex.height;
            byte[] pixels = tex.TopDownBytes();

            // Each scanline starts with filter type 0 (none).
            var raw = new byte[(w * channels + 1) * h];
            for (int y = 0; y < h; y++)
            {
                int dst = y * (w * channels + 1);
                raw[dst] = 0;
                Buffer.BlockCopy(pixels, y * w * channels, raw, dst + 1, w * channels);
            }

            byte[] compressed;
            using (var ms = new MemoryStream())
            {
                using (var z = new ZLibStream(ms, CompressionLevel.Optimal, true))
                {
                    z.Write(raw, 0, raw.Length);
                }
                compressed = ms.ToArray();
            }

            using (var png = new MemoryStream())
            {
                png.Write(s_Signature, 0, s_Signature.Length);
                var ihdr = new byte[13];
                WriteUInt32(ihdr, 0, (uint)w);
                WriteUInt32(ihdr, 4, (uint)h);
                ihdr[8] = 8;                        // bit depth
                // Every texture is written as 8-bit RGBA whatever its format, whereas Unity writes
                // grayscale or RGB for formats with fewer channels and 16 bits for 16-bit formats.
                ihdr[9] = 6;                        // colour type: RGBA
                ihdr[10] = 0;                       // deflate
                ihdr[11] = 0;                       // adaptive filtering
                ihdr[12] = 0;                       // no interlace
                WriteChunk(png, "IHDR", ihdr);
                WriteChunk(png, "IDAT", compressed);
                WriteChunk(png, "IEND", new byte[0]);
                return png.ToArray();
            }
        }

        static void WriteUInt32(byte[] b, int offset, uint v)
        {
            b[offset] = (byte)(v >> 24);
            b[offset + 1] = (byte)(v >> 16);
            b[offset + 2] = (byte)(v >> 8);
            b[offset + 3] = (byte)v;
        }

        static void WriteChunk(Stream s, string type, byte[] data)
        {
            var head = new byte[8];
            WriteUInt32(head, 0, (uint)data.Length);
            for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
            s.Write(head, 0, 8);
            s.Write(data, 0, data.Length);

            uint crc = 0xFFFFFFFFu;
            crc = UpdateCrc(crc, head, 4, 4);
            crc = UpdateCrc(crc, data, 0, data.Length);
            var tail = new byte[4];
            WriteUInt32(tail, 0, crc ^ 0xFFFFFFFFu);
            s.Write(tail, 0, 4);
        }

        static uint UpdateCrc(uint crc, byte[] buf, int offset, int count)
        {
            if (s_CrcTable == null)
            {
                var table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    table[n] = c;
                }
                s_CrcTable = table;
            }
            for (int i = offset; i < offset + count; i++)
            {
                crc = s_CrcTable[(crc ^ buf[i]) & 0xFF] ^ (crc >> 8);
            }
            return crc;
        }
    }
}
