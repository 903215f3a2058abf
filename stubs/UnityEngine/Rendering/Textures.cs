// Stand-in for Unity's engine: textures, sprites, materials, shaders and fonts. Nothing is drawn or uploaded;
// a Texture2D keeps its size and the PNG bytes it was given (EncodeToPNG writes a real PNG of a blank image
// when none was loaded).
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, RGBA4444 = 13, BGRA32 = 14 }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class Texture : Object
    {
        internal int m_Width, m_Height;
        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
        // No graphics device: the handle is the texture's id.
        public IntPtr GetNativeTexturePtr() { return new IntPtr(GetInstanceID()); }
    }

    public class Texture2D : Texture
    {
        byte[] m_Png;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            m_Width = width;
            m_Height = height;
            this.format = format;
        }

        public TextureFormat format { get; private set; }

        public static Texture2D CreateExternalTexture(int width, int height, TextureFormat format, bool mipmap, bool linear, IntPtr nativeTex)
        {
            return new Texture2D(width, height, format, mipmap);
        }

        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }

        // Nothing is rendered, so the pixels read are blank.
        public void ReadPixels(Rect source, int destX, int destY) { m_Png = null; }

        // Takes a PNG (its size from the IHDR chunk) and keeps its bytes; anything else is refused.
        public bool LoadImage(byte[] data) { return LoadImage(data, false); }
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            if (data == null || data.Length < 24 || data[0] != 0x89 || data[1] != (byte)'P' || data[2] != (byte)'N' || data[3] != (byte)'G')
                return false;
            m_Width = BigEndian(data, 16);
            m_Height = BigEndian(data, 20);
            m_Png = (byte[])data.Clone();
            return true;
        }

        public byte[] EncodeToPNG()
        {
            if (m_Png == null) m_Png = BlankPng(m_Width, m_Height);
            return (byte[])m_Png.Clone();
        }

        static int BigEndian(byte[] b, int i) { return (b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3]; }

        // An 8-bit RGB image of black pixels.
        static byte[] BlankPng(int width, int height)
        {
            var idat = new MemoryStream();
            using (var z = new ZLibStream(idat, CompressionLevel.Fastest, true))
            {
                var row = new byte[1 + width * 3];
                for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            var ihdr = new byte[13];
            Put(ihdr, 0, width);
            Put(ihdr, 4, height);
            ihdr[8] = 8;
            ihdr[9] = 2;
            Chunk(png, "IHDR", ihdr);
            Chunk(png, "IDAT", idat.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Put(byte[] b, int i, int v) { b[i] = (byte)(v >> 24); b[i + 1] = (byte)(v >> 16); b[i + 2] = (byte)(v >> 8); b[i + 3] = (byte)v; }

        static void Chunk(Stream s, string type, byte[] data)
        {
            var head = new byte[8];
            Put(head, 0, data.Length);
            for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
            s.Write(head, 0, 8);
            s.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8 + data.Length; i++)
            {
                crc ^= i < 8 ? head[i] : data[i - 8];
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            var tail = new byte[4];
            Put(tail, 0, (int)~crc);
            s.Write(tail, 0, 4);
        }
    }

    public class RenderTexture : Texture { }

    public class Sprite : Object
    {
        public Texture2D texture { get; internal set; }
        public Rect rect { get; internal set; }
    }

    public class Shader : Object
    {
        // No shaders are compiled: any name gives a shader of that name.
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        System.Collections.Generic.Dictionary<string, float> m_Floats;

        public Material(Shader shader) { this.shader = shader; }
        // The old form that takes a shader's source text.
        public Material(string contents) { shader = new Shader(); }
        public Material(Material source) { shader = source.shader; mainTexture = source.mainTexture; color = source.color; }

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        public Color color { get; set; } = Color.white;

        public void SetFloat(string name, float value)
        {
            if (m_Floats == null) m_Floats = new System.Collections.Generic.Dictionary<string, float>();
            m_Floats[name] = value;
        }
        public bool HasProperty(string name) { return name == "_Color" || name == "_MainTex" || (m_Floats != null && m_Floats.ContainsKey(name)); }
        public bool SetPass(int pass) { return true; }
    }

    public struct CharacterInfo
    {
        public int index;
    }

    public class Font : Object
    {
        // The glyphs' data, cached by the font.
        public CharacterInfo[] characterInfo { get; set; }
    }
}
