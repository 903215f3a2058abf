using System;

using Ionic.Zlib;

namespace pellaNo.IO
{
	/// <summary>
	/// Some Compression utilities.
	/// </summary>
	public static class blCompression
	{
		/// <summary>
		/// Compress the specified data.
		/// </summary>
		/// <param name="data">Data.</param>
		/// <param name="compressType">Compress type.</param>
		public static byte[] Compress(byte[] data, ECompressionType compressType = ECompressionType.ZLib)
		{
			byte[] compressedBytes = null;
			
			if (compressType == ECompressionType.ZLib)
			{
				compressedBytes = ZlibStream.CompressBuffer(data);
			}
			else if (compressType == ECompressionType.GLib)
			{
				compressedBytes = GZipStream.CompressBuffer(data);
			}
			
			return compressedBytes;
		}
		
		/// <summary>
		/// Compress the specified buffer.
		/// </summary>
		/// <param name="buffer">Buffer.</param>
		/// <param name="compressType">Compress type.</param>
		public static byte[] Compress(gtBuffer buffer, ECompressionType compressType = ECompressionType.ZLib)
		{
			byte[] data = new byte[buffer.Size];
			gtBuffer.MemoryCopy(buffer.Data, 0, data, 0, buffer.Size);
			
			byte[] compressedBytes = null;
			
			if (compressType == ECompressionType.ZLib)
			{
				compressedBytes = ZlibStream.CompressBuffer(data);
			}
			else if (compressType == ECompressionType.GLib)
			{
				compressedBytes = GZipStream.CompressBuffer(data);
			}
			
			return compressedBytes;
		}
		
		/// <summary>
		/// Uncompress the specified data.
		/// </summary>
		/// <param name="data">Data.</param>
		/// <param name="compressedSize">Compressed size.</param>
		/// <param name="uncompressedSize">Uncompressed size.</param>
		/// <param name="compressType">Compress type.</param>
		public static byte[] Uncompress(byte[] data, int compressedSize, int uncompressedSize, 
		                                ECompressionType compressType = ECompressionType.ZLib)
		{
			byte[] uncompressedBytes = null;
			
			if (compressType == ECompressionType.ZLib)
			{ 
				uncompressedBytes = ZlibStream.UncompressBuffer(data);
			}
			else if (compressType == ECompressionType.GLib)
			{
				uncompressedBytes = GZipStream.UncompressBuffer(data);
			}
			
			return uncompressedBytes;
		}
		
		/// <summary>
		/// Uncompress the specified buffer, compressedSize, uncompressedSize and compressType.
		/// </summary>
		/// <param name="buffer">Buffer.</param>
		/// <param name="compressedSize">Compressed size.</param>
		/// <param name="uncompressedSize">Uncompressed size.</param>
		/// <param name="compressType">Compress type.</param>
		public static byte[] Uncompress(gtBuffer buffer, int compressedSize, int uncompressedSize, 
		                                ECompressionType compressType = ECompressionType.ZLib)
		{
			return Uncompress(buffer.ReadBytes(compressedSize), compressedSize, uncompressedSize, compressType);
		}
		
		public static byte[] Uncompress(gtBuffer buffer, int compressedSize, 
		                                ECompressionType compressType = ECompressionType.ZLib)
		{
			int uncompressedSize = buffer.ReadInt32();
			int adjustedSize = compressedSize - 4;
			return Uncompress(buffer, adjustedSize, uncompressedSize, compressType);
		}
	}
}
