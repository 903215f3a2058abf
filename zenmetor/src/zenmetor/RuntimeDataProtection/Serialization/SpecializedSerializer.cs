/*
 * Turns values into bytes for Encrypted<T>. Int and float are written as raw little-endian bytes,
 * a string as a 4-byte byte count followed by its UTF-8 bytes, and any other type through
 * XmlSerializer. Nothing in the stream records which type was written, so Deserialize must be
 * given that same type.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Zenmetor.RuntimeDataProtection.Serialization
{
	public class SpecializedSerializer : ISerializer
	{
		public void Serialize(Stream stream, object obj)
		{
			if (object.ReferenceEquals(stream, null))
				throw new ArgumentNullException("stream");

			if (object.ReferenceEquals(obj, null))
				throw new ArgumentNullException("obj");

			var type = obj.GetType();

			if (type == typeof(int))
			{
				// The writer is flushed but not disposed, since disposing a BinaryWriter closes
				// the caller's stream.
				var writer = new BinaryWriter(stream);
				writer.Write((int)obj);
				writer.Flush();
				return;
			}

			if (type == typeof(float))
			{
				var writer = new BinaryWriter(stream);
				writer.Write((float)obj);
				writer.Flush();
				return;
			}

			if (type == typeof(string))
			{
				var str = (string)obj;
				var writer = new BinaryWriter(stream);
				var bytes = Encoding.UTF8.GetBytes(str);
				// The prefix counts UTF-8 bytes, not characters: "é" writes 2.
				writer.Write(bytes.Length);
				stream.Write(bytes, 0, bytes.Length);
				writer.Flush();
				return;
			}

			// All other types, such as double or bool, fall through to XML.
			var serializer = new XmlSerializer(type);
			serializer.Serialize(stream, obj);
		}

		public object Deserialize(Stream stream, Type type)
		{
			if (object.ReferenceEquals(stream, null))
				throw new ArgumentNullException("stream");

			if (object.ReferenceEquals(type, null))
				throw new ArgumentNullException("type");

			if (type == typeof(int))
			{
				var reader = new BinaryReader(stream);
				return reader.ReadInt32();
			}

			if (type == typeof(float))
			{
				var reader = new BinaryReader(stream);
				return reader.ReadSingle();
			}

			if (type == typeof(string))
			{
				var reader = new BinaryReader(stream);
				var length = reader.ReadInt32();
				// Reads exactly the prefixed count. An empty string has count 0 and yields an
				// empty array.
				var bytes = new byte[length];
				var read = 0;
				while (read < length)
				{
					var count = stream.Read(bytes, read, length - read);
					if (count == 0)
						throw new EndOfStreamException();
					read += count;
				}
				return Encoding.UTF8.GetString(bytes);
			}

			var serializer = new XmlSerializer(type);
			return serializer.Deserialize(stream);
		}
	}
}
