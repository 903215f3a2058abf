/*
 * Describes one promo project with four strings for type, location name, role and project name,
 * plus a float weight. Every field is optional and left off the wire when empty or zero.
 */
using ProtoBuf;
using System.ComponentModel;
using System;
namespace PlayerSave
{
    [Serializable, ProtoContract(Name=@"PromoProject")]
    public  class PromoProject : IExtensible
    {
        private string _type = string.Empty;
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.Default)]
        public string type
        {

            get { return _type; }
            set { _type = value; }
        }

        private string _locationName = string.Empty;
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name=@"locationName", DataFormat = DataFormat.Default)]
        public string locationName
        {

            get { return _locationName; }
            set { _locationName = value; }
        }

        private string _role = string.Empty;
        [ProtoMember(3, IsRequired = false, Name=@"role", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string role
        {
            get { return _role; }
            set { _role = value; }
        }

        /// <summary>
        /// The weight is a four-byte float. A weight of exactly 0 matches the default and is not
        /// written, so it reads back as 0 either way. Nothing here limits its range or scales it
        /// against other weights.
        /// </summary>
        private float _weight;
        [DefaultValue(default(float))]
        [ProtoMember(4, IsRequired = false, Name=@"weight", DataFormat = DataFormat.FixedSize)]
        public float weight
        {
			get { return _weight; }
			set { _weight = value; }
		}
        /// <summary>
        /// Only tag numbers identify fields on the wire, so declaration order does not matter; tag
        /// 5 must stay unique within the class.
        /// </summary>
        private string _projectName = string.Empty;
        [ProtoMember(5, IsRequired = false, Name=@"projectName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string projectName
        {
            get { return _projectName; }
            set { _projectName = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
         { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
