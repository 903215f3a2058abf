/*
 * A Hashtable limited to int or uint keys and values of type T. Its typed indexers return
 * default(T) for a missing key and add the key on set. Its Add overloads log a duplicate key and
 * overwrite the entry instead of throwing. It saves itself in two ways: as XML with count and
 * valueType attributes and one Item element per entry, and through ISerializable as numbered
 * key_i/value_i pairs.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using pellaNo.Objects;

namespace pellaNo.Collections
{
	[System.Serializable]
	public class gtHashTable<T> : Hashtable, IXmlSerializable, ISerializable
	{
		public gtHashTable()
			: base()
		{
		}
		public gtHashTable(int capacity)
			: base(capacity)
		{
		}
		/// <summary>
		/// Rebuilds entries from the numbered pairs that GetObjectData writes, reading each key
		/// back as an int.
		/// </summary>
		protected gtHashTable(SerializationInfo info, StreamingContext context)
		{
			// Get index object from reader.
			int count = info.GetInt32("count");

			for (int i = 0; i < count; i++)
			{
				object key = info.GetValue(string.Format("key_{0}", i), typeof(int));
				object value = info.GetValue(string.Format("value_{0}", i), typeof(T));
				base.Add(key, value);
			}
		}
		public T this[int key]
		{
			get
			{
				// Boxed int and uint values never compare equal, so this[5] and this[5u] address
				// two separate entries.
				return (ContainsKey(key) ? (T)base[key] : default(T));
				
			}
			set
			{
				if (ContainsKey(key)) {
					base[key] = value;
				} else {
					Add(key, value);
				}
			}
		}
		
		public T this[uint key]
		{
			get
			{
				return (ContainsKey(key) ? (T)base[key] : default(T));
			}
			set
			{
				if (ContainsKey(key)) {
					base[key] = value;
				} else {
					Add(key, value);
				}
			}
		}
		

		public override void Add(object key, object value)
		{
			// The check compares exact runtime types, so a value whose type derives from T is
			// rejected with gtException.
			if ((key.GetType() == typeof(int) || key.GetType() == typeof(uint)) && value.GetType() == typeof(T))
			{
				if(!ContainsKey(key)) {
					base.Add(key, value);
				} else {
					gtLogger.LogError("collections", BlErrorCode.kDuplicate);
					// Here the key is typed as object, so this assignment uses Hashtable's own
					// indexer and replaces the existing value.
					this[key] = value;
				}
			} else {
				gtLogger.LogError("collections", BlErrorCode.kBadData);
				throw new gtException(string.Format("The values passed to the hash table are not of the correct type ({0}, {1}).", typeof(int).ToString(), typeof(T).ToString()), BlErrorCode.kBadData);
			}
		}
		

		public void Add(int key, T value)
		{
			if(!ContainsKey(key)) {
				base.Add(key, value);
			} else {
				gtLogger.LogError("collections", BlErrorCode.kDuplicate);
				// The key already exists, so the typed indexer overwrites the value instead of
				// adding it again.
				this[key] = value;
			}
		}

		public void Add(uint key, T value)
		{
			if(!ContainsKey(key)) {
				base.Add(key, value);
			} else {
				gtLogger.LogError("collections", BlErrorCode.kDuplicate);
				this[key] = value;
			}
		}

		public XmlSchema GetSchema()
		{
			return (null);
		}

		/// <summary>
		/// Reads the count and valueType attributes from the current element; a count of 0 or less
		/// skips the element. Keys are parsed as Int32, so a uint key above Int32.MaxValue ends in
		/// gtException.
		/// </summary>
		public void ReadXml(XmlReader reader)
		{
			// Expect that the reader in positioned on the <HashTable> node.
			// If it isn't, we're in trouble.
			string typeName = reader.GetAttribute("valueType");
			// Resolves the assembly-qualified name that WriteXml writes.
			Type valueType = Type.GetType(typeName);

			// Get our elements.
			int count = Int32.Parse(reader.GetAttribute("count"));

			// If there are no elements, return.
			if (count <= 0) {
				reader.Skip();
				return;
			}

			try
			{
				// Okay the reader is positioned over the <HashTable> tag.  
				// Extract the Key and Value type information.
				XmlSerializer msValueSer = new XmlSerializer(valueType);
				reader.ReadStartElement();
				for (int i = 0; i < count; i++)
				{
					reader.ReadStartElement("Item");
					int key = Int32.Parse(reader.ReadElementString("HashKey"));
					T value = (T)msValueSer.Deserialize(reader);
					reader.ReadEndElement();
					Add(key, value);
				}
				reader.ReadEndElement();
			}
			catch (Exception e)
			{
				// Any read or parse failure is rethrown as gtException, with the type name and the
				// original exception attached.
				throw new gtException("Failed to deserialize " + typeName + " in gtHashTable", e);
			}
		}

		public void WriteXml(XmlWriter writer)
		{
			// Write count (attribute)
			writer.WriteAttributeString("count", this.Count.ToString());

			// Get the type of object the Value will be
			Type valueType = typeof(T);

			// Write the value type
			XmlSerializer valueSer = new XmlSerializer(valueType);
			writer.WriteAttributeString("valueType", valueType.AssemblyQualifiedName);

			foreach (DictionaryEntry entry in this) {
				writer.WriteStartElement("Item");
				writer.WriteElementString("HashKey", entry.Key.ToString());
				valueSer.Serialize(writer, entry.Value);
				writer.WriteEndElement();
			}
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Entries are numbered in enumeration order, and that numbering is what the
			// serialization constructor reads back.
			info.AddValue("count", Count);
			int index = 0;

			foreach (DictionaryEntry entry in this)
			{
				info.AddValue(string.Format("key_{0}", index), entry.Key);
				info.AddValue(string.Format("value_{0}", index), entry.Value);
				index++;
			}
		}
	}
}
