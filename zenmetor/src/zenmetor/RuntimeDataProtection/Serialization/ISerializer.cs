/*
 * Serializes objects to a stream and reads them back, given the expected type.
 */
using System;
using System.IO;

namespace Zenmetor.RuntimeDataProtection.Serialization
{
	public interface ISerializer
	{
		void Serialize(Stream stream, object obj);
		object Deserialize(Stream stream, Type type);
	}
}
