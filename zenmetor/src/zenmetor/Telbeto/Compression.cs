/*
 * zlib (RFC 1950) compression of message payloads for the version-2 frames.
 */
using System.IO;
using System.IO.Compression;

namespace CoreLib.Serialization
{
    public static class Compression
    {
        /// <summary>Payloads up to this size go as they are.</summary>
        public const int MinCompressedSize = 1024;

        public static bool IsCompressionNeeded(byte[] data)
        {
            return data.Length > MinCompressedSize;
        }

        public static byte[] Compress(byte[] data)
        {
            using (MemoryStream output = new MemoryStream())
            {
                using (ZLibStream zlib = new ZLibStream(output, CompressionLevel.Optimal))
                {
                    zlib.Write(data, 0, data.Length);
                }
                return output.ToArray();
            }
        }

        public static byte[] Decompress(byte[] data)
        {
            using (ZLibStream zlib = new ZLibStream(new MemoryStream(data), CompressionMode.Decompress))
            using (MemoryStream output = new MemoryStream())
            {
                zlib.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}
