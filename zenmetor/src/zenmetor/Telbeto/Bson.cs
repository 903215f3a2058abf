/*
 * The BSON writer and reader that frame the game-server messages (bsonspec.org, version 1.1).
 * An object is written as a document of its public read-write properties and public fields, by
 * their C# names; enums go as their names (strings), DateTime as UTC milliseconds, byte[] as
 * binary, dictionaries as documents and other collections as arrays. Reading maps a document
 * back onto the target type by the same names and skips names the type does not have; a document
 * or array read into an object slot becomes a Dictionary<string, object> or List<object>.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace CoreLib.Serialization
{
    public static class Bson
    {
        private const byte Double = 0x01, String = 0x02, Document = 0x03, Array = 0x04, Binary = 0x05,
            Boolean = 0x08, DateTimeUtc = 0x09, Null = 0x0A, Int32 = 0x10, Int64 = 0x12;

        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly Dictionary<Type, Dictionary<string, MemberInfo>> membersByType = new Dictionary<Type, Dictionary<string, MemberInfo>>();

        public static void Serialize(object obj, BinaryWriter bw)
        {
            bw.Write(SerializeToByteArray(obj, bw));
        }

        /// <summary>
        /// The document's bytes; the writer is not touched.
        /// </summary>
        public static byte[] SerializeToByteArray(object obj, BinaryWriter bw)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter w = new BinaryWriter(ms))
                {
                    WriteDocument(obj, w);
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Writes an encrypted or compressed payload, already in base64, as its plain UTF-8 bytes.
        /// </summary>
        public static void SerializeBase64String(string payload, BinaryWriter bw)
        {
            bw.Write(Encoding.UTF8.GetBytes(payload));
        }

        public static object Deserialize(Type type, BinaryReader br)
        {
            return ReadDocument(type, br);
        }

        public static object DeserializeFromBson(byte[] payload, Type type)
        {
            using (BinaryReader br = new BinaryReader(new MemoryStream(payload)))
            {
                return ReadDocument(type, br);
            }
        }

        private static void WriteDocument(object obj, BinaryWriter w)
        {
            long start = w.BaseStream.Position;
            w.Write(0);
            IDictionary dictionary = obj as IDictionary;
            if (dictionary != null)
            {
                foreach (DictionaryEntry entry in dictionary)
                {
                    WriteElement(Convert.ToString(entry.Key), entry.Value, w);
                }
            }
            else if (obj is IEnumerable)
            {
                int index = 0;
                foreach (object item in (IEnumerable)obj)
                {
                    WriteElement((index++).ToString(), item, w);
                }
            }
            else
            {
                foreach (KeyValuePair<string, MemberInfo> member in Members(obj.GetType()))
                {
                    PropertyInfo property = member.Value as PropertyInfo;
                    WriteElement(member.Key, property != null ? property.GetValue(obj, null) : ((FieldInfo)member.Value).GetValue(obj), w);
                }
            }
            w.Write((byte)0);
            long end = w.BaseStream.Position;
            w.BaseStream.Position = start;
            w.Write((int)(end - start));
            w.BaseStream.Position = end;
        }

        private static void WriteElement(string name, object value, BinaryWriter w)
        {
            byte type = TypeOf(value);
            w.Write(type);
            WriteCString(name, w);
            switch (type)
            {
                case Null:
                    break;
                case String:
                    byte[] text = Encoding.UTF8.GetBytes(value is Enum ? value.ToString() : (string)value);
                    w.Write(text.Length + 1);
                    w.Write(text);
                    w.Write((byte)0);
                    break;
                case Boolean:
                    w.Write((bool)value ? (byte)1 : (byte)0);
                    break;
                case Int32:
                    w.Write(Convert.ToInt32(value));
                    break;
                case Int64:
                    w.Write(Convert.ToInt64(value));
                    break;
                case Double:
                    w.Write(Convert.ToDouble(value));
                    break;
                case DateTimeUtc:
                    w.Write((long)(((DateTime)value).ToUniversalTime() - Epoch).TotalMilliseconds);
                    break;
                case Binary:
                    w.Write(((byte[])value).Length);
                    w.Write((byte)0);
                    w.Write((byte[])value);
                    break;
                default:
                    WriteDocument(value, w);
                    break;
            }
        }

        private static byte TypeOf(object value)
        {
            if (value == null) return Null;
            if (value is string || value is Enum) return String;
            if (value is bool) return Boolean;
            if (value is int || value is short || value is sbyte || value is ushort || value is byte) return Int32;
            if (value is long || value is uint || value is ulong) return Int64;
            if (value is float || value is double || value is decimal) return Double;
            if (value is DateTime) return DateTimeUtc;
            if (value is byte[]) return Binary;
            if (value is IDictionary) return Document;
            if (value is IEnumerable) return Array;
            return Document;
        }

        private static void WriteCString(string text, BinaryWriter w)
        {
            w.Write(Encoding.UTF8.GetBytes(text));
            w.Write((byte)0);
        }

        private static object ReadDocument(Type type, BinaryReader br)
        {
            long end = br.BaseStream.Position + br.ReadInt32() - 1;
            Type itemType;
            object result;
            IDictionary dictionary = null;
            Dictionary<string, MemberInfo> members = null;
            if (type == typeof(object))
            {
                type = typeof(Dictionary<string, object>);
            }
            if (typeof(IDictionary).IsAssignableFrom(type))
            {
                result = dictionary = (IDictionary)Activator.CreateInstance(type);
                itemType = type.IsGenericType ? type.GetGenericArguments()[1] : typeof(object);
            }
            else
            {
                result = Create(type);
                members = Members(type);
                itemType = null;
            }
            while (br.BaseStream.Position < end)
            {
                byte bsonType = br.ReadByte();
                string name = ReadCString(br);
                MemberInfo member = null;
                if (members != null)
                {
                    members.TryGetValue(name, out member);
                }
                Type target = dictionary != null ? itemType : member is PropertyInfo ? ((PropertyInfo)member).PropertyType : member is FieldInfo ? ((FieldInfo)member).FieldType : typeof(object);
                object value = ReadValue(bsonType, target, br);
                if (dictionary != null)
                {
                    dictionary[name] = value;
                }
                else if (member is PropertyInfo)
                {
                    ((PropertyInfo)member).SetValue(result, value, null);
                }
                else if (member is FieldInfo)
                {
                    ((FieldInfo)member).SetValue(result, value);
                }
            }
            br.ReadByte();
            return result;
        }

        private static object ReadArray(Type type, BinaryReader br)
        {
            Type itemType = type.IsArray ? type.GetElementType() : type.IsGenericType ? type.GetGenericArguments()[0] : typeof(object);
            IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
            long end = br.BaseStream.Position + br.ReadInt32() - 1;
            while (br.BaseStream.Position < end)
            {
                byte bsonType = br.ReadByte();
                ReadCString(br);
                list.Add(ReadValue(bsonType, itemType, br));
            }
            br.ReadByte();
            if (type.IsArray)
            {
                System.Array array = System.Array.CreateInstance(itemType, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            return list;
        }

        private static object ReadValue(byte bsonType, Type target, BinaryReader br)
        {
            Type plain = Nullable.GetUnderlyingType(target) ?? target;
            object value;
            switch (bsonType)
            {
                case Null:
                    return plain == target && target.IsValueType ? Activator.CreateInstance(target) : null;
                case String:
                    byte[] text = br.ReadBytes(br.ReadInt32());
                    value = Encoding.UTF8.GetString(text, 0, text.Length - 1);
                    break;
                case Boolean:
                    value = br.ReadByte() != 0;
                    break;
                case Int32:
                    value = br.ReadInt32();
                    break;
                case Int64:
                    value = br.ReadInt64();
                    break;
                case Double:
                    value = br.ReadDouble();
                    break;
                case DateTimeUtc:
                    value = Epoch.AddMilliseconds(br.ReadInt64());
                    break;
                case Binary:
                    int length = br.ReadInt32();
                    br.ReadByte();
                    return br.ReadBytes(length);
                case Document:
                    return ReadDocument(plain, br);
                case Array:
                    return ReadArray(plain == typeof(object) ? typeof(List<object>) : plain, br);
                default:
                    throw new InvalidDataException("Unsupported BSON type 0x" + bsonType.ToString("X2"));
            }
            if (plain == typeof(object) || plain.IsInstanceOfType(value))
            {
                return value;
            }
            if (plain.IsEnum)
            {
                return value is string ? Enum.Parse(plain, (string)value, true) : Enum.ToObject(plain, value);
            }
            return Convert.ChangeType(value, plain);
        }

        private static string ReadCString(BinaryReader br)
        {
            List<byte> bytes = new List<byte>();
            byte b;
            while ((b = br.ReadByte()) != 0)
            {
                bytes.Add(b);
            }
            return Encoding.UTF8.GetString(bytes.ToArray());
        }

        private static object Create(Type type)
        {
            ConstructorInfo constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return constructor != null ? constructor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type);
        }

        private static Dictionary<string, MemberInfo> Members(Type type)
        {
            lock (membersByType)
            {
                Dictionary<string, MemberInfo> members;
                if (!membersByType.TryGetValue(type, out members))
                {
                    members = new Dictionary<string, MemberInfo>();
                    foreach (PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
                    {
                        if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0 &&
                            property.GetGetMethod() != null && property.GetSetMethod() != null)
                        {
                            members[property.Name] = property;
                        }
                    }
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
                    {
                        if (!field.IsInitOnly)
                        {
                            members[field.Name] = field;
                        }
                    }
                    membersByType[type] = members;
                }
                return members;
            }
        }
    }
}
