/*
 * The type codes that frame each message on the socket. Every request, response and notification
 * class (every AbstractTelbetoMessage, and the types RegisterCGSType adds) gets the code of its
 * class name: FNV-1a 32-bit of the name's UTF-8 bytes, top bit cleared. The server side computes
 * the same codes from the same names.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace zenmetor.Telbeto
{
    public class EdgeMessageType
    {
        private readonly int value;

        public EdgeMessageType(int value)
        {
            this.value = value;
        }

        public int GetIntValue()
        {
            return value;
        }

        public string GetStringValue()
        {
            Type type = EdgeMessageTypes.GetTypeByCode(this);
            return type != null ? type.Name : value.ToString();
        }

        public override bool Equals(object obj)
        {
            EdgeMessageType other = obj as EdgeMessageType;
            return other != null && other.value == value;
        }

        public override int GetHashCode()
        {
            return value;
        }
    }

    public static class EdgeMessageTypes
    {
        private static readonly object typesLock = new object();
        private static Dictionary<int, Type> typesByCode;
        private static Dictionary<Type, EdgeMessageType> codesByType;

        public static EdgeMessageType GetCodeByType(Type type)
        {
            lock (typesLock)
            {
                Load();
                EdgeMessageType code;
                return codesByType.TryGetValue(type, out code) ? code : null;
            }
        }

        public static Type GetTypeByCode(EdgeMessageType code)
        {
            lock (typesLock)
            {
                Load();
                Type type;
                return typesByCode.TryGetValue(code.GetIntValue(), out type) ? type : null;
            }
        }

        public static void Register(Type type)
        {
            lock (typesLock)
            {
                Load();
                Add(type);
            }
        }

        public static int CodeOf(string typeName)
        {
            uint hash = 2166136261;
            foreach (byte b in Encoding.UTF8.GetBytes(typeName))
            {
                hash = (hash ^ b) * 16777619;
            }
            return (int)(hash & 0x7FFFFFFF);
        }

        private static void Load()
        {
            if (typesByCode != null)
            {
                return;
            }
            typesByCode = new Dictionary<int, Type>();
            codesByType = new Dictionary<Type, EdgeMessageType>();
            Type[] types;
            try
            {
                types = typeof(AbstractTelbetoMessage).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            foreach (Type type in types)
            {
                if (type != null && !type.IsAbstract && typeof(AbstractTelbetoMessage).IsAssignableFrom(type))
                {
                    Add(type);
                }
            }
        }

        private static void Add(Type type)
        {
            int code = CodeOf(type.Name);
            Type known;
            if (typesByCode.TryGetValue(code, out known) && known != type)
            {
                throw new TelbetoException("Message type code " + code + " of " + type.FullName + " is already taken by " + known.FullName);
            }
            typesByCode[code] = type;
            codesByType[type] = new EdgeMessageType(code);
        }
    }
}
