using AppProtos;

using System;
using System.Security;
using System.Security.Permissions;

using ProtoBuf;
using ProtoBuf.Meta;

#pragma warning disable 1591, 0612, 3021
public sealed partial class MySerializer : global::ProtoBuf.Meta.TypeModel {
private static void WriteGuildUtilityResponse(global::AppProtos.GuildUtilityResponse message, global::ProtoBuf.ProtoWriter writer) {
if((((object)message).GetType()!=typeof(global::AppProtos.GuildUtilityResponse)) && (((object)message).GetType()!=typeof(global::AppProtos.GuildUtilityResponse))) 
	global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.GuildUtilityResponse), ((object)message).GetType());
{ global::AppProtos.PayloadSecurity x = message.payloadSecurity; if(x!= null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoWriter.StartSubItem(x, writer); WritePayloadSecurity(x, writer); global::ProtoBuf.ProtoWriter.EndSubItem(st, writer); }}
{ global::AppProtos.Guild x = message.guild; if(x!= null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoWriter.StartSubItem(x, writer); WriteGuild(x, writer); global::ProtoBuf.ProtoWriter.EndSubItem(st, writer); }}
{ global::AppProtos.GuildCode x = message.retVal; if(x != global::AppProtos.GuildCode.GC_UNKNOWN) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer); switch(x) { case global::AppProtos.GuildCode.GC_UNKNOWN: global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer); break; case global::AppProtos.GuildCode.GC_ERROR_NONE: global::ProtoBuf.ProtoWriter.WriteInt32((int)2, writer); break; case global::AppProtos.GuildCode.GC_ERROR_ALREADY_IN_GUILD: global::ProtoBuf.ProtoWriter.WriteInt32((int)3, writer); break; case global::AppProtos.GuildCode.GC_ERROR_INTERNAL_SERVER: global::ProtoBuf.ProtoWriter.WriteInt32((int)4, writer); break; case global::AppProtos.GuildCode.GC_ERROR_INVALID_GUILD_NAME: global::ProtoBuf.ProtoWriter.WriteInt32((int)5, writer); break; case global::AppProtos.GuildCode.GC_ERROR_FORBIDDEN: global::ProtoBuf.ProtoWriter.WriteInt32((int)6, writer); break; case global::AppProtos.GuildCode.GC_ERROR_DB_CONNECTION_FAIL: global::ProtoBuf.ProtoWriter.WriteInt32((int)7, writer); break; case global::AppProtos.GuildCode.GC_ERROR_DB_CANNOT_FIND_IN_DB: global::ProtoBuf.ProtoWriter.WriteInt32((int)8, writer); break; case global::AppProtos.GuildCode.GC_ERROR_GUILD_HAS_EXISTS: global::ProtoBuf.ProtoWriter.WriteInt32((int)9, writer); break; case global::AppProtos.GuildCode.GC_ERROR_LEADER_NOT_ON_CREATOR: global::ProtoBuf.ProtoWriter.WriteInt32((int)10, writer); break; case global::AppProtos.GuildCode.GC_ERROR_FIRST_OPERATOR_NOT_LEADER: global::ProtoBuf.ProtoWriter.WriteInt32((int)11, writer); break; case global::AppProtos.GuildCode.GC_ERROR_FIRST_OPERATOR_NO_PERMISSION: global::ProtoBuf.ProtoWriter.WriteInt32((int)12, writer); break; case global::AppProtos.GuildCode.GC_ERROR_SECOND_OPERATOR_NO_PERMISSION: global::ProtoBuf.ProtoWriter.WriteInt32((int)13, writer); break; case global::AppProtos.GuildCode.GC_ERROR_NO_ROLE_RANK_IN_ROLE_DESC: global::ProtoBuf.ProtoWriter.WriteInt32((int)14, writer); break; case global::AppProtos.GuildCode.GC_ERROR_INITIATIVE_LEAVE_AS_LEADER: global::ProtoBuf.ProtoWriter.WriteInt32((int)15, writer); break; case global::AppProtos.GuildCode.GC_ERROR_CANNOT_SET_OFFICER_AS_LEADER: global::ProtoBuf.ProtoWriter.WriteInt32((int)16, writer); break; case global::AppProtos.GuildCode.GC_ERROR_CANNOT_EXPEL_LEADER_OR_HIGHER_RANK: global::ProtoBuf.ProtoWriter.WriteInt32((int)17, writer); break; case global::AppProtos.GuildCode.GC_ERROR_CANNOT_SET_HIGHER_RANK: global::ProtoBuf.ProtoWriter.WriteInt32((int)18, writer); break; case global::AppProtos.GuildCode.GC_ERROR_MEMBER_IN_APPLY_LIST: global::ProtoBuf.ProtoWriter.WriteInt32((int)19, writer); break; case global::AppProtos.GuildCode.GC_ERROR_GUILD_NOT_FIND: global::ProtoBuf.ProtoWriter.WriteInt32((int)20, writer); break; case global::AppProtos.GuildCode.GC_ERROR_REQUEST_ID_INVALID: global::ProtoBuf.ProtoWriter.WriteInt32((int)21, writer); break; case global::AppProtos.GuildCode.GC_ERROR_ADD_MEMBER_TO_GUILD_FAIL: global::ProtoBuf.ProtoWriter.WriteInt32((int)22, writer); break; case global::AppProtos.GuildCode.GC_ERROR_ADD_MEMBER_TO_GUILD: global::ProtoBuf.ProtoWriter.WriteInt32((int)23, writer); break; case global::AppProtos.GuildCode.GC_ERROR_NO_FANTASYPOINT: global::ProtoBuf.ProtoWriter.WriteInt32((int)24, writer); break; default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, x); break; }}}
global::ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
}
private static global::AppProtos.GuildUtilityResponse ReadGuildUtilityResponse(global::AppProtos.GuildUtilityResponse message, global::ProtoBuf.ProtoReader reader) {
global::AppProtos.GuildCode c_retVal = default(global::AppProtos.GuildCode);
int fieldNumber;
while((fieldNumber=reader.ReadFieldHeader())>0) switch(fieldNumber) {
case 1: {
if(message == null) { message = new global::AppProtos.GuildUtilityResponse(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
{ global::AppProtos.PayloadSecurity oldptr = message.payloadSecurity; global::AppProtos.PayloadSecurity x = oldptr; global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoReader.StartSubItem(reader); x = MySerializer.ReadPayloadSecurity(x, reader); global::ProtoBuf.ProtoReader.EndSubItem(st, reader); if(x!= null) { message.payloadSecurity = x;}}
continue; }
case 2: {
if(message == null) { message = new global::AppProtos.GuildUtilityResponse(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
{ global::AppProtos.Guild oldptr = message.guild; global::AppProtos.Guild x = oldptr; global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoReader.StartSubItem(reader); x = MySerializer.ReadGuild(x, reader); global::ProtoBuf.ProtoReader.EndSubItem(st, reader); if(x!= null) { message.guild = x;}}
continue; }
case 3: {
if(message == null) { message = new global::AppProtos.GuildUtilityResponse(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
int i = reader.ReadInt32();
switch(i) {
case 1: c_retVal = global::AppProtos.GuildCode.GC_UNKNOWN; break;
case 2: c_retVal = global::AppProtos.GuildCode.GC_ERROR_NONE; break;
case 3: c_retVal = global::AppProtos.GuildCode.GC_ERROR_ALREADY_IN_GUILD; break;
case 4: c_retVal = global::AppProtos.GuildCode.GC_ERROR_INTERNAL_SERVER; break;
case 5: c_retVal = global::AppProtos.GuildCode.GC_ERROR_INVALID_GUILD_NAME; break;
case 6: c_retVal = global::AppProtos.GuildCode.GC_ERROR_FORBIDDEN; break;
case 7: c_retVal = global::AppProtos.GuildCode.GC_ERROR_DB_CONNECTION_FAIL; break;
case 8: c_retVal = global::AppProtos.GuildCode.GC_ERROR_DB_CANNOT_FIND_IN_DB; break;
case 9: c_retVal = global::AppProtos.GuildCode.GC_ERROR_GUILD_HAS_EXISTS; break;
case 10: c_retVal = global::AppProtos.GuildCode.GC_ERROR_LEADER_NOT_ON_CREATOR; break;
case 11: c_retVal = global::AppProtos.GuildCode.GC_ERROR_FIRST_OPERATOR_NOT_LEADER; break;
case 12: c_retVal = global::AppProtos.GuildCode.GC_ERROR_FIRST_OPERATOR_NO_PERMISSION; break;
case 13: c_retVal = global::AppProtos.GuildCode.GC_ERROR_SECOND_OPERATOR_NO_PERMISSION; break;
case 14: c_retVal = global::AppProtos.GuildCode.GC_ERROR_NO_ROLE_RANK_IN_ROLE_DESC; break;
case 15: c_retVal = global::AppProtos.GuildCode.GC_ERROR_INITIATIVE_LEAVE_AS_LEADER; break;
case 16: c_retVal = global::AppProtos.GuildCode.GC_ERROR_CANNOT_SET_OFFICER_AS_LEADER; break;
case 17: c_retVal = global::AppProtos.GuildCode.GC_ERROR_CANNOT_EXPEL_LEADER_OR_HIGHER_RANK; break;
case 18: c_retVal = global::AppProtos.GuildCode.GC_ERROR_CANNOT_SET_HIGHER_RANK; break;
case 19: c_retVal = global::AppProtos.GuildCode.GC_ERROR_MEMBER_IN_APPLY_LIST; break;
case 20: c_retVal = global::AppProtos.GuildCode.GC_ERROR_GUILD_NOT_FIND; break;
case 21: c_retVal = global::AppProtos.GuildCode.GC_ERROR_REQUEST_ID_INVALID; break;
case 22: c_retVal = global::AppProtos.GuildCode.GC_ERROR_ADD_MEMBER_TO_GUILD_FAIL; break;
case 23: c_retVal = global::AppProtos.GuildCode.GC_ERROR_ADD_MEMBER_TO_GUILD; break;
case 24: c_retVal = global::AppProtos.GuildCode.GC_ERROR_NO_FANTASYPOINT; break;
default: reader.ThrowEnumException(typeof(global::AppProtos.GuildCode), i); break;
}
message.retVal = c_retVal;
continue; }
default: {
if(message == null) { message = new global::AppProtos.GuildUtilityResponse(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
reader.AppendExtensionData(message);
break; }}
if (message == null) { message = new global::AppProtos.GuildUtilityResponse(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
return message;
}
private static void WriteGvsValidationRequest(global::AppProtos.GvsValidationRequest message, global::ProtoBuf.ProtoWriter writer) {
if((((object)message).GetType()!=typeof(global::AppProtos.GvsValidationRequest)) && (((object)message).GetType()!=typeof(global::AppProtos.GvsValidationRequest))) 
	global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.GvsValidationRequest), ((object)message).GetType());
{ global::AppProtos.PayloadSecurity x = message.payloadSecurity; if(x!= null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoWriter.StartSubItem(x, writer); WritePayloadSecurity(x, writer); global::ProtoBuf.ProtoWriter.EndSubItem(st, writer); }}
{ global::AppProtos.AppstoreIapValidationRequest x = message.appstoreIapValidationRequest; if(x!= null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoWriter.StartSubItem(x, writer); WriteAppstoreIapValidationRequest(x, writer); global::ProtoBuf.ProtoWriter.EndSubItem(st, writer); }}
{ global::AppProtos.GoogleplayIapValidationRequest x = message.googleplayIapValidationRequest; if(x!= null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoWriter.StartSubItem(x, writer); WriteGoogleplayIapValidationRequest(x, writer); global::ProtoBuf.ProtoWriter.EndSubItem(st, writer); }}
global::ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
}
private static global::AppProtos.GvsValidationRequest ReadGvsValidationRequest(global::AppProtos.GvsValidationRequest message, global::ProtoBuf.ProtoReader reader) {
int fieldNumber;
while((fieldNumber=reader.ReadFieldHeader())>0) switch(fieldNumber) {
case 1: {
if(message == null) { message = new global::AppProtos.GvsValidationRequest(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
{ global::AppProtos.PayloadSecurity oldptr = message.payloadSecurity; global::AppProtos.PayloadSecurity x = oldptr; global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoReader.StartSubItem(reader); x = MySerializer.ReadPayloadSecurity(x, reader); global::ProtoBuf.ProtoReader.EndSubItem(st, reader); if(x!= null) { message.payloadSecurity = x;}}
continue; }
case 2: {
if(message == null) { message = new global::AppProtos.GvsValidationRequest(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
{ global::AppProtos.AppstoreIapValidationRequest oldptr = message.appstoreIapValidationRequest; global::AppProtos.AppstoreIapValidationRequest x = oldptr; global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoReader.StartSubItem(reader); x = MySerializer.ReadAppstoreIapValidationRequest(x, reader); global::ProtoBuf.ProtoReader.EndSubItem(st, reader); if(x!= null) { message.appstoreIapValidationRequest = x;}}
continue; }
case 3: {
if(message == null) { message = new global::AppProtos.GvsValidationRequest(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
{ global::AppProtos.GoogleplayIapValidationRequest oldptr = message.googleplayIapValidationRequest; global::AppProtos.GoogleplayIapValidationRequest x = oldptr; global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoReader.StartSubItem(reader); x = MySerializer.ReadGoogleplayIapValidationRequest(x, reader); global::ProtoBuf.ProtoReader.EndSubItem(st, reader); if(x!= null) { message.googleplayIapValidationRequest = x;}}
continue; }
default: {
if(message == null) { message = new global::AppProtos.GvsValidationRequest(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
reader.AppendExtensionData(message);
break; }}
if (message == null) { message = new global::AppProtos.GvsValidationRequest(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
return message;
}
private static void WriteGvsValidationResponse(global::AppProtos.GvsValidationResponse message, global::ProtoBuf.ProtoWriter writer) {
if((((object)message).GetType()!=typeof(global::AppProtos.GvsValidationResponse)) && (((object)message).GetType()!=typeof(global::AppProtos.GvsValidationResponse))) 
	global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.GvsValidationResponse), ((object)message).GetType());
{ global::AppProtos.PayloadSecurity x = message.payloadSecurity; if(x!= null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoWriter.StartSubItem(x, writer); WritePayloadSecurity(x, writer); global::ProtoBuf.ProtoWriter.EndSubItem(st, writer); }}
{ global::AppProtos.Error x = message.error; if(x!= null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoWriter.StartSubItem(x, writer); WriteError(x, writer); global::ProtoBuf.ProtoWriter.EndSubItem(st, writer); }}
{ bool x = message.success; if(x) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteBoolean(x, writer); }}
{ global::AppProtos.ErrorCode x = message.gvsErrorCode; if(x != global::AppProtos.ErrorCode.EC_ERROR_UNKNOWN) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer); switch(x) { case global::AppProtos.ErrorCode.EC_ERROR_UNKNOWN: global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer); break; case global::AppProtos.ErrorCode.EC_ERROR_NONE: global::ProtoBuf.ProtoWriter.WriteInt32((int)2, writer); break; case global::AppProtos.ErrorCode.EC_ERROR_INVALID_PARAMETER: global::ProtoBuf.ProtoWriter.WriteInt32((int)3, writer); break; case global::AppProtos.ErrorCode.EC_ERROR_INVALID_TOKEN: global::ProtoBuf.ProtoWriter.WriteInt32((int)4, writer); break; case global::AppProtos.ErrorCode.EC_ERROR_EXPIRED_TOKEN: global::ProtoBuf.ProtoWriter.WriteInt32((int)5, writer); break; case global::AppProtos.ErrorCode.EC_ERROR_WRONG_PACKAGE: global::ProtoBuf.ProtoWriter.WriteInt32((int)6, writer); break; case global::AppProtos.ErrorCode.EC_ERROR_WRONG_DEVICE: global::ProtoBuf.ProtoWriter.WriteInt32((int)7, writer); break; case global::AppProtos.ErrorCode.EC_ERROR_INVALID_USER: global::ProtoBuf.ProtoWriter.WriteInt32((int)8, writer); break; case global::AppProtos.ErrorCode.EC_ERROR_FAIL_GOOGLE_ACCESS: global::ProtoBuf.ProtoWriter.WriteInt32((int)9, writer); break; case global::AppProtos.ErrorCode.EC_ERROR_FAIL_GUILD_ACCESS: global::ProtoBuf.ProtoWriter.WriteInt32((int)10, writer); break; case global::AppProtos.ErrorCode.EC_ERROR_INVALID_PAYMENT: global::ProtoBuf.ProtoWriter.WriteInt32((int)11, writer); break; case global::AppProtos.ErrorCode.EC_ERROR_MODIFIED_PAYMENT: global::ProtoBuf.ProtoWriter.WriteInt32((int)12, writer); break; case global::AppProtos.ErrorCode.EC_ERROR_INTERNAL_SERVER: global::ProtoBuf.ProtoWriter.WriteInt32((int)13, writer); break; default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, x); break; }}}
{ long x = message.hardCurrency; if(x != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteInt64(x, writer); }}
{ long x = message.softCurrency; if(x != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteInt64(x, writer); }}
global::ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
}
private static global::AppProtos.GvsValidationResponse ReadGvsValidationResponse(global::AppProtos.GvsValidationResponse message, global::ProtoBuf.ProtoReader reader) {
global::AppProtos.ErrorCode c_gvsErrorCode = default(global::AppProtos.ErrorCode);
int fieldNumber;
while((fieldNumber=reader.ReadFieldHeader())>0) switch(fieldNumber) {
case 1: {
if(message == null) { message = new global::AppProtos.GvsValidationResponse(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
{ global::AppProtos.PayloadSecurity oldptr = message.payloadSecurity; global::AppProtos.PayloadSecurity x = oldptr; global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoReader.StartSubItem(reader); x = MySerializer.ReadPayloadSecurity(x, reader); global::ProtoBuf.ProtoReader.EndSubItem(st, reader); if(x!= null) { message.payloadSecurity = x;}}
continue; }
case 2: {
if(message == null) { message = new global::AppProtos.GvsValidationResponse(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
{ global::AppProtos.Error oldptr = message.error; global::AppProtos.Error x = oldptr; global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoReader.StartSubItem(reader); x = MySerializer.ReadError(x, reader); global::ProtoBuf.ProtoReader.EndSubItem(st, reader); if(x!= null) { message.error = x;}}
continue; }
case 3: {
if(message == null) { message = new global::AppProtos.GvsValidationResponse(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
bool x = reader.ReadBoolean();
message.success = x;
continue; }
case 4: {
if(message == null) { message = new global::AppProtos.GvsValidationResponse(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
int i = reader.ReadInt32();
switch(i) {
case 1: c_gvsErrorCode = global::AppProtos.ErrorCode.EC_ERROR_UNKNOWN; break;
case 2: c_gvsErrorCode = global::AppProtos.ErrorCode.EC_ERROR_NONE; break;
case 3: c_gvsErrorCode = global::AppProtos.ErrorCode.EC_ERROR_INVALID_PARAMETER; break;
case 4: c_gvsErrorCode = global::AppProtos.ErrorCode.EC_ERROR_INVALID_TOKEN; break;
case 5: c_gvsErrorCode = global::AppProtos.ErrorCode.EC_ERROR_EXPIRED_TOKEN; break;
case 6: c_gvsErrorCode = global::AppProtos.ErrorCode.EC_ERROR_WRONG_PACKAGE; break;
case 7: c_gvsErrorCode = global::AppProtos.ErrorCode.EC_ERROR_WRONG_DEVICE; break;
case 8: c_gvsErrorCode = global::AppProtos.ErrorCode.EC_ERROR_INVALID_USER; break;
case 9: c_gvsErrorCode = global::AppProtos.ErrorCode.EC_ERROR_FAIL_GOOGLE_ACCESS; break;
case 10: c_gvsErrorCode = global::AppProtos.ErrorCode.EC_ERROR_FAIL_GUILD_ACCESS; break;
case 11: c_gvsErrorCode = global::AppProtos.ErrorCode.EC_ERROR_INVALID_PAYMENT; break;
case 12: c_gvsErrorCode = global::AppProtos.ErrorCode.EC_ERROR_MODIFIED_PAYMENT; break;
case 13: c_gvsErrorCode = global::AppProtos.ErrorCode.EC_ERROR_INTERNAL_SERVER; break;
default: reader.ThrowEnumException(typeof(global::AppProtos.ErrorCode), i); break;
}
message.gvsErrorCode = c_gvsErrorCode;
continue; }
case 5: {
if(message == null) { message = new global::AppProtos.GvsValidationResponse(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
long x = reader.ReadInt64();
message.hardCurrency = x;
continue; }
case 6: {
if(message == null) { message = new global::AppProtos.GvsValidationResponse(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
long x = reader.ReadInt64();
message.softCurrency = x;
continue; }
default: {
if(message == null) { message = new global::AppProtos.GvsValidationResponse(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
reader.AppendExtensionData(message);
break; }}
if (message == null) { message = new global::AppProtos.GvsValidationResponse(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
return message;
}
private static void WriteIapAttribute(global::AppProtos.IapAttribute message, global::ProtoBuf.ProtoWriter writer) {
if((((object)message).GetType()!=typeof(global::AppProtos.IapAttribute)) && (((object)message).GetType()!=typeof(global::AppProtos.IapAttribute))) 
	global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.IapAttribute), ((object)message).GetType());
{ string x = message.type; if(x == default(string)) {} else if(x != string.Empty) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.ProtoWriter.WriteString(x, writer); }}
{ string x = message.value; if(x == default(string)) {} else if(x != string.Empty) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.ProtoWriter.WriteString(x, writer); }}
global::ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
}
private static global::AppProtos.IapAttribute ReadIapAttribute(global::AppProtos.IapAttribute message, global::ProtoBuf.ProtoReader reader) {
int fieldNumber;
while((fieldNumber=reader.ReadFieldHeader())>0) switch(fieldNumber) {
case 1: {
if(message == null) { message = new global::AppProtos.IapAttribute(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
string x = reader.ReadString();
if (x != null) message.type = x;
continue; }
case 2: {
if(message == null) { message = new global::AppProtos.IapAttribute(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
string x = reader.ReadString();
if (x != null) message.value = x;
continue; }
default: {
if(message == null) { message = new global::AppProtos.IapAttribute(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
reader.AppendExtensionData(message);
break; }}
if (message == null) { message = new global::AppProtos.IapAttribute(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
return message;
}
private static void WriteIdentifierV2(global::AppProtos.IdentifierV2 message, global::ProtoBuf.ProtoWriter writer) {
if((((object)message).GetType()!=typeof(global::AppProtos.IdentifierV2)) && (((object)message).GetType()!=typeof(global::AppProtos.IdentifierV2))) 
	global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.IdentifierV2), ((object)message).GetType());
{ global::AppProtos.IapAttribute x = message.deviceAttribute; if(x!= null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoWriter.StartSubItem(x, writer); WriteIapAttribute(x, writer); global::ProtoBuf.ProtoWriter.EndSubItem(st, writer); }}
{ global::AppProtos.IapAttribute x = message.userAttribute; if(x!= null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoWriter.StartSubItem(x, writer); WriteIapAttribute(x, writer); global::ProtoBuf.ProtoWriter.EndSubItem(st, writer); }}
global::ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
}
private static global::AppProtos.IdentifierV2 ReadIdentifierV2(global::AppProtos.IdentifierV2 message, global::ProtoBuf.ProtoReader reader) {
int fieldNumber;
while((fieldNumber=reader.ReadFieldHeader())>0) switch(fieldNumber) {
case 1: {
if(message == null) { message = new global::AppProtos.IdentifierV2(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
{ global::AppProtos.IapAttribute oldptr = message.deviceAttribute; global::AppProtos.IapAttribute x = oldptr; global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoReader.StartSubItem(reader); x = MySerializer.ReadIapAttribute(x, reader); global::ProtoBuf.ProtoReader.EndSubItem(st, reader); if(x!= null) { message.deviceAttribute = x;}}
continue; }
case 2: {
if(message == null) { message = new global::AppProtos.IdentifierV2(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
{ global::AppProtos.IapAttribute oldptr = message.userAttribute; global::AppProtos.IapAttribute x = oldptr; global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoReader.StartSubItem(reader); x = MySerializer.ReadIapAttribute(x, reader); global::ProtoBuf.ProtoReader.EndSubItem(st, reader); if(x!= null) { message.userAttribute = x;}}
continue; }
default: {
if(message == null) { message = new global::AppProtos.IdentifierV2(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
reader.AppendExtensionData(message);
break; }}
if (message == null) { message = new global::AppProtos.IdentifierV2(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
return message;
}
}
