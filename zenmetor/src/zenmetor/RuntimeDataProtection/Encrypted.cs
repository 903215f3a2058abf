/*
 * Keeps a value of T in memory only as scrambled bytes. Set serializes the value with
 * SpecializedSerializer into a stream, hands the bytes to EncryptedData and zeroes the stream
 * buffer; Get reverses these steps. Binary serialization, XML, ToString, Parse and both implicit
 * conversions all pass through Get and Set, so the plain value exists only briefly. A null value
 * or empty data reads back as default(T).
 */
using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Zenmetor.RuntimeDataProtection.Internal;

namespace Zenmetor.RuntimeDataProtection
{
	[Serializable]
	public class Encrypted<T> : IXmlSerializable, ISerializable, ICloneable
	{
		#region Constructors

		public Encrypted()
			: this(default(T))
		{
		}

		public Encrypted(T value)
		{
			data = new EncryptedData();
			Set(value);
		}

		/// <summary>
		/// Reads the plain value that GetObjectData stored under "data" and scrambles it again with
		/// a fresh key.
		/// </summary>
		public Encrypted(SerializationInfo info, StreamingContext context)
			: this((T)info.GetValue("data", typeof(T)))
		{
		}

		private Encrypted(Encrypted<T> other)
		{
			// EncryptedData.Clone draws a new key, so the copy and the original never share one.
			data = other.data.Clone();
		}

		#endregion
		#region Clone

		object ICloneable.Clone()
		{
			return Clone();
		}

		#endregion
		#region Set/Get

		public void Set(T value)
		{
			if (object.ReferenceEquals(value, null))
			{
				// Clearing the data makes DataLength 0, so Get later returns default(T).
				data.Reset();
				return;
			}

			var stream = new System.IO.MemoryStream();
			stream.Seek(0, System.IO.SeekOrigin.Begin);
			stream.SetLength(0);

			var serializer = new Serialization.SpecializedSerializer();
			serializer.Serialize(stream, value);

			// GetBuffer returns the whole internal buffer, which can be longer than what was
			// written, so only stream.Length bytes are copied and cleared.
			var arr = stream.GetBuffer();
			var len = (int)stream.Length;

			data.Set(arr, 0, len);
			// Zeroes the plain bytes once EncryptedData holds its own scrambled copy.
			System.Array.Clear(arr, 0, len);
		}

		public T Get()
		{
			var len = data.DataLength;
			if (len == 0)
				return default(T);

			var stream = new System.IO.MemoryStream();
			stream.Seek(0, System.IO.SeekOrigin.Begin);
			// SetLength grows the buffer so GetBuffer exposes at least len writable bytes, while
			// Position stays at 0 for the read below.
			stream.SetLength(len);

			var arr = stream.GetBuffer();
			data.Get(arr, 0, len);

			var serializer = new Serialization.SpecializedSerializer();
			var obj = (T)serializer.Deserialize(stream, typeof(T));

			// The unscrambled bytes are wiped once the value has been rebuilt.
			System.Array.Clear(arr, 0, len);

			return obj;
		}

		#endregion
		#region Clone

		public Encrypted<T> Clone()
		{
			return new Encrypted<T>(this);
		}

		#endregion
		#region ISerializable

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("data", Get());
		}

		#endregion
		#region IXmlSerializable

		public void ReadXml(XmlReader reader)
		{
			var isEmpty = reader.IsEmptyElement;
			reader.ReadStartElement();

			// An empty element such as <x/> has no end tag, so ReadEndElement must be skipped.
			// default(T) stores 0 for int but clears the data for reference types.
			if (isEmpty)
			{
				Set(default(T));
				return;
			}

			// Converts the element text to T, for example "42" to the int 42.
			var obj = reader.ReadContentAs(typeof(T), null);
			Set((T)obj);
			reader.ReadEndElement();
		}

		public void WriteXml(XmlWriter writer)
		{
			writer.WriteValue(Get());
		}

		public XmlSchema GetSchema()
		{
			return null;
		}

		#endregion
		#region ToString, Parse

		public override string ToString()
		{
			var obj = Get();

			if (object.ReferenceEquals(obj, null))
				return String.Empty;

			return obj.ToString();
		}

		public static Encrypted<T> Parse(string s)
		{
			if (object.ReferenceEquals(s, null))
				throw new ArgumentNullException("s");

			// The conversion works only for types Convert.ChangeType supports; for Encrypted<int>,
			// Parse("42") holds 42.
			var value = (T)Convert.ChangeType(s, typeof(T));
			return new Encrypted<T>(value);
		}

		#endregion
		#region Operators

		public static implicit operator Encrypted<T>(T value)
		{
			return new Encrypted<T>(value);
		}

		public static implicit operator T(Encrypted<T> encryptedValue)
		{
			// A null wrapper converts to default(T) rather than throwing.
			return (encryptedValue != null) ? encryptedValue.Get() : default(T);
		}

		#endregion
		#region Fields

		private EncryptedData data;

		#endregion
	}
}
