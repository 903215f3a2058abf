/*
 * Converts several AppProtos message types to and from the protobuf wire format through
 * protobuf-net's ProtoWriter and ProtoReader, with one Write and one Read method per type. Each
 * Write method emits the known fields in ascending field-number order and skips fields that hold
 * their default, then appends any unknown fields stored on the message. Each Read method loops
 * over field headers and creates the message only when it needs one. It merges nested messages
 * into any child already present and maps enum wire numbers through explicit switches. Nested
 * messages are handled by calling the matching Write or Read method of the same class inside a
 * StartSubItem/EndSubItem pair, so PayloadSecurity, Guild, Error and IapAttribute data flow
 * through those helpers.
 */
using AppProtos;

using System;
using System.Security;
using System.Security.Permissions;

using ProtoBuf;
using ProtoBuf.Meta;

#pragma warning disable 1591, 0612, 3021
public sealed partial class MySerializer : global::ProtoBuf.Meta.TypeModel {
/// <summary>
/// Writes up to three fields of a GuildUtilityResponse. payloadSecurity is field 1 and guild is
/// field 2; each is length-delimited and written only when non-null. retVal is varint field 3 and
/// is written only when it differs from SUCCESS. Each nested message is bracketed by StartSubItem
/// and EndSubItem so its byte length is prefixed, and the child's own Write method fills the
/// bracket. Because SUCCESS is never written, a reader that receives no field 3 leaves retVal as it
/// already was.
/// </summary>
private static void WriteGuildUtilityResponse(global::AppProtos.GuildUtilityResponse message, global::ProtoBuf.ProtoWriter writer) {
// Only an instance whose runtime type is exactly GuildUtilityResponse passes; a derived type is
// reported through ThrowUnexpectedSubtype instead of being written with only the base fields. A
// null message fails at the GetType call, so callers must pass a non-null instance.
if((((object)message).GetType()!=typeof(global::AppProtos.GuildUtilityResponse)) && (((object)message).GetType()!=typeof(global::AppProtos.GuildUtilityResponse))) 
	global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.GuildUtilityResponse), ((object)message).GetType());
{ global::AppProtos.PayloadSecurity x = message.payloadSecurity; if(x!= null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoWriter.StartSubItem(x, writer); WritePayloadSecurity(x, writer); global::ProtoBuf.ProtoWriter.EndSubItem(st, writer); }}
{ global::AppProtos.Guild x = message.guild; if(x!= null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoWriter.StartSubItem(x, writer); WriteGuild(x, writer); global::ProtoBuf.ProtoWriter.EndSubItem(st, writer); }}
{ global::AppProtos.GuildCode x = message.retVal; if(x != global::AppProtos.GuildCode.SUCCESS) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer); switch(x) { case global::AppProtos.GuildCode.SUCCESS: global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer); break; case global::AppProtos.GuildCode.UNKNOW_REQ: global::ProtoBuf.ProtoWriter.WriteInt32((int)2, writer); break; case global::AppProtos.GuildCode.ILLEGAL: global::ProtoBuf.ProtoWriter.WriteInt32((int)3, writer); break; case global::AppProtos.GuildCode.ALREADY_EXIST: global::ProtoBuf.ProtoWriter.WriteInt32((int)4, writer); break; case global::AppProtos.GuildCode.ALREADY_IN_GUILD: global::ProtoBuf.ProtoWriter.WriteInt32((int)5, writer); break; case global::AppProtos.GuildCode.CAN_NOT_FIND_CUR_USER: global::ProtoBuf.ProtoWriter.WriteInt32((int)6, writer); break; case global::AppProtos.GuildCode.GUILD_NOT_EXIST: global::ProtoBuf.ProtoWriter.WriteInt32((int)7, writer); break; case global::AppProtos.GuildCode.WAIT_FOR_APPROVED: global::ProtoBuf.ProtoWriter.WriteInt32((int)8, writer); break; case global::AppProtos.GuildCode.NOT_IN_GUILD: global::ProtoBuf.ProtoWriter.WriteInt32((int)9, writer); break; case global::AppProtos.GuildCode.INVALID_GUILD_NAME: global::ProtoBuf.ProtoWriter.WriteInt32((int)10, writer); break; case global::AppProtos.GuildCode.CAN_NOT_FIND_TARGET_USER: global::ProtoBuf.ProtoWriter.WriteInt32((int)11, writer); break; case global::AppProtos.GuildCode.TARGET_USER_NOT_IN_GUILD: global::ProtoBuf.ProtoWriter.WriteInt32((int)12, writer); break; case global::AppProtos.GuildCode.NOT_IN_APPLICATION: global::ProtoBuf.ProtoWriter.WriteInt32((int)13, writer); break; case global::AppProtos.GuildCode.INVALID_APPLICATION: global::ProtoBuf.ProtoWriter.WriteInt32((int)14, writer); break; case global::AppProtos.GuildCode.ONLY_MEMBER_CAN_BE_KICKED_OUT: global::ProtoBuf.ProtoWriter.WriteInt32((int)15, writer); break; case global::AppProtos.GuildCode.FOUNDER_CAN_NOT_BE_PROMOTED: global::ProtoBuf.ProtoWriter.WriteInt32((int)16, writer); break; case global::AppProtos.GuildCode.FOUNDER_CAN_NOT_BE_DEMOTED: global::ProtoBuf.ProtoWriter.WriteInt32((int)17, writer); break; case global::AppProtos.GuildCode.MEMBER_CAN_NOT_BE_DEMOTED: global::ProtoBuf.ProtoWriter.WriteInt32((int)18, writer); break; case global::AppProtos.GuildCode.NEED_UPDATE: global::ProtoBuf.ProtoWriter.WriteInt32((int)19, writer); break; case global::AppProtos.GuildCode.NO_UPDATE: global::ProtoBuf.ProtoWriter.WriteInt32((int)20, writer); break; case global::AppProtos.GuildCode.IS_BANNED: global::ProtoBuf.ProtoWriter.WriteInt32((int)21, writer); break; case global::AppProtos.GuildCode.TARGET_USER_ALREADY_IN_GUILD: global::ProtoBuf.ProtoWriter.WriteInt32((int)22, writer); break; case global::AppProtos.GuildCode.GUILD_IS_FULL: global::ProtoBuf.ProtoWriter.WriteInt32((int)23, writer); break; case global::AppProtos.GuildCode.SERVER_IS_BUSY: global::ProtoBuf.ProtoWriter.WriteInt32((int)24, writer); break; default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, x); break; }}}
// Unknown fields captured by the reader through AppendExtensionData are re-emitted here after
// fields 1 to 3, so a message that is read and written again keeps fields this class does not map.
global::ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
}
/// <summary>
/// Fills message when one is passed, or builds a new one when first needed, and returns it; passing
/// an existing instance merges the stream into it, so fields absent from the stream keep their
/// prior values.
/// </summary>
private static global::AppProtos.GuildUtilityResponse ReadGuildUtilityResponse(global::AppProtos.GuildUtilityResponse message, global::ProtoBuf.ProtoReader reader) {
// Staging slot for the decoded GuildCode; each field-3 occurrence overwrites it before it is
// copied to message.retVal, so a repeated field 3 ends with its last value.
global::AppProtos.GuildCode c_retVal = default(global::AppProtos.GuildCode);
int fieldNumber;
// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the loop;
// each known case uses continue to fetch the next header directly.
while((fieldNumber=reader.ReadFieldHeader())>0) switch(fieldNumber) {
// StartSubItem limits ReadPayloadSecurity to the child's length-delimited bytes, and EndSubItem
// returns the reader to the outer message before the loop resumes.
case 1: {
// The message is created only when a field actually arrives, and NoteObject registers the new
// instance with the reader right after construction, before any child data is read into it.
if(message == null) { message = new global::AppProtos.GuildUtilityResponse(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
{ global::AppProtos.PayloadSecurity oldptr = message.payloadSecurity; global::AppProtos.PayloadSecurity x = oldptr; global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoReader.StartSubItem(reader); x = MySerializer.ReadPayloadSecurity(x, reader); global::ProtoBuf.ProtoReader.EndSubItem(st, reader); if(x!= null) { message.payloadSecurity = x;}}
continue; }
// The current guild is handed to ReadGuild, so a second occurrence of field 2 merges into the same
// object; the property is replaced only when the child reader returns non-null.
case 2: {
if(message == null) { message = new global::AppProtos.GuildUtilityResponse(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
{ global::AppProtos.Guild oldptr = message.guild; global::AppProtos.Guild x = oldptr; global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoReader.StartSubItem(reader); x = MySerializer.ReadGuild(x, reader); global::ProtoBuf.ProtoReader.EndSubItem(st, reader); if(x!= null) { message.guild = x;}}
continue; }
case 3: {
if(message == null) { message = new global::AppProtos.GuildUtilityResponse(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
// Maps the varint by explicit wire number, not by the C# enum's numeric value; for example, the
// bytes 0x18 0x17 (field 3, varint 23) decode to GUILD_IS_FULL.
int i = reader.ReadInt32();
switch(i) {
case 1: c_retVal = global::AppProtos.GuildCode.SUCCESS; break;
case 2: c_retVal = global::AppProtos.GuildCode.UNKNOW_REQ; break;
case 3: c_retVal = global::AppProtos.GuildCode.ILLEGAL; break;
case 4: c_retVal = global::AppProtos.GuildCode.ALREADY_EXIST; break;
case 5: c_retVal = global::AppProtos.GuildCode.ALREADY_IN_GUILD; break;
case 6: c_retVal = global::AppProtos.GuildCode.CAN_NOT_FIND_CUR_USER; break;
case 7: c_retVal = global::AppProtos.GuildCode.GUILD_NOT_EXIST; break;
case 8: c_retVal = global::AppProtos.GuildCode.WAIT_FOR_APPROVED; break;
case 9: c_retVal = global::AppProtos.GuildCode.NOT_IN_GUILD; break;
case 10: c_retVal = global::AppProtos.GuildCode.INVALID_GUILD_NAME; break;
case 11: c_retVal = global::AppProtos.GuildCode.CAN_NOT_FIND_TARGET_USER; break;
case 12: c_retVal = global::AppProtos.GuildCode.TARGET_USER_NOT_IN_GUILD; break;
case 13: c_retVal = global::AppProtos.GuildCode.NOT_IN_APPLICATION; break;
case 14: c_retVal = global::AppProtos.GuildCode.INVALID_APPLICATION; break;
case 15: c_retVal = global::AppProtos.GuildCode.ONLY_MEMBER_CAN_BE_KICKED_OUT; break;
case 16: c_retVal = global::AppProtos.GuildCode.FOUNDER_CAN_NOT_BE_PROMOTED; break;
case 17: c_retVal = global::AppProtos.GuildCode.FOUNDER_CAN_NOT_BE_DEMOTED; break;
case 18: c_retVal = global::AppProtos.GuildCode.MEMBER_CAN_NOT_BE_DEMOTED; break;
case 19: c_retVal = global::AppProtos.GuildCode.NEED_UPDATE; break;
case 20: c_retVal = global::AppProtos.GuildCode.NO_UPDATE; break;
case 21: c_retVal = global::AppProtos.GuildCode.IS_BANNED; break;
case 22: c_retVal = global::AppProtos.GuildCode.TARGET_USER_ALREADY_IN_GUILD; break;
case 23: c_retVal = global::AppProtos.GuildCode.GUILD_IS_FULL; break;
case 24: c_retVal = global::AppProtos.GuildCode.SERVER_IS_BUSY; break;
// A number outside 1 to 24 is reported through ThrowEnumException with the GuildCode type and the
// raw value.
default: reader.ThrowEnumException(typeof(global::AppProtos.GuildCode), i); break;
}
message.retVal = c_retVal;
continue; }
default: {
if(message == null) { message = new global::AppProtos.GuildUtilityResponse(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
// Any other field number is stored through AppendExtensionData rather than dropped; the break only
// leaves the switch, so the while loop goes on to the next header.
reader.AppendExtensionData(message);
break; }}
// Covers an empty stream or sub-item: with no fields the loop never creates the message, so this
// line guarantees a non-null result.
if (message == null) { message = new global::AppProtos.GuildUtilityResponse(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
return message;
}
/// <summary>
/// Writes up to three length-delimited child messages, each only when non-null: payloadSecurity as
/// field 1, appstoreIapValidationRequest as field 2 and googleplayIapValidationRequest as field 3.
/// Both store requests are written if both are set, because nothing here makes them exclusive.
/// </summary>
private static void WriteGvsValidationRequest(global::AppProtos.GvsValidationRequest message, global::ProtoBuf.ProtoWriter writer) {
// Applies the same exact-type precondition as the other writers; a null message fails at GetType.
if((((object)message).GetType()!=typeof(global::AppProtos.GvsValidationRequest)) && (((object)message).GetType()!=typeof(global::AppProtos.GvsValidationRequest))) 
	global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.GvsValidationRequest), ((object)message).GetType());
{ global::AppProtos.PayloadSecurity x = message.payloadSecurity; if(x!= null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoWriter.StartSubItem(x, writer); WritePayloadSecurity(x, writer); global::ProtoBuf.ProtoWriter.EndSubItem(st, writer); }}
{ global::AppProtos.AppstoreIapValidationRequest x = message.appstoreIapValidationRequest; if(x!= null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoWriter.StartSubItem(x, writer); WriteAppstoreIapValidationRequest(x, writer); global::ProtoBuf.ProtoWriter.EndSubItem(st, writer); }}
{ global::AppProtos.GoogleplayIapValidationRequest x = message.googleplayIapValidationRequest; if(x!= null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoWriter.StartSubItem(x, writer); WriteGoogleplayIapValidationRequest(x, writer); global::ProtoBuf.ProtoWriter.EndSubItem(st, writer); }}
// Re-emits unknown fields kept from an earlier read, after field 3.
global::ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
}
/// <summary>
/// Mirrors WriteGvsValidationRequest. Each child is read into the existing child object when one is
/// present. The message itself is created on the first field, or at the end if the input is empty.
/// </summary>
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
// Field 3 fills googleplayIapValidationRequest independently of field 2, so an input carrying both
// leaves both set.
case 3: {
if(message == null) { message = new global::AppProtos.GvsValidationRequest(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
{ global::AppProtos.GoogleplayIapValidationRequest oldptr = message.googleplayIapValidationRequest; global::AppProtos.GoogleplayIapValidationRequest x = oldptr; global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoReader.StartSubItem(reader); x = MySerializer.ReadGoogleplayIapValidationRequest(x, reader); global::ProtoBuf.ProtoReader.EndSubItem(st, reader); if(x!= null) { message.googleplayIapValidationRequest = x;}}
continue; }
default: {
if(message == null) { message = new global::AppProtos.GvsValidationRequest(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
// Unknown fields are kept on the message so the writer can append them again.
reader.AppendExtensionData(message);
break; }}
if (message == null) { message = new global::AppProtos.GvsValidationRequest(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
return message;
}
/// <summary>
/// Writes fields 1 to 6 in order and omits each one that holds its default: null for
/// payloadSecurity and error, false for success, BAD_REQUEST_PARAM for gvsErrorCode, and zero for
/// hardCurrency and softCurrency. gvsErrorCode goes through an explicit switch that maps each
/// ErrorCode to wire numbers 1 to 13; any other value goes to ThrowEnumException. The two
/// currencies are written as Int64 varints, so a hardCurrency of 300 becomes header 0x28 followed
/// by 0xAC 0x02.
/// </summary>
private static void WriteGvsValidationResponse(global::AppProtos.GvsValidationResponse message, global::ProtoBuf.ProtoWriter writer) {
if((((object)message).GetType()!=typeof(global::AppProtos.GvsValidationResponse)) && (((object)message).GetType()!=typeof(global::AppProtos.GvsValidationResponse))) 
	global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.GvsValidationResponse), ((object)message).GetType());
{ global::AppProtos.PayloadSecurity x = message.payloadSecurity; if(x!= null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoWriter.StartSubItem(x, writer); WritePayloadSecurity(x, writer); global::ProtoBuf.ProtoWriter.EndSubItem(st, writer); }}
{ global::AppProtos.Error x = message.error; if(x!= null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoWriter.StartSubItem(x, writer); WriteError(x, writer); global::ProtoBuf.ProtoWriter.EndSubItem(st, writer); }}
{ bool x = message.success; if(x) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteBoolean(x, writer); }}
{ global::AppProtos.ErrorCode x = message.gvsErrorCode; if(x != global::AppProtos.ErrorCode.BAD_REQUEST_PARAM) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer); switch(x) { case global::AppProtos.ErrorCode.BAD_REQUEST_PARAM: global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer); break; case global::AppProtos.ErrorCode.UNSUPPORTED_STORE: global::ProtoBuf.ProtoWriter.WriteInt32((int)2, writer); break; case global::AppProtos.ErrorCode.GAME_NOT_FOUND: global::ProtoBuf.ProtoWriter.WriteInt32((int)3, writer); break; case global::AppProtos.ErrorCode.COULD_NOT_PARSE_RECEIPT: global::ProtoBuf.ProtoWriter.WriteInt32((int)4, writer); break; case global::AppProtos.ErrorCode.COULD_NOT_COMMUNICATE_WITH_STORE: global::ProtoBuf.ProtoWriter.WriteInt32((int)5, writer); break; case global::AppProtos.ErrorCode.ERROR_FROM_STORE: global::ProtoBuf.ProtoWriter.WriteInt32((int)6, writer); break; case global::AppProtos.ErrorCode.DATABASE_ERROR: global::ProtoBuf.ProtoWriter.WriteInt32((int)7, writer); break; case global::AppProtos.ErrorCode.UNKNOWN_ERROR: global::ProtoBuf.ProtoWriter.WriteInt32((int)8, writer); break; case global::AppProtos.ErrorCode.PLAYER_MISMATCH: global::ProtoBuf.ProtoWriter.WriteInt32((int)9, writer); break; case global::AppProtos.ErrorCode.DATA_MISMATCH: global::ProtoBuf.ProtoWriter.WriteInt32((int)10, writer); break; case global::AppProtos.ErrorCode.RECEIPT_NOT_VALIDATED: global::ProtoBuf.ProtoWriter.WriteInt32((int)11, writer); break; case global::AppProtos.ErrorCode.RECEIPT_INVALID: global::ProtoBuf.ProtoWriter.WriteInt32((int)12, writer); break; case global::AppProtos.ErrorCode.RECEIPT_ALREADY_CONSUMED: global::ProtoBuf.ProtoWriter.WriteInt32((int)13, writer); break; default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, x); break; }}}
{ long x = message.hardCurrency; if(x != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteInt64(x, writer); }}
{ long x = message.softCurrency; if(x != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteInt64(x, writer); }}
// Extension data goes last, after the currency fields.
global::ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
}
/// <summary>
/// Reads fields 1 to 6 into a new or existing GvsValidationResponse; scalar fields overwrite the
/// property directly, while child messages merge into any child already present.
/// </summary>
private static global::AppProtos.GvsValidationResponse ReadGvsValidationResponse(global::AppProtos.GvsValidationResponse message, global::ProtoBuf.ProtoReader reader) {
// Staging slot for the decoded ErrorCode. Because the writer omits BAD_REQUEST_PARAM, a response
// sent with that code carries no field 4, and message.gvsErrorCode keeps whatever value the
// instance already held.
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
// A missing field 3 stands for false because the writer omits false; a present field sets success
// to the decoded value.
bool x = reader.ReadBoolean();
message.success = x;
continue; }
case 4: {
if(message == null) { message = new global::AppProtos.GvsValidationResponse(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
// Wire numbers 1 to 13 map to ErrorCode members through the switch; for example, varint 12 yields
// RECEIPT_INVALID, while 0 or 14 is passed to ThrowEnumException.
int i = reader.ReadInt32();
switch(i) {
case 1: c_gvsErrorCode = global::AppProtos.ErrorCode.BAD_REQUEST_PARAM; break;
case 2: c_gvsErrorCode = global::AppProtos.ErrorCode.UNSUPPORTED_STORE; break;
case 3: c_gvsErrorCode = global::AppProtos.ErrorCode.GAME_NOT_FOUND; break;
case 4: c_gvsErrorCode = global::AppProtos.ErrorCode.COULD_NOT_PARSE_RECEIPT; break;
case 5: c_gvsErrorCode = global::AppProtos.ErrorCode.COULD_NOT_COMMUNICATE_WITH_STORE; break;
case 6: c_gvsErrorCode = global::AppProtos.ErrorCode.ERROR_FROM_STORE; break;
case 7: c_gvsErrorCode = global::AppProtos.ErrorCode.DATABASE_ERROR; break;
case 8: c_gvsErrorCode = global::AppProtos.ErrorCode.UNKNOWN_ERROR; break;
case 9: c_gvsErrorCode = global::AppProtos.ErrorCode.PLAYER_MISMATCH; break;
case 10: c_gvsErrorCode = global::AppProtos.ErrorCode.DATA_MISMATCH; break;
case 11: c_gvsErrorCode = global::AppProtos.ErrorCode.RECEIPT_NOT_VALIDATED; break;
case 12: c_gvsErrorCode = global::AppProtos.ErrorCode.RECEIPT_INVALID; break;
case 13: c_gvsErrorCode = global::AppProtos.ErrorCode.RECEIPT_ALREADY_CONSUMED; break;
default: reader.ThrowEnumException(typeof(global::AppProtos.ErrorCode), i); break;
}
message.gvsErrorCode = c_gvsErrorCode;
continue; }
case 5: {
if(message == null) { message = new global::AppProtos.GvsValidationResponse(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
// Decodes the varint as a signed 64-bit value, so a negative amount written by WriteInt64 comes
// back unchanged.
long x = reader.ReadInt64();
message.hardCurrency = x;
continue; }
case 6: {
if(message == null) { message = new global::AppProtos.GvsValidationResponse(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
// softCurrency follows the same rule: an absent field 6 stands for zero and leaves the property
// unchanged.
long x = reader.ReadInt64();
message.softCurrency = x;
continue; }
default: {
if(message == null) { message = new global::AppProtos.GvsValidationResponse(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
reader.AppendExtensionData(message);
break; }}
// An empty input still yields a non-null response whose properties keep their constructed values.
if (message == null) { message = new global::AppProtos.GvsValidationResponse(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
return message;
}
/// <summary>
/// Writes type as field 1 and value as field 2. A null string and an empty string are both skipped,
/// so on reading neither can be told apart from a property the stream never set.
/// </summary>
private static void WriteIapAttribute(global::AppProtos.IapAttribute message, global::ProtoBuf.ProtoWriter writer) {
if((((object)message).GetType()!=typeof(global::AppProtos.IapAttribute)) && (((object)message).GetType()!=typeof(global::AppProtos.IapAttribute))) 
	global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.IapAttribute), ((object)message).GetType());
{ string x = message.type; if(x == default(string)) {} else if(x != string.Empty) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.ProtoWriter.WriteString(x, writer); }}
{ string x = message.value; if(x == default(string)) {} else if(x != string.Empty) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.ProtoWriter.WriteString(x, writer); }}
global::ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
}
/// <summary>
/// Reads the type and value strings into a new or existing IapAttribute; a field repeated in the
/// input keeps only its last value.
/// </summary>
private static global::AppProtos.IapAttribute ReadIapAttribute(global::AppProtos.IapAttribute message, global::ProtoBuf.ProtoReader reader) {
int fieldNumber;
while((fieldNumber=reader.ReadFieldHeader())>0) switch(fieldNumber) {
case 1: {
if(message == null) { message = new global::AppProtos.IapAttribute(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
string x = reader.ReadString();
// Only a non-null result replaces type; otherwise the property keeps its earlier value.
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
/// <summary>
/// Writes two IapAttribute children, deviceAttribute as field 1 and userAttribute as field 2,
/// through the same WriteIapAttribute helper; only the field number tells the reader which property
/// a child belongs to.
/// </summary>
private static void WriteIdentifierV2(global::AppProtos.IdentifierV2 message, global::ProtoBuf.ProtoWriter writer) {
if((((object)message).GetType()!=typeof(global::AppProtos.IdentifierV2)) && (((object)message).GetType()!=typeof(global::AppProtos.IdentifierV2))) 
	global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.IdentifierV2), ((object)message).GetType());
{ global::AppProtos.IapAttribute x = message.deviceAttribute; if(x!= null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoWriter.StartSubItem(x, writer); WriteIapAttribute(x, writer); global::ProtoBuf.ProtoWriter.EndSubItem(st, writer); }}
{ global::AppProtos.IapAttribute x = message.userAttribute; if(x!= null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoWriter.StartSubItem(x, writer); WriteIapAttribute(x, writer); global::ProtoBuf.ProtoWriter.EndSubItem(st, writer); }}
global::ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
}
/// <summary>
/// Reads both attribute fields with ReadIapAttribute. Because the current child is passed in, a
/// repeated field 1 merges into deviceAttribute rather than replacing it: a later type string
/// overrides the earlier one, while a value left unset survives.
/// </summary>
private static global::AppProtos.IdentifierV2 ReadIdentifierV2(global::AppProtos.IdentifierV2 message, global::ProtoBuf.ProtoReader reader) {
int fieldNumber;
while((fieldNumber=reader.ReadFieldHeader())>0) switch(fieldNumber) {
case 1: {
if(message == null) { message = new global::AppProtos.IdentifierV2(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
{ global::AppProtos.IapAttribute oldptr = message.deviceAttribute; global::AppProtos.IapAttribute x = oldptr; global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoReader.StartSubItem(reader); x = MySerializer.ReadIapAttribute(x, reader); global::ProtoBuf.ProtoReader.EndSubItem(st, reader); if(x!= null) { message.deviceAttribute = x;}}
continue; }
// Field 2 is decoded by the same helper into userAttribute; the field number is all that
// distinguishes it from field 1.
case 2: {
if(message == null) { message = new global::AppProtos.IdentifierV2(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
{ global::AppProtos.IapAttribute oldptr = message.userAttribute; global::AppProtos.IapAttribute x = oldptr; global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoReader.StartSubItem(reader); x = MySerializer.ReadIapAttribute(x, reader); global::ProtoBuf.ProtoReader.EndSubItem(st, reader); if(x!= null) { message.userAttribute = x;}}
continue; }
default: {
if(message == null) { message = new global::AppProtos.IdentifierV2(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
reader.AppendExtensionData(message);
break; }}
if (message == null) { message = new global::AppProtos.IdentifierV2(); global::ProtoBuf.ProtoReader.NoteObject(message, reader); }
// The returned IdentifierV2 is never null, even when the sub-item held no fields.
return message;
}
}
