/*
 * Models the login reply as a protobuf-net contract. It has an optional payloadSecurity and error,
 * a repeated list of User records, and a nested Status enum telling whether the user was newly
 * created or found. The class only stores values; nothing here fixes what users holds for each
 * status.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace AppProtos
{
  [global::ProtoBuf.ProtoContract(Name=@"LoginResponse")]
  [global::System.Serializable]
  public partial class LoginResponse : global::ProtoBuf.IExtensible
  {
    private global::AppProtos.PayloadSecurity _payloadSecurity = default(global::AppProtos.PayloadSecurity);
    /// <summary>
    /// The field is readonly and has only a getter, so the list is never null, and reading appends
    /// each field-2 User to it in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::AppProtos.User> _users = new global::System.Collections.Generic.List<global::AppProtos.User>();
    /// <summary>
    /// Starts as NewUserCreated, which is also the DefaultValue, so that status is left off the
    /// wire and a missing field 3 reads as NewUserCreated. Of the two named values, only
    /// ExistingUserFound is actually written.
    /// </summary>
    private global::AppProtos.LoginResponse.Status _status = global::AppProtos.LoginResponse.Status.NewUserCreated;
    private global::AppProtos.Error _error = null;
    private global::ProtoBuf.IExtension extensionObject;
    
    public LoginResponse()
    {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::AppProtos.PayloadSecurity payloadSecurity
    {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"users", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::AppProtos.User> users
    {
      get { return _users; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(LoginResponse.Status.NewUserCreated)]
    public LoginResponse.Status status
    {
      get { return _status; }
      set { _status = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::AppProtos.Error error
    {
      get { return _error; }
      set { _error = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #region Nested enum: Status
        /// <summary>
        /// Named values start at 1, so default(Status) is 0 and matches no member. ProtoEnum Value
        /// pins each number on the wire, so renumbering a member changes what peers read.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Status")]
    public enum Status
        {
            
          [global::ProtoBuf.ProtoEnum(Name=@"NewUserCreated", Value=1)]
          NewUserCreated = 1,
                  
          [global::ProtoBuf.ProtoEnum(Name=@"ExistingUserFound", Value=2)]
          ExistingUserFound = 2
        }
        
    #endregion
  }
  
}
