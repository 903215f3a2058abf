/*
 * Wraps one ErrorMessage code in field 1; the code list is a nested enum whose members run from 1
 * through 27. The code is sent as a varint, and None doubles as the field's default.
 */
using System;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name="Error")]
    public class Error : IExtensible
    {
        /// <summary>
        /// Because None is the DefaultValue, an Error whose message is None writes no fields at all
        /// and arrives as an empty submessage. The receiver's field initializer then restores None.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name="message", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(Error.ErrorMessage.None)]
        public Error.ErrorMessage message
        {
            get { return _message; }
            set { _message = value; }
        }
        /// <summary>
        /// Numbering starts at 1, so default(ErrorMessage) is 0, and a zero-filled ErrorMessage
        /// matches none of the listed codes.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name="ErrorMessage")]
        public enum ErrorMessage
        {
            /// <summary>
            /// The Value numbers are the contract on the wire. Renumbering or reusing one changes
            /// what an existing peer decodes, while appending a new code under an unused number,
            /// such as 28, leaves existing codes intact.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name="None", Value=1)]
            None = 1,
            [global::ProtoBuf.ProtoEnum(Name="UnderMaintenance", Value=2)]
            UnderMaintenance = 2,
            [global::ProtoBuf.ProtoEnum(Name="BadAuthentication", Value=3)]
            BadAuthentication = 3,
            [global::ProtoBuf.ProtoEnum(Name="WrongSyncSeq", Value=4)]
            WrongSyncSeq = 4,
            [global::ProtoBuf.ProtoEnum(Name="UserNotFound", Value=5)]
            UserNotFound = 5,
            [global::ProtoBuf.ProtoEnum(Name="EmptyPayload", Value=6)]
            EmptyPayload = 6,
            [global::ProtoBuf.ProtoEnum(Name="UnsupportedGameVersion", Value=7)]
            UnsupportedGameVersion = 7,
            [global::ProtoBuf.ProtoEnum(Name="UnsupportedLocale", Value=8)]
            UnsupportedLocale = 8,
            [global::ProtoBuf.ProtoEnum(Name="UnsupportedLocaleVersion", Value=9)]
            UnsupportedLocaleVersion = 9,
            [global::ProtoBuf.ProtoEnum(Name="OutdatedProtobuf", Value=10)]
            OutdatedProtobuf = 10,
            [global::ProtoBuf.ProtoEnum(Name="OutdatedClientVersion", Value=11)]
            OutdatedClientVersion = 11,
            [global::ProtoBuf.ProtoEnum(Name="MultipleAccountsToMerge", Value=12)]
            MultipleAccountsToMerge = 12,
            [global::ProtoBuf.ProtoEnum(Name="UnhandledException", Value=13)]
            UnhandledException = 13,
            [global::ProtoBuf.ProtoEnum(Name="InvalidChecksum", Value=14)]
            InvalidChecksum = 14,
            [global::ProtoBuf.ProtoEnum(Name="TooManyAccountsCreated", Value=15)]
            TooManyAccountsCreated = 15,
            [global::ProtoBuf.ProtoEnum(Name="NoEnoughBalance", Value=16)]
            NoEnoughBalance = 16,
            [global::ProtoBuf.ProtoEnum(Name="ItemNotFound", Value=17)]
            ItemNotFound = 17,
            [global::ProtoBuf.ProtoEnum(Name="InventoryCapExceeded", Value=18)]
            InventoryCapExceeded = 18,
            [global::ProtoBuf.ProtoEnum(Name="NotificationsSendCapExceeded", Value=19)]
            NotificationsSendCapExceeded = 19,
            [global::ProtoBuf.ProtoEnum(Name="AlreadyAwardedSubscriber", Value=20)]
            AlreadyAwardedSubscriber = 20,
            /// <summary>
            /// The binary encoding carries only Value. These names can therefore change without
            /// affecting the bytes on the wire, while changing a Value does affect them.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name="UPGRADE_AVAILABLE_EXCEPTION", Value=21)]
            UPGRADE_AVAILABLE_EXCEPTION = 21,
            [global::ProtoBuf.ProtoEnum(Name="OPERATION_IN_PROGRESS_EXCEPTION", Value=22)]
            OPERATION_IN_PROGRESS_EXCEPTION = 22,
            [global::ProtoBuf.ProtoEnum(Name="ErrSocialIdNotFound", Value=23)]
            ErrSocialIdNotFound = 23,
            [global::ProtoBuf.ProtoEnum(Name="INACTIVE", Value=24)]
            INACTIVE = 24,
            [global::ProtoBuf.ProtoEnum(Name="ALREADYVOTED", Value=25)]
            ALREADYVOTED = 25,
            [global::ProtoBuf.ProtoEnum(Name="ERR_AlreadyExists", Value=26)]
            ERR_AlreadyExists = 26,
            [global::ProtoBuf.ProtoEnum(Name="ErrRemoteEndPointInvalid", Value=27)]
            ErrRemoteEndPointInvalid = 27
        }
        
        /// <summary>
        /// Starts at None, so an Error built with new Error() or decoded from an empty submessage
        /// already reports None and matches the DefaultValue.
        /// </summary>
        private Error.ErrorMessage _message = Error.ErrorMessage.None;
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
