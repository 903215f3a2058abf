/*
 * Pairs a ZigZag int key with a ZigZag long value. Either one is omitted when it is 0, the value
 * through DefaultValue(0L), which matches its long type.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace PlayerSave
{
	[ProtoContract(Name="IntLongPair")]
	[Serializable()]
	public class IntLongPair : IExtensible
	{
		private int _key;
		private long _value;
		private IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"key", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		public int key
		{
			get { return _key; }
			set { _key = value; }
		}
		/// <summary>
		/// The long type gives the value the full 64-bit range, while the key stays 32-bit.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"value", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0L)]
		public long value
		{
			get { return _value; }
			set { _value = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
