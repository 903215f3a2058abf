/*
 * Adapts any IFormatter to the ISerializer interface. Deserialize ignores its type argument and
 * returns whatever the formatter reads from the stream.
 */
using System;
using System.IO;
using System.Runtime.Serialization;

namespace Zenmetor.RuntimeDataProtection.Serialization
{
	public class FormatterSerializerAdapter : ISerializer
	{
		public FormatterSerializerAdapter(IFormatter formatter)
		{
			// Rejecting null here means the later calls need no checks of their own.
			if (formatter == null)
				throw new ArgumentNullException("formatter");

			this.formatter = formatter;
		}

		public void Serialize(Stream stream, object obj)
		{
			formatter.Serialize(stream, obj);
		}

		public object Deserialize(Stream stream, Type type)
		{
			return formatter.Deserialize(stream);
		}

		private IFormatter formatter;
	}
}
