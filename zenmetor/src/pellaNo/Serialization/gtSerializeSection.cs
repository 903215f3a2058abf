/*
 * Holds one named, versioned block of save data and converts it between forms. SerializeOut writes
 * three header ints (type ID hash, name hash, version), then the payload size, a zero, and the
 * payload: raw bytes as stored, .NET binary output for plain objects, or what the object's own
 * IGtSerializable.SerializeOut writes into a pooled sub-buffer. SerializeIn reads that layout back
 * but keeps the payload as a byte array, which CreateBuffer or CreateObject later turn into
 * something usable. ReadXml and WriteXml give an XML form with type ID, name, version and
 * assembly-qualified type as attributes.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace pellaNo.Serialization
{
	using pellaNo.Objects;
	using pellaNo.Serialization;
	using pellaNo.Manager;

	[Serializable]
	[XmlRoot("SerializeSection")]
	public class gtSerializeSection : IXmlSerializable, IGtSerializable
	{
		private string				typeId;
		/// <summary>
		/// Filled by SerializeIn from the buffer or by ReadXml from gtHelpers.FourCC(typeId);
		/// SerializeIn sets only the hashes, leaving typeId and name as they were.
		/// </summary>
		private int					typeIdHash;
		private string				name;
		private int					nameHash;
		private int					version;
		private int					dataSz;
		/// <summary>
		/// A byte[] after SerializeIn until CreateObject replaces it with the decoded object;
		/// otherwise whatever object a caller or ReadXml stored.
		/// </summary>
		private object				objectData;

		/********* PROPERTIES *********/
		public string				TypeId				{ set { typeId = value; } get { return typeId; } }
		public string				Name				{ set { name = value; } get { return name; } }
		public int					Version				{ set { version = value; } get { return version; } }
		public int					DataSz				{ set { dataSz = value; }  get { return dataSz; } }
		public object				ObjectData			{ get { return objectData; } set { objectData = value; } }
		public int					TypeIdHash			{ get { return typeIdHash; } set { typeIdHash = value; } }
		public int					NameHash			{ get { return nameHash; } set { nameHash = value; } }

		public BlErrorCode			SerializeOut(gtBuffer buffer)
		{
			// A section with no data is reported as kBadSerializeSection and writes nothing to
			// buffer.
			if (objectData == null)
			{
				return gtLogger.LogError("serialization", BlErrorCode.kBadSerializeSection);
			}

			Type type = objectData.GetType();

			BlErrorCode err = BlErrorCode.kSuccess;
			
			// if we serialize now and there's already data in that object, we've already
			// serialized it. do not re-serialize!
			if (type == typeof(byte[]))
			{
				// Raw bytes use dataSz as the byte count given to AppendData, so it must be at
				// least 1, as set by SerializeIn or by the caller.
				if (dataSz < 1)
				{
					return gtLogger.LogError("serialization", BlErrorCode.kBadSerializeSection);	
				}

				byte[] rawData = (byte[])objectData;
				WriteBinaryHeader(buffer);
				buffer.AppendValue(dataSz);
				buffer.AppendValue(0);		// version
				buffer.AppendData(rawData, dataSz);
			}
			else if (!(type.IsAssignableFrom(typeof(IGtSerializable)) || typeof(IGtSerializable).IsAssignableFrom(type)))
			{
				// fall back to default .Net serialization
				byte[] binaryData = null;
				// Serialization runs before any header is written, so on failure nothing reaches
				// buffer; the error is logged and rethrown as gtException with the original as
				// inner exception.
				try
				{
					binaryData = gtBinarySerializeWriter.SerializeObject(objectData);
				}
				catch (Exception e)
				{
					gtLogger.LogError("serialization", "[Serialize Section] Failed to serialize object using .Net");

					throw new gtException("Failed to serialize object " + objectData.ToString(), e);
				}

				// dataSz is updated so the section records the length of the payload just written.
				dataSz = binaryData.Length;
				WriteBinaryHeader(buffer);
				buffer.AppendValue(binaryData.Length);
				buffer.AppendValue(0);			// version
				buffer.AppendData(binaryData, binaryData.Length);
			}
			else 
			{
				gtBuffer subBuffer = gtBufferManager.GetBufferFromPool();
				// The sub-buffer is given the outer buffer's string table, so the object writes
				// against the same table.
				subBuffer.StringTable = buffer.StringTable;

				IGtSerializable serializable = (IGtSerializable)objectData;

				try
				{
					err = serializable.SerializeOut(subBuffer);
				}
				catch (Exception e)
				{
					gtLogger.LogError("serialization", "[Serialize Section] Failed to serialize IGtSerializable object");

					// The pooled sub-buffer is returned before rethrowing so a failing object does
					// not keep it out of the pool.
					gtBufferManager.FreeBuffer(subBuffer);
					throw e;
				}

				// The payload size is only known after the object has written itself, which is why
				// the header and size follow SerializeOut here; a non-success err is still written
				// out and then returned.
				dataSz = subBuffer.Size;
				WriteBinaryHeader(buffer);
				buffer.AppendValue(subBuffer.Size);			// data size
				buffer.AppendValue(0);						// version

				buffer.AppendData(subBuffer.Data, subBuffer.Size);
				
				gtBufferManager.FreeBuffer(subBuffer);
			}

			return err;
		}

		public BlErrorCode			SerializeIn(gtBuffer buffer)
		{
			// Reads the fields in the order SerializeOut wrote them: three header ints, the size,
			// then it skips the 4-byte zero written after the size.
			typeIdHash				= buffer.ReadInt32();
			nameHash				= buffer.ReadInt32();
			version					= buffer.ReadInt32();
			dataSz					= buffer.ReadInt32();
			buffer.Increment(4);			// skip over the unsigned version object and read in the raw data
			objectData				= buffer.ReadBytes(dataSz);

			// Any failure in the reads above shows up in buffer.lastError, checked once after all
			// of them.
			if (buffer.lastError != BlErrorCode.kSuccess)
			{
				return buffer.lastError;
			}
			
			return BlErrorCode.kSuccess;
		}

		public gtBuffer				CreateBuffer(gtStringTable stringTable=null)
		{
			// if our object data isnt stored as a byte array then this data was not
			// serialized in
			if (objectData == null || objectData.GetType() != typeof(byte[]))
			{
				return null;
			}

			gtBuffer buff = gtBufferManager.GetBufferFromPool();
			if (buff == null)
			{
				return null;
			}
			
			// The bytes are appended first and BeginRead is called after, before the string table
			// is attached and the buffer is handed out.
			buff.AppendData((byte[])objectData);
			buff.BeginRead();
			buff.StringTable = stringTable;
			return buff;
		}

		public object				CreateObject()
		{
			if (objectData == null)
			{
				return null;								// nothing to create, this object is empty
			}

			if (objectData.GetType() != typeof(byte[]))
			{
				return objectData;							// this is not an error as some classes will pass back data
															// that has been serialized out, but not placed into a buffer yet
			}

			// The decoded object replaces the bytes, so later calls return it without decoding
			// again and CreateBuffer returns null from then on.
			objectData = gtBinarySerializeReader.DeserializeObject((byte[])objectData, 0, dataSz);
			return objectData;
		}

		public XmlSchema			GetSchema()
		{
			return null;
		}

		public void					ReadXml(XmlReader reader)
		{
			typeId = reader.GetAttribute("typeID");
			// The XML form stores only the strings, so both hashes are recomputed here.
			typeIdHash = gtHelpers.FourCC(typeId);
			name = reader.GetAttribute("name");
			nameHash = gtHelpers.Hash(name);
			// int.Parse throws if the version attribute is missing or not a number.
			version = int.Parse(reader.GetAttribute("version"));

			string typeStr = reader.GetAttribute("type");
			// Type.GetType needs the assembly-qualified name that WriteXml stores; if it returns
			// null, the XmlSerializer constructor inside the try throws and that is wrapped in
			// gtException.
			Type type = Type.GetType(typeStr);

			try
			{
				reader.ReadStartElement();
				XmlSerializer serializer = new XmlSerializer(type);
				objectData = serializer.Deserialize(reader);
				reader.ReadEndElement();
			}
			catch (Exception e)
			{
				throw new gtException("Failed to deserialize " + typeStr + " in gtSerializationSection", e);
			}
		}

		public void					WriteXml(XmlWriter writer)
		{
			// objectData must be non-null, since its runtime type is read before anything is
			// written.
			Type type = objectData.GetType();

			writer.WriteAttributeString("typeID", typeId);
			writer.WriteAttributeString("name", name);
			writer.WriteAttributeString("version", version.ToString());
			writer.WriteAttributeString("type", type.AssemblyQualifiedName);

			XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
			// An empty prefix and namespace pair stops XmlSerializer from adding the default xsi
			// and xsd namespace declarations to the element.
			ns.Add(string.Empty, string.Empty);
			new XmlSerializer(type).Serialize(writer, objectData, ns);

		}

		/******* PRIVATE FUNCTIONS ********/
		// write out a binary header.. this should be called after serialize out finishes
		protected void				WriteBinaryHeader(gtBuffer buffer)
		{
			// These three ints are the first three that SerializeIn reads back, in the same order.
			buffer.AppendValue(typeIdHash);
			buffer.AppendValue(nameHash);
			buffer.AppendValue(version);
		}
	};
}
