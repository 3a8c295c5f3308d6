// Stand-in for Unity's asset types: ScriptableObject, TextAsset, Texture/Texture2D (blank pictures whose
// EncodeToPNG writes a real PNG), TextureFormat, Sprite and AnimationClip.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            var instance = (ScriptableObject)Activator.CreateInstance(type, true);
            Engine.Send(instance, "Awake");
            Engine.Send(instance, "OnEnable");
            return instance;
        }
    }

    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;

        public TextAsset() : this("")
        {
        }

        public TextAsset(string text)
        {
            m_Bytes = Encoding.UTF8.GetBytes(text ?? "");
        }

        internal TextAsset(byte[] bytes)
        {
            m_Bytes = bytes;
        }

        public byte[] bytes => (byte[])m_Bytes.Clone();
        public string text => new StreamReader(new MemoryStream(m_Bytes), Encoding.UTF8, true).ReadToEnd();
        public override string ToString() => text;
    }

    public enum TextureFormat
    {
        Alpha8 = 1,
        ARGB4444 = 2,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5
    }

    public class Texture : Object
    {
        internal int m_Width;
        internal int m_Height;

        public virtual int width => m_Width;
        public virtual int height => m_Height;
    }

    public class Texture2D : Texture
    {
        private readonly int m_Channels;
        private readonly byte[] m_Pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        /// <summary>
        /// mipChain is ignored here and no mip levels are kept, whereas Unity allocates a mip chain
        /// when it is true.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            m_Width = width;
            m_Height = height;
            format = textureFormat;
            m_Channels = textureFormat == TextureFormat.Alpha8 ? 1 : textureFormat == TextureFormat.RGB24 ? 3 : 4;
            m_Pixels = new byte[width * height * m_Channels];
        }

        public TextureFormat format { get; }

        // Copies from the screen; nothing is rendered, so the area becomes opaque black.
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
        {
            for (int y = Math.Max(destY, 0); y < Math.Min(destY + (int)source.height, m_Height); y++)
            {
                for (int x = Math.Max(destX, 0); x < Math.Min(destX + (int)source.width, m_Width); x++)
                {
                    int i = (y * m_Width + x) * m_Channels;
                    Array.Clear(m_Pixels, i, m_Channels);
                    if (m_Channels != 3) m_Pixels[i + m_Channels - 1] = 255;
                }
            }
        }

        /// <summary>
        /// Empty here because pixels live only in the managed array, so EncodeToPNG sees changes
        /// without Apply; Unity uploads them to the GPU, and makeNoLongerReadable, which Unity uses
        /// to drop the CPU copy, changes nothing here.
        /// </summary>
        public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false)
        {
        }

        // 8-bit PNG (grey, RGB or RGBA by format); rows go top first, texture rows start at the bottom.
        public byte[] EncodeToPNG()
        {
            int stride = m_Width * m_Channels;
            var raw = new byte[(stride + 1) * m_Height];
            for (int row = 0; row < m_Height; row++)
            {
                Buffer.BlockCopy(m_Pixels, (m_Height - 1 - row) * stride, raw, row * (stride + 1) + 1, stride);
            }
            var idat = new MemoryStream();
            using (var z = new ZLibStream(idat, CompressionLevel.Fastest, true))
            {
                z.Write(raw, 0, raw.Length);
            }
            var header = new byte[13];
            WriteInt(header, 0, m_Width);
            WriteInt(header, 4, m_Height);
            header[8] = 8;
            header[9] = (byte)(m_Channels == 1 ? 0 : m_Channels == 3 ? 2 : 6);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            WriteChunk(png, "IHDR", header);
            WriteChunk(png, "IDAT", idat.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static void WriteInt(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static void WriteChunk(Stream stream, string type, byte[] data)
        {
            var chunk = new byte[data.Length + 12];
            WriteInt(chunk, 0, data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, chunk, 4);
            Buffer.BlockCopy(data, 0, chunk, 8, data.Length);
            WriteInt(chunk, data.Length + 8, (int)Crc32(chunk, 4, data.Length + 4));
            stream.Write(chunk, 0, chunk.Length);
        }

        private static uint[] s_CrcTable;

        private static uint Crc32(byte[] data, int offset, int count)
        {
            if (s_CrcTable == null)
            {
                var table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                    {
                        c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    }
                    table[n] = c;
                }
                s_CrcTable = table;
            }
            uint crc = 0xFFFFFFFFu;
            for (int i = offset; i < offset + count; i++)
            {
                crc = s_CrcTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            }
            return crc ^ 0xFFFFFFFFu;
        }
    }

    /// <summary>
    /// Has no members in this stub, unlike Unity's Sprite, which carries its texture, rect and
    /// pivot.
    /// </summary>
    public class Sprite : Object
    {
    }

    /// <summary>
    /// Has no members in this stub, unlike Unity's AnimationClip, which carries its length, frame
    /// rate and curves.
    /// </summary>
    public class AnimationClip : Object
    {
    }
}
