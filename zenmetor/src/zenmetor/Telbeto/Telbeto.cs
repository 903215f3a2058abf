/*
 * Declares the abstract client facade that game code reaches through the static Instance property,
 * which reads whatever factory is currently assigned to TelbetoFactory. The base class holds login
 * and identity state in protected fields, each exposed as a public property. It also estimates the
 * server clock from the last heartbeat reading plus local time elapsed since then. Every service
 * operation is declared abstract and grouped by feature area. Nearly all request methods share one
 * shape: they take an OnResponse delegate and a nullable timeout in seconds, and they return a
 * message object.
 */
using System;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using UnityEngine;

namespace zenmetor.Telbeto
{
	/// <summary>
	/// Declared abstract, and every operation in it is abstract, so a working client is always a
	/// subclass. The only bodies written here are property accessors, the currentUtc estimate and
	/// the static factory field, so all network behaviour lives in the subclass.
	/// </summary>
	public abstract class Telbeto
	{
		/// <summary>
		/// Receives one success flag. It is the callback type for all four Login and LogInToTelbeto
		/// overloads.
		/// </summary>
		public delegate void OnLoginDelegate (bool success);
		/// <summary>
		/// Takes no arguments and is the callback type for Logout.
		/// </summary>
		public delegate void OnLogoutDelegate ();
		/// <summary>
		/// Callback type for custom game server pushes, registered and unregistered through
		/// AddCustomGameServerCallback and RemoveCustomGameServerCallback.
		/// </summary>
		public delegate void OnCustomGameServerNotification (CustomGameServerNotification customGameServerNotification);

		/// <summary>
		/// Exposed only through the read-only gameId property. Nothing in this class assigns it, so
		/// it stays null unless a subclass sets it.
		/// </summary>
		protected string _gameId;
		protected string _deviceId;
		protected string _zenmetorId;
		/// <summary>
		/// A public field with no property wrapper, so any caller can overwrite it. It is declared
		/// beside loginError but is set independently of it.
		/// </summary>
		public String loginErrorDescription;
		/// <summary>
		/// Backing store shared by two properties: the virtual read-only LoginId and the read/write
		/// loginId.
		/// </summary>
		protected string _loginId;
		/// <summary>
		/// Returned by the password property exactly as stored, with no transformation in this
		/// class.
		/// </summary>
		protected string _password;
		/// <summary>
		/// Read and replaced only through the session property. Changing loginId or password does
		/// not clear or update it.
		/// </summary>
		protected string _session;
		protected string _facebookId;//identifies Player by Facebook Id
		protected string _facebookName;
		protected string _emailAddress;
		protected string _gameCenterId;//identifies Player by iOS GameCenter Id
		/// <summary>
		/// A public field with no wrapper. InitTelbeto also takes an optional store argument of the
		/// same name, defaulting to null.
		/// </summary>
		public string store;

		/// <summary>
		/// Readable through facebookWrapper, which has no setter. Nothing in this class assigns it,
		/// so only a subclass can fill it.
		/// </summary>
		protected FacebookWrapper _facebookWrapper;
		/// <summary>
		/// Created eagerly, so playerInfo is non-null from construction until a caller assigns null
		/// through the setter.
		/// </summary>
		protected PlayerInfo _playerInfo = new PlayerInfo();

		/// <summary>
		/// Starts at NONE, so before any login attempt it reads as "no login type chosen" and not a
		/// real type.
		/// </summary>
		public LoginType loginType = LoginType.NONE;
		public string lastLoginType = String.Empty;
		/// <summary>
		/// Starts at NO_ERROR, so reading it before any login attempt never shows a failure.
		/// </summary>
		public ErrorType loginError = ErrorType.NO_ERROR;
		/// <summary>
		/// Starts at UNKNOWN. Nothing in this class changes it.
		/// </summary>
		public PlatformType platform = PlatformType.UNKNOWN;

		/// <summary>
		/// A server clock reading. Nothing in this class assigns it; currentUtc reads it only
		/// together with lastHeartbeatResponseTime.
		/// </summary>
		protected DateTime? lastServerTime = null;
		/// <summary>
		/// Subtracted from DateTime.Now inside currentUtc, so it must be recorded on the same local
		/// clock (DateTime.Now) when the heartbeat reply arrives. A value taken from another clock
		/// would skew every estimate by the gap between the two clocks.
		/// </summary>
		protected DateTime? lastHeartbeatResponseTime = null;
		/// <summary>
		/// Estimates current server time without a request: it takes the last server reading and
		/// adds the local time that has passed since that reading arrived. It is null until both
		/// timestamps exist, and the estimate drifts by however much the local clock drifts between
		/// heartbeats.
		/// </summary>
		protected DateTime? currentUtc {
			get {
				//return null if we do not have server time yet...
				if (!lastServerTime.HasValue || !lastHeartbeatResponseTime.HasValue)
				{
					// If either value is missing, the result is null, so callers must check
					// HasValue before using it.
					return null;
				}

				//server time is only updated whenever we get a heartbeat results back from the GCS.
				//here, we add local time based on the delay without sending any requests in updating server time accordingly
				var elapsedFromLastHeartbeatTime = (TimeSpan?)(DateTime.Now - lastHeartbeatResponseTime.Value);
				// Example: server said 12:00:00, the reply arrived at local 09:00:00, and the
				// local time is now 09:00:05. The elapsed time is 5 seconds, so this returns
				// 12:00:05.
				return lastServerTime + elapsedFromLastHeartbeatTime;
			}
		}

		/// <summary>
		/// A single static factory shared by every caller, created with the default implementation
		/// when the type initialises.
		/// </summary>
		private static TelbetoFactory telbetoFactory = new DefaultTelbetoFactory();
		/// <summary>
		/// The setter swaps the factory for all later calls, including Instance. Assigning null
		/// makes the next read of Instance throw NullReferenceException, because Instance
		/// dereferences the factory without a check.
		/// </summary>
		public static TelbetoFactory TelbetoFactory
		{
			get
			{
				return Telbeto.telbetoFactory;
			}
			set
			{
				Telbeto.telbetoFactory = value;
			}
		}

		/// <summary>
		/// Resolves through the factory on every read and caches nothing here. Whether repeated
		/// reads return the same object is decided by the factory's Telbeto property. After the
		/// factory is replaced, later reads go through the new one.
		/// </summary>
		public static Telbeto Instance
		{
			get
			{
				return Telbeto.TelbetoFactory.Telbeto;
			}
		}

		/// <summary>
		/// A virtual auto-property that starts false unless a subclass overrides it.
		/// </summary>
		public virtual bool UseWebSockets
		{
			get;
			set;
		}

		/// <summary>
		/// Reads the same _loginId as the lower-case loginId property. Because this one is virtual,
		/// a subclass override changes what LoginId returns but not what loginId returns.
		/// </summary>
		public virtual string LoginId
		{
			get
			{
				return _loginId;
			}
		}

		/// <summary>
		/// These virtual auto-properties start false. InitTelbeto's enableEncryption and
		/// enableCompression parameters default to true; the base class does not connect the two.
		/// </summary>
		public virtual bool encryption { get; set; }
		public virtual bool compression { get; set; }

		public string gameId
		{
			get
			{
				return _gameId;
			}
		}

		/// <summary>
		/// The setter accepts any value, including null. After that, the non-null guarantee from
		/// the field initializer is gone.
		/// </summary>
		public PlayerInfo playerInfo
		{
			get
			{
				return _playerInfo;
			}
			set
			{
				_playerInfo = value;
			}
		}

		/// <summary>
		/// This property and the other identity properties below are plain pass-throughs to their
		/// protected fields, with no validation, trimming or change events. Setting one never
		/// alters another.
		/// </summary>
		public string deviceId
		{
			get
			{
				return _deviceId;
			}
			set
			{
				_deviceId = value;
			}
		}

		/// <summary>
		/// Gets and sets _zenmetorId directly. It is a separate value from deviceId and loginId,
		/// and no code here relates them.
		/// </summary>
		public string zenmetorId
		{
			get
			{
				return _zenmetorId;
			}
			set
			{
				_zenmetorId = value;
			}
		}

		/// <summary>
		/// Writes the same field that the virtual LoginId property reads. A value set here is
		/// visible through LoginId unless a subclass overrides LoginId.
		/// </summary>
		public string loginId
		{
			get
			{
				return _loginId;
			}
			set
			{
				_loginId = value;
			}
		}

		public string password
		{
			get
			{
				return _password;
			}
			set
			{
				_password = value;
			}
		}

		/// <summary>
		/// Any string, including null, replaces the stored session as is.
		/// </summary>
		public string session
		{
			get
			{
				return _session;
			}
			set
			{
				_session = value;
			}
		}

		/// <summary>
		/// Sets _facebookId directly; it does not change facebookName or facebookWrapper.
		/// </summary>
		public string facebookId
		{
			get
			{
				return _facebookId;
			}
			set
			{
				_facebookId = value;
			}
		}

		public string facebookName
		{
			get
			{
				return _facebookName;
			}
			set
			{
				_facebookName = value;
			}
		}

		/// <summary>
		/// Stores the address exactly as given; no format check happens here.
		/// </summary>
		public string emailAddress
		{
			get
			{
				return _emailAddress;
			}
			set
			{
				_emailAddress = value;
			}
		}

		/// <summary>
		/// Sets _gameCenterId directly. The Game Center login methods take their id as a separate
		/// argument and not from this property.
		/// </summary>
		public string gameCenterId
		{
			get
			{
				return _gameCenterId;
			}
			set
			{
				_gameCenterId = value;
			}
		}

		/// <summary>
		/// Read-only, so callers cannot replace the wrapper after setup through this type.
		/// </summary>
		public FacebookWrapper facebookWrapper
		{
			get
			{
				return _facebookWrapper;
			}
		}

		/// <summary>
		/// Setup overload that picks a server by Endpoint and environment number. store defaults to
		/// null, and encryption and compression default to true.
		/// </summary>
		public abstract void InitTelbeto(string gameId, FacebookWrapper facebookWrapper, TelbetoClient.OnLogMessageDelegate onLogMessage, TelbetoClient.OnDisconnectedDelegateWithDescription onDisconnected, TelbetoClient.OnExceptionDelegate onException, Endpoint endpoint, int environmentNum, string store = null, bool enableEncryption = true, bool enableCompression = true);
		/// <summary>
		/// Setup overload that takes a load balancer URL instead of an Endpoint and environment
		/// number. Its other parameters and defaults match the overload above.
		/// </summary>
		public abstract void InitTelbeto(string gameId, FacebookWrapper facebookWrapper, TelbetoClient.OnLogMessageDelegate onLogMessage, TelbetoClient.OnDisconnectedDelegateWithDescription onDisconnected, TelbetoClient.OnExceptionDelegate onException, string loadBalancerUrl, string store = null, bool enableEncryption = true, bool enableCompression = true);
		/// <summary>
		/// Takes a host string and a port number as separate values.
		/// </summary>
		public abstract void TestSetEdgeUri(string testUri, int testPort);
		public abstract void ClearLastLoginHistory();
		public abstract void Think();
		/// <summary>
		/// Login and LogInToTelbeto each come with and without an explicit loginId. Each returns a
		/// LoginState directly and also takes an onLogin callback that receives a bool.
		/// </summary>
		public abstract LoginState Login(OnLoginDelegate onLogin);
		public abstract LoginState Login(string loginId, OnLoginDelegate onLogin);
		public abstract LoginState LogInToTelbeto(OnLoginDelegate onLogin);
		public abstract LoginState LogInToTelbeto(string loginId, OnLoginDelegate onLogin);
		/// <summary>
		/// Takes both the current and the proposed name. The callback type belongs to
		/// AuthenticatePlayerFlow, and the timeout defaults to null like the other request methods.
		/// </summary>
		public abstract void ChangeNickName(string currentName, string proposedName, AuthenticatePlayerFlow.OnChangedNickName onChangedNickName, float? timeoutInSeconds = null);
		/// <summary>
		/// Sends a push token together with a list of tags, and reports through
		/// RegisterPushNotificationTokenMessage.OnResponse.
		/// </summary>
		public abstract void RegisterPushNotification(string pushNotificationToken, List<string> tags, RegisterPushNotificationTokenMessage.OnResponse onRegisterPushNotification, float? timeoutInSeconds = null);
		/// <summary>
		/// Takes a System.Type, not an instance, so callers pass typeof(SomeType).
		/// </summary>
		public abstract void RegisterCGSType(System.Type type);
		/// <summary>
		/// Returns DateTime?, as currentUtc does, so callers must handle a null result. The base
		/// class does not say how the value is produced.
		/// </summary>
		public abstract DateTime? GetUtcTime();
		/// <summary>
		/// Takes no arguments and reports nothing back. There is no callback, unlike Logout.
		/// </summary>
		public abstract void Disconnect();
		public abstract string GetFacebookName();

		/// <summary>
		/// The group notification delegates below each take one notification object. Each delegate
		/// type is the parameter of a matching Add and Remove pair in the Group and Mail sections.
		/// </summary>
		public delegate void OnGroupMembershipModifiedNotification(GroupMembershipModifiedNotification groupMembershipModifiedNotification);
		public delegate void OnGroupAttributesModifiedNotification(GroupAttributesModifiedNotification groupAttributesModifiedNotification);
		public delegate void OnGroupStateModifiedNotification(GroupStateModifiedNotification groupStateModifiedNotification);
		public delegate void OnGroupInviteNotification(GroupInviteNotification groupInviteNotification);
		public delegate void OnMailMessageNotification(MailMessageNotification mailMessageNotification);

		/// <summary>
		/// Delegate types for edge user group pushes. They are used only by the EdgeUserDataFlow
		/// Add and Remove methods.
		/// </summary>
		public delegate void OnBroadcastEdgeUserGroupsNotification(BroadcastEdgeUserGroupsNotification broadcastEdgeUserGroupsNotification);
		public delegate void OnJoinEdgeUserGroupNotification(JoinEdgeUserGroupNotification joinEdgeUserGroupNotification);

		//Facebook Login
		public abstract LoginState LoginFacebookPlayer(LoginFacebookFlow.OnFacebookLoginCompleteDelegate onFacebookLoginComplete);
		public abstract LoginState RegisterFacebook(LoginFacebookFlow.OnFacebookLoginCompleteDelegate onFacebookLoginComplete);//Creates a new PLAYER with a new ZenmetorID
		public abstract LoginState AssociateFacebookToAdditionalPlayer(LoginFacebookFlow.OnFacebookLoginCompleteDelegate onFacebookLoginComplete);//Links extra login credentials to an EXISTING account

		//Email Password Login
		public abstract LoginState LoginEmailPlayer(string email, string password, LoginEmailFlow.OnEmailLoginCompleteDelegate onEmailLoginComplete);
		/// <summary>
		/// Takes the same email, password and callback shape as LoginEmailPlayer, so a caller can
		/// switch between logging in and registering without changing its arguments.
		/// </summary>
		public abstract LoginState RegisterEmail(string email, string password, LoginEmailFlow.OnEmailLoginCompleteDelegate onEmailLoginComplete);
		public abstract LoginState AssociateEmailToAdditionalPlayer(string email, string password, LoginEmailFlow.OnEmailLoginCompleteDelegate onEmailLoginComplete);

		//Game Center Login
		public abstract LoginState LoginGameCenterPlayer(string gameCenterId, LoginGameCenterFlow.OnGameCenterLoginCompleteDelegate onGameCenterLoginComplete);
		/// <summary>
		/// All three Game Center methods take the id as an argument and share one callback type
		/// from LoginGameCenterFlow.
		/// </summary>
		public abstract LoginState RegisterGameCenter(string gameCenterId, LoginGameCenterFlow.OnGameCenterLoginCompleteDelegate onGameCenterLoginComplete);
		public abstract LoginState AssociateGameCenterToAdditionalPlayer(string gameCenterId, LoginGameCenterFlow.OnGameCenterLoginCompleteDelegate onGameCenterLoginComplete);

		//Security
		public abstract bool Logout(OnLogoutDelegate onLogout);

		//Admin and Utility
		public abstract GetCurrentUTCTimeMessage GetCurrentUTCTime(GetCurrentUTCTimeMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Takes gameId as an argument, separate from the instance's gameId property. The second
		/// overload adds a languageCode before the callback.
		/// </summary>
		public abstract ForgotEmailPasswordMessage ForgotEmailPassword(string email, string gameId, ForgotEmailPasswordMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract ForgotEmailPasswordMessage ForgotEmailPassword(string email, string gameId, string languageCode, ForgotEmailPasswordMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Requires both the old and new passwords plus the email and gameId in one call.
		/// </summary>
		public abstract UpdateEmailPasswordMessage UpdateEmailPassword(string email, string oldPassword, string newPassword, string gameId, UpdateEmailPasswordMessage.OnResponse deleg, float? timeoutInSeconds = null);

		//Calendar
		public abstract GetCalendarEventSummariesMessage GetCalendarEventSummaries(List<string> calendarNames, List<string> eventNames, long startTime, long endTime, int timezone, GetCalendarEventSummariesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// The single-event form names one calendar and one event with a timezone. The plural form
		/// above takes lists of names plus start and end times.
		/// </summary>
		public abstract GetCalendarEventSummaryMessage GetCalendarEventSummary(string calendarName, string eventName, int timezone, GetCalendarEventSummaryMessage.OnResponse deleg, float? timeoutInSeconds = null);

		//Catalog
		public abstract GetCatalogMessage GetCatalog(string baseCatalogName, List<string> variantCatalogNames, List<CatalogSort> sorting, int pageIndex, int productsPerPage, GetCatalogMessage.OnResponse deleg, float? timeoutInSeconds = null);

		//CGS
		public abstract CustomGameServerMessageMessage CustomGameServerMessage(object payload, string cgsId, CustomGameServerMessageMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Paired with RemoveCustomGameServerCallback, which takes the same delegate type.
		/// </summary>
		public abstract void AddCustomGameServerCallback(OnCustomGameServerNotification deleg);
		public abstract void RemoveCustomGameServerCallback(OnCustomGameServerNotification deleg);

		//Chat
		public abstract GetJoinedRoomsMessage GetJoinedRooms(GetJoinedRoomsMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Takes lastId alongside the room name, so members can be read in successive calls by
		/// passing an id from the previous result.
		/// </summary>
		public abstract GetChatRoomMembersMessage GetChatRoomMembers(string roomName, string lastId, GetChatRoomMembersMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract JoinRoomMessage JoinRoom(string roomName, JoinRoomMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract DeleteRoomMessage DeleteRoom(string roomName, DeleteRoomMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract LeaveRoomMessage LeaveRoom(string roomName, LeaveRoomMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Removes several players from one room in a single request.
		/// </summary>
		public abstract RemoveMembersFromRoomMessage RemoveMembersFromRoom(List<string> playerIds, string roomName, RemoveMembersFromRoomMessage.OnResponse deleg, float? timeoutInSeconds = null);

		/// <summary>
		/// Each notification kind in this section has its own delegate type plus an Add and Remove
		/// method pair.
		/// </summary>
		public delegate void OnRoomChangeNotification(RoomChangeNotification roomChangeNotification);
		public abstract void AddRoomChangeCallback(OnRoomChangeNotification deleg);
		public abstract void RemoveRoomChangeCallback(OnRoomChangeNotification deleg);
		public delegate void OnReceivePrivateMessageNotification(ReceivePrivateMessageNotification receivePrivateMessageNotification);
		public abstract void AddReceivePrivateMessageCallback(OnReceivePrivateMessageNotification deleg);
		public abstract void RemoveReceivePrivateMessageCallback(OnReceivePrivateMessageNotification deleg);
		public delegate void OnReceiveRoomMessageNotification(ReceiveRoomMessageNotification receiveRoomMessageNotification);
		public abstract void AddReceiveRoomMessageCallback(OnReceiveRoomMessageNotification deleg);
		public abstract void RemoveReceiveRoomMessageCallback(OnReceiveRoomMessageNotification deleg);

		/// <summary>
		/// Addresses a single recipient by the string in to. Room messages use SendRoomMessage,
		/// which takes a room name instead.
		/// </summary>
		public abstract SendPrivateMessageMessage SendPrivateMessage(string to, string message, SendPrivateMessageMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract SendRoomMessageMessage SendRoomMessage(string room, string message, SendRoomMessageMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetRoomInfoMessage GetRoomInfo(List<string> rooms, GetRoomInfoMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Takes a playerId and a groupBy string. The room name is not passed here.
		/// </summary>
		public abstract JoinManagedRoomMessage JoinManagedRoom(string playerId, string groupBy, JoinManagedRoomMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Unlike SendRoomMessage, the sender id, gameId and a DateTime timestamp are passed
		/// explicitly, and the target is a list of rooms plus a groupBy string.
		/// </summary>
		public abstract BroadcastRoomMessageMessage BroadcastRoomMessage(List<string> rooms, string groupBy, string fromPlayerId, string gameId, string message, DateTime timestamp, BroadcastRoomMessageMessage.OnResponse deleg, float? timeoutInSeconds = null);

		//Document
		public abstract DeleteDocumentByIdMessage DeleteDocumentById(string documentId, DeleteDocumentByIdMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Deletes by tag list, where DeleteDocumentById deletes by one id.
		/// </summary>
		public abstract DeleteDocumentsMessage DeleteDocuments(List<string> tags, DeleteDocumentsMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetDocumentByIdMessage GetDocumentById(string documentId, GetDocumentByIdMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Looks up by owner type and owner id, narrowed by tags.
		/// </summary>
		public abstract GetDocumentsMessage GetDocuments(DocumentOwnerType ownerType, string ownerId, List<string> tags, GetDocumentsMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Both setters take the payload as raw bytes with tags. This overload targets a given
		/// documentId, while SetDocument takes an ExistingDocumentMode instead of an id.
		/// </summary>
		public abstract SetDocumentByIdMessage SetDocumentById(byte[] document, List<string> tags, string documentId, SetDocumentByIdMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract SetDocumentMessage SetDocument(byte[] document, List<string> tags, ExistingDocumentMode mode, SetDocumentMessage.OnResponse deleg, float? timeoutInSeconds = null);

		//EdgeUserDataFlow
		public abstract void AddBroadcastEdgeUserGroupsCallback(OnBroadcastEdgeUserGroupsNotification deleg);
		/// <summary>
		/// Each edge notification kind has its own Add and Remove pair taking the delegate types
		/// declared above.
		/// </summary>
		public abstract void RemoveBroadcastEdgeUserGroupsCallback(OnBroadcastEdgeUserGroupsNotification deleg);
		public abstract void AddJoinEdgeUserGroupCallback(OnJoinEdgeUserGroupNotification deleg);
		public abstract void RemoveJoinEdgeUserGroupCallback(OnJoinEdgeUserGroupNotification deleg);

		//Escrow
		public abstract AddQueuedItemsMessage AddQueuedItems(EscrowAccount ownerId, EscrowAccount targetId, List<EscrowItem> items, string queueName, int queueMaxWeight, AddQueuedItemsMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Begin, Commit and Rollback take the same account and item id list, so the same itemIds
		/// can be passed to each step.
		/// </summary>
		public abstract ClaimQueuedItemsBeginMessage ClaimQueuedItemsBegin(EscrowAccount accountId, List<string> itemIds, ClaimQueuedItemsBeginMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract ClaimQueuedItemsCommitMessage ClaimQueuedItemsCommit(EscrowAccount accountId, List<string> itemIds, ClaimQueuedItemsCommitMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract ClaimQueuedItemsRollbackMessage ClaimQueuedItemsRollback(EscrowAccount accountId, List<string> itemIds, ClaimQueuedItemsRollbackMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Takes a GetQueuedItemsRequest.Filter plus a queue name for one account.
		/// </summary>
		public abstract GetQueuedItemsMessage GetQueuedItems(EscrowAccount accountId, GetQueuedItemsRequest.Filter filter, string queueName, GetQueuedItemsMessage.OnResponse deleg, float? timeoutInSeconds = null);

		//Guild
		public abstract CreateGuildMessage CreateGuild(string guildName, string ownerPlayerId, List<GuildAttribute> attributes, bool isGuildOpen, CreateGuildRequest.OwnerAbandonBehaviour ownerAbandonBehaviour, CreateGuildMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Takes the owner's player id together with the ids of the guilds to delete.
		/// </summary>
		public abstract DeleteGuildsMessage DeleteGuilds(string ownerPlayerId, List<string> guildIds, DeleteGuildsMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract ChangeGuildNameMessage ChangeGuildName(string ownerPlayerId, string currentGuildName, string newGuildName, ChangeGuildNameMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract ChangeGuildOwnerMessage ChangeGuildOwner(string guildId, string currentOwnerPlayerId, string newOwnerPlayerId, ChangeGuildOwnerMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetGuildsSummaryMessage GetGuildsSummary(List<string> guildIds, GetGuildsSummaryMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract AddGuildMembersMessage AddGuildMembers(string guildId, List<string> playerIds, AddGuildMembersMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// lastGuildMemberKey is typed object, so a key taken from a previous reply can be handed
		/// back as is to read the next part.
		/// </summary>
		public abstract GetGuildMembersMessage GetGuildMembers(string guildId, object lastGuildMemberKey, GetGuildMembersMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract LeaveGuildMessage LeaveGuild(string guildId, List<string> playerIds, LeaveGuildMessage.OnResponse deleg, float? timeoutInSeconds = null);

		//Group
		public abstract AcceptJoinGroupInviteMessage AcceptJoinGroupInvite(string invitiationId, int maxGroupSize, AcceptJoinGroupInviteMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Takes a long delta for one named attribute of one group, identified by name and type.
		/// </summary>
		public abstract ApplyDeltaToGroupAttributeMessage ApplyDeltaToGroupAttribute(string groupName, string groupType, string attributeName, long delta, ApplyDeltaToGroupAttributeMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Takes maxGroupSize alongside the request id, as AcceptJoinGroupInvite does for
		/// invitations.
		/// </summary>
		public abstract ApproveJoinGroupRequestMessage ApproveJoinGroupRequest(string requestId, int maxGroupSize, ApproveJoinGroupRequestMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract ChangeGroupNameMessage ChangeGroupName(string groupName, string groupType, string newGroupName, ChangeGroupNameMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract ChangeGroupOwnerMessage ChangeGroupOwner(string groupName, string groupType, string playerId, ChangeGroupOwnerMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract CheckGroupNameMessage CheckGroupName(string groupName, string groupType, CheckGroupNameMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// The longer overload adds the uniqueInvitesOnly and uniqueJoinRequestsOnly flags. The
		/// shorter one below leaves them out.
		/// </summary>
		public abstract CreateGroupMessage CreateGroup(string groupName, string groupType, List<GroupAttribute> attributes, bool isGroupOpen, CreateGroupRequest.OwnerAbandonBehaviour ownerAbandonBehaviour, bool uniqueInvitesOnly, bool uniqueJoinRequestsOnly, CreateGroupMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract CreateGroupMessage CreateGroup(string groupName, string groupType, List<GroupAttribute> attributes, bool isGroupOpen, CreateGroupRequest.OwnerAbandonBehaviour ownerAbandonBehaviour, CreateGroupMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract DeleteAllGroupAttributesMessage DeleteAllGroupAttributes(string groupName, string groupType, DeleteAllGroupAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract DeleteAllGroupMemberAttributesMessage DeleteAllGroupMemberAttributes(string groupName, string groupType, List<string> playerIds, DeleteAllGroupMemberAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract DeleteAllMyGroupMemberAttributesMessage DeleteAllMyGroupMemberAttributes(string groupName, string groupType, DeleteAllMyGroupMemberAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract DeleteGroupAttributesMessage DeleteGroupAttributes(string groupName, string groupType, List<string> attributeNames, DeleteGroupAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract DeleteGroupMemberAttributesForAllMembersMessage DeleteGroupMemberAttributesForAllMembers(string groupName, string groupType, List<string> attributeNames, DeleteGroupMemberAttributesForAllMembersMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract DeleteGroupMemberAttributesMessage DeleteGroupMemberAttributes(string groupName, string groupType, List<string> playerIds, List<string> attributeNames, DeleteGroupMemberAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract DeleteGroupMessage DeleteGroup(string groupName, string groupType, DeleteGroupMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract DeleteJoinGroupInviteMessage DeleteJoinGroupInvite(string invitiationId, DeleteJoinGroupInviteMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract DeleteJoinGroupRequestMessage DeleteJoinGroupRequest(string requestId, DeleteJoinGroupRequestMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract DeleteMyGroupMemberAttributesMessage DeleteMyGroupMemberAttributes(string groupName, string groupType, List<string> attributeNames, DeleteMyGroupMemberAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetAllGroupAttributesMessage GetAllGroupAttributes(string groupName, string groupType, GetAllGroupAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Pages with pageIndex and memberSize over the given playerIds.
		/// </summary>
		public abstract GetAllGroupMemberAttributesMessage GetAllGroupMemberAttributes(string groupName, string groupType, List<string> playerIds, int pageIndex, int memberSize, GetAllGroupMemberAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetAllMyGroupMemberAttributesMessage GetAllMyGroupMemberAttributes(string groupName, string groupType, int pageIndex, int attributeSize, GetAllMyGroupMemberAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetGroupAttributesMessage GetGroupAttributes(string groupName, string groupType, List<string> attributeNames, GetGroupAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetGroupMemberAttributesForPlayersMessage GetGroupMemberAttributesForPlayers(string groupName, string groupType, List<string> playerIds, List<string> attributeNames, GetGroupMemberAttributesForPlayersMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetGroupMemberAttributesMessage GetGroupMemberAttributes(string groupName, string groupType, List<string> playerIds, List<string> attributeNames, GetGroupMemberAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetGroupsAttributesByIdMessage GetGroupsAttributesById(List<string> groupIds, List<string> attributeNames, GetGroupsAttributesByIdMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Operates on a list of GroupDescriptor values, so several groups go out in one request.
		/// </summary>
		public abstract GetGroupsAttributesMessage GetGroupsAttributes(List<GroupDescriptor> groups, GetGroupsAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetGroupsMetaDataMessage GetGroupsMetaData(List<GroupDescriptor> groups, GetGroupsMetaDataMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetGroupStatusMessage GetGroupStatus(string groupName, string groupType, GetGroupStatusMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetMyGroupMemberAttributesMessage GetMyGroupMemberAttributes(string groupName, string groupType, List<string> attributeNames, GetMyGroupMemberAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetMyGroupMembersMessage GetMyGroupMembers(string groupName, string groupType, int pageIndex, int memberSize, GetMyGroupMembersMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Pages the caller's own groups by pageIndex and pageSize. GetMyGroups below filters by
		/// groupType without paging.
		/// </summary>
		public abstract GetMyGroupsMetaDataMessage GetMyGroupsMetaData(int pageIndex, int pageSize, GetMyGroupsMetaDataMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetMyGroupsMessage GetMyGroups(string groupType, GetMyGroupsMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetMyReceivedGroupInvitesMessage GetMyReceivedGroupInvites(string groupType, GetMyReceivedGroupInvitesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetMySentGroupInvitesMessage GetMySentGroupInvites(string groupType, GetMySentGroupInvitesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetPaginatedGroupMemberAttributesMessage GetPaginatedGroupMemberAttributes(string groupName, string groupType, List<string> attributeNames, int pageNumber, int pageSize, GetPaginatedGroupMemberAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetPlayersGroupsMetaDataMessage GetPlayersGroupsMetaData(List<string> playerIds, GetPlayersGroupsMetaDataMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Takes a member-size range and a cap on how many groups come back.
		/// </summary>
		public abstract GetRandomGroupsMessage GetRandomGroups(string groupType, int groupSizeMin, int groupSizeMax, int maxGroupsReturned, GetRandomGroupsMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetReceivedJoinGroupRequestsMessage GetReceivedJoinGroupRequests(string groupType, GetReceivedJoinGroupRequestsMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetSentJoinGroupRequestsMessage GetSentJoinGroupRequests(string groupType, GetSentJoinGroupRequestsMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Each group notification kind has an Add and Remove pair taking the matching delegate
		/// declared near the login section.
		/// </summary>
		public abstract void AddGroupAttributesModifiedCallback(OnGroupAttributesModifiedNotification deleg);
		public abstract void RemoveGroupAttributesModifiedCallback(OnGroupAttributesModifiedNotification deleg);
		public abstract void AddGroupInviteCallback(OnGroupInviteNotification deleg);
		public abstract void RemoveGroupInviteCallback(OnGroupInviteNotification deleg);
		public abstract void AddGroupMembershipModifiedCallback(OnGroupMembershipModifiedNotification deleg);
		public abstract void RemoveGroupMembershipModifiedCallback(OnGroupMembershipModifiedNotification deleg);
		public abstract void AddGroupStateModifiedCallback(OnGroupStateModifiedNotification deleg);
		public abstract void RemoveGroupStateModifiedCallback(OnGroupStateModifiedNotification deleg);
		public abstract LeaveGroupMessage LeaveGroup(string groupName, string groupType, LeaveGroupMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Takes a playerId and a groupType.
		/// </summary>
		public abstract RemoveAllPendingGroupJoinMessage RemoveAllPendingGroupJoin(string playerId, string groupType, RemoveAllPendingGroupJoinMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract RemoveAllReceivedGroupInvitesMessage RemoveAllReceivedGroupInvites(string playerId, List<string> groupIds, RemoveAllReceivedGroupInvitesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract RemovePlayerFromGroupMessage RemovePlayerFromGroup(string groupName, string groupType, string playerId, RemovePlayerFromGroupMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Pages by a string lastSearchedGroupKey cursor. SearchForGroups pages by pageIndex, and
		/// its second overload also takes an object cursor.
		/// </summary>
		public abstract SearchForGroupsBySearchAttributeMessage SearchForGroupsBySearchAttribute(SearchForGroupsBySearchAttributeRequest.SearchType searchType, string searchString, string groupType, int pageSize, string lastSearchedGroupKey, SearchForGroupsBySearchAttributeMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract SearchForGroupsMessage SearchForGroups(SearchForGroupsRequest.SearchType searchType, string searchString, string groupType, int pageSize, int pageIndex, SearchForGroupsMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract SearchForGroupsMessage SearchForGroups(SearchForGroupsRequest.SearchType searchType, string searchString, string groupType, int pageSize, int pageIndex, object lastSearchedGroupKey, SearchForGroupsMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// The long overload adds localisation keys and arguments, a launch image, a display number
		/// and a sound file. The short overload below keeps only the message, tags, custom data and
		/// schedule.
		/// </summary>
		public abstract SendGroupPushNotificationMessage SendGroupPushNotification(List<GroupDescriptor> groups, string message, string localizedViewButtonKey, string localizedMessageKey, string[] localizedMessageKeyArgs, string launchImage, int displayNumber, string soundFileName, List<string> tags, Dictionary<string, string> customData, List<DateTime> scheduledTime, SendGroupPushNotificationMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract SendGroupPushNotificationMessage SendGroupPushNotification(List<GroupDescriptor> groups, string message, List<string> tags, Dictionary<string, string> customData, List<DateTime> scheduledTime, SendGroupPushNotificationMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Three overloads: the basic one, one adding expirationInMillis and extraInfo, and one
		/// adding only expirationInMillis.
		/// </summary>
		public abstract SendJoinGroupInviteMessage SendJoinGroupInvite(string groupName, string groupType, string playerId, SendJoinGroupInviteMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract SendJoinGroupInviteMessage SendJoinGroupInvite(string groupName, string groupType, string playerId, long expirationInMillis, string extraInfo, SendJoinGroupInviteMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract SendJoinGroupInviteMessage SendJoinGroupInvite(string groupName, string groupType, string playerId, long expirationInMillis, SendJoinGroupInviteMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Same overload pattern as SendJoinGroupInvite, with maxGroupSize taking the place of
		/// playerId.
		/// </summary>
		public abstract SendJoinGroupRequestMessage SendJoinGroupRequest(string groupName, string groupType, int maxGroupSize, SendJoinGroupRequestMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract SendJoinGroupRequestMessage SendJoinGroupRequest(string groupName, string groupType, int maxGroupSize, long expirationInMillis, string extraInfo, SendJoinGroupRequestMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract SendJoinGroupRequestMessage SendJoinGroupRequest(string groupName, string groupType, int maxGroupSize, long expirationInMillis, SendJoinGroupRequestMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Sets attributes on several groups at once, using GroupAttributes entries.
		/// </summary>
		public abstract SetGroupAttributesForGroupsMessage SetGroupAttributesForGroups(List<GroupAttributes> groupsAndAttributes, SetGroupAttributesForGroupsMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract SetGroupAttributesMessage SetGroupAttributes(string groupName, string groupType, List<GroupAttribute> attributes, SetGroupAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract SetGroupMemberAttributesMessage SetGroupMemberAttributes(string groupName, string groupType, List<string> playerIds, List<PlayerAttribute> attributes, SetGroupMemberAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Sets the open or closed flag, as isGroupOpen does when creating a group.
		/// </summary>
		public abstract SetGroupStatusMessage SetGroupStatus(string groupName, string groupType, bool isGroupOpen, SetGroupStatusMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract SetMyGroupMemberAttributesMessage SetMyGroupMemberAttributes(string groupName, string groupType, List<PlayerAttribute> attributes, SetMyGroupMemberAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract SubscribeToGroupNotificationsMessage SubscribeToGroupNotifications(List<GroupDescriptor> groups, SubscribeToGroupNotificationsMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract UnsubscribeFromGroupNotificationsMessage UnsubscribeFromGroupNotifications(List<GroupDescriptor> groups, UnsubscribeFromGroupNotificationsMessage.OnResponse deleg, float? timeoutInSeconds = null);
		
		//Leaderboard
		public abstract ApplyDeltaToLeaderboardEntryMessage ApplyDeltaToLeaderboardEntry(string leaderboardName, string ownerId, long delta, ApplyDeltaToLeaderboardEntryMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Selects entries by rank range, where the score range methods below select by score and
		/// add paging.
		/// </summary>
		public abstract GetLeaderboardEntriesByRankRangeMessage GetLeaderboardEntriesByRankRange(string leaderboardName, long minRank, long maxRank, EntityType type, GetLeaderboardEntriesByRankRangeMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// This overload adds a LeaderboardSortingOrder. The next one has the same parameters
		/// without it.
		/// </summary>
		public abstract GetLeaderboardEntriesByScoreRangeMessage GetLeaderboardEntriesByScoreRange(string leaderboardName, long minScore, long maxScore, int page, int pageSize, EntityType type, LeaderboardSortingOrder sortOrder, GetLeaderboardEntriesByScoreRangeMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetLeaderboardEntriesByScoreRangeMessage GetLeaderboardEntriesByScoreRange(string leaderboardName, long minScore, long maxScore, int page, int pageSize, EntityType type, GetLeaderboardEntriesByScoreRangeMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetLeaderboardEntriesMessage GetLeaderboardEntries(string leaderboardName, List<string> ownerIds, EntityType type, GetLeaderboardEntriesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetLeaderboardsSizeMessage GetLeaderboardsSize(List<string> leaderboardNames, GetLeaderboardsSizeMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetLeaderboardsTTLMessage GetLeaderboardsTTL(List<string> leaderboardNames, GetLeaderboardsTTLMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract RemoveLeaderboardEntryMessage RemoveLeaderboardEntry(string leaderboardName, string ownerId, RemoveLeaderboardEntryMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract SetLeaderboardEntriesMessage SetLeaderboardEntries(List<LeaderboardEntry> entries, SetLeaderboardEntriesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// The second overload adds expireTargetLeaderboardAt as a long after the target owner id.
		/// </summary>
		public abstract SetLeaderboardEntryAsAccumulationMessage SetLeaderboardEntryAsAccumulation(string sourceLeaderboardName, List<string> sourceOwnerIds, string targetLeaderboardName, string targetOwnerId, SetLeaderboardEntryAsAccumulationMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract SetLeaderboardEntryAsAccumulationMessage SetLeaderboardEntryAsAccumulation(string sourceLeaderboardName, List<string> sourceOwnerIds, string targetLeaderboardName, string targetOwnerId, long expireTargetLeaderboardAt, SetLeaderboardEntryAsAccumulationMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract SetLeaderboardEntryMessage SetLeaderboardEntry(LeaderboardEntry entry, SetLeaderboardEntryMessage.OnResponse deleg, float? timeoutInSeconds = null);
		
		//Mail
		public abstract DeleteMailMessage DeleteMail(string playerId, List<string> mailIds, MailType? mailType, DeleteMailMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetMailMessage GetMail(string playerId, string lastMailId, string tag, bool unreadOnly, MailType mailType, GetMailMessage.OnResponse deleg, float? timeoutInSeconds = null);//Retrieves mail for the player
		public abstract GetMailByIdsMessage GetMailByIds(string playerId, MailType mailType, List<string> mailIds, GetMailByIdsMessage.OnResponse deleg, float? timeoutInSeconds = null);//Retrieves mail for the player  
		/// <summary>
		/// Unlike the other request methods, timeoutInSeconds has no default here, so callers must
		/// pass it explicitly, even if only as null.
		/// </summary>
		public abstract GetInboxSummaryMessage GetInboxSummary(string playerId, List<string> tags, GetInboxSummaryMessage.OnResponse deleg, float? timeoutInSeconds);
		/// <summary>
		/// Paired with RemoveMailMessageCallback, which takes the same delegate type.
		/// </summary>
		public abstract void AddMailMessageCallback(OnMailMessageNotification deleg);
		public abstract void RemoveMailMessageCallback(OnMailMessageNotification deleg);
		/// <summary>
		/// Takes the mail ids to mark for one player.
		/// </summary>
		public abstract MarkMailAsReadMessage MarkMailAsRead(string playerId, List<string> mailIds, MarkMailAsReadMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract SendMailMessage SendMail(string fromPlayerId, string toPlayerId, string subject, string body, List<string> tags, SendMailMessage.OnResponse deleg, float? timeoutInSeconds = null);//Sends mail from player to player

		//Matchmaking
		public abstract ApplyDeltaToMatchmakingScoresMessage ApplyDeltaToMatchmakingScores(List<MatchmakingScoreDelta> matchmakingScores, ApplyDeltaToMatchmakingScoresMessage.OnResponse deleg, float? timeoutInSeconds = null);//Applies yourdelta on top of yourscore in that board in the player's attribute store for that matchmaking id
		public abstract GetMatchesByScoreRangeMessage GetMatchesByScoreRange(string matchmakingId, PresenceType presenceType, string playerId, long minScore, long maxScore, int numMatches, GetMatchesByScoreRangeMessage.OnResponse deleg, float? timeoutInSeconds = null);//Retrieves matches within the matchmaking system. Objects returned have opponent player id and other good stuff
		public abstract GetMatchmakingBoardsSizeMessage GetMatchmakingBoardsSize(List<string> matchmakingIds, PresenceType type, GetMatchmakingBoardsSizeMessage.OnResponse deleg, float? timeoutInSeconds = null);//Queries the number of active entries in a matchmaking board
		public abstract GetPlayersWhoLockedMeMessage GetPlayersWhoLockedMe(int maxResultsToReturn, int firstResult, List<string> attributeNames, GetPlayersWhoLockedMeMessage.OnResponse deleg, float? timeoutInSeconds = null);//Retrieves player attributes for players who have locked me recently (async detection)
		public abstract LockAndGetAttributesMessage LockAndGetAttributes(List<string> attributeNames, int lockDurationSeconds, bool optimisticLocking, List<string> playerIds, LockAndGetAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);//Retrieves player attributes
		public abstract RemoveMatchmakingEntriesMessage RemoveMatchmakingEntries(List<MatchmakingEntry> matchmakingEntries, RemoveMatchmakingEntriesMessage.OnResponse deleg, float? timeoutInSeconds = null);//Removes entries from the matchmaking system
		/// <summary>
		/// Takes PlayerAndAttributes entries, the same entry type used by SetAttributesForPlayers.
		/// </summary>
		public abstract SetAttributesAndUnlockMessage SetAttributesAndUnlock(List<PlayerAndAttributes> playerAndAttributes, SetAttributesAndUnlockMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// The second overload adds a list of PlayerAndTTL entries.
		/// </summary>
		public abstract SetMatchmakingPlayersActiveMessage SetMatchmakingPlayersActive(List<string> listMatchmakingIds, List<string> playerIds, SetMatchmakingPlayersActiveMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract SetMatchmakingPlayersActiveMessage SetMatchmakingPlayersActive(List<string> listMatchmakingIds, List<string> playerIds, List<PlayerAndTTL> listPlayerAndTTLs, SetMatchmakingPlayersActiveMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Takes PlayerAndTTL entries directly, in place of a separate playerIds list.
		/// </summary>
		public abstract SetMatchmakingPlayersInactiveMessage SetMatchmakingPlayersInactive(List<string> listMatchmakingIds, List<PlayerAndTTL> listPlayersAndTTLs, SetMatchmakingPlayersInactiveMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract SetMatchmakingScoresMessage SetMatchmakingScores(List<MatchmakingScore> matchmakingScores, SetMatchmakingScoresMessage.OnResponse deleg, float? timeoutInSeconds = null);//Sets Matchmaking yourscores for the matchmakingId

		//Player
		public abstract ApplyCurrencyDeltaMessage ApplyCurrencyDelta(int currencyType, int delta, ApplyCurrencyDeltaMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Takes gameId as an argument, separate from the instance's gameId property.
		/// </summary>
		public abstract CheckNickNameMessage CheckNickName(string nickName, string gameId, CheckNickNameMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Takes the receipt as a string, as ValidateInAppPurchase below does.
		/// </summary>
		public abstract ConsumeInAppPurchaseMessage ConsumeInAppPurchase(string receipt, ConsumeInAppPurchaseMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Takes an int currency type, a provider type string, the receipt data and a ReceiptState
		/// to start from.
		/// </summary>
		public abstract CreateWalletReceiptMessage CreateWalletReceipt(int currencyType, string providerType, string receiptData, ReceiptState initialState, CreateWalletReceiptMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Clears every attribute of one player. DeleteAttributes below removes only the named
		/// ones.
		/// </summary>
		public abstract DeleteAllAttributesMessage DeleteAllAttributes(string playerId, DeleteAllAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract DeleteAttributesMessage DeleteAttributes(string playerId, List<string> attributeNames, DeleteAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetAllAttributesMessage GetAllAttributes(string playerId, GetAllAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetAttributesForPlayersMessage GetAttributesForPlayers(List<string> playerIds, List<string> attributeNames, GetAttributesForPlayersMessage.OnResponse deleg, float? timeoutInSeconds = null);//Retrieves player attributes
		public abstract GetAttributesMessage GetAttributes(string playerId, List<string> attributeNames, GetAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetCurrenciesMessage GetCurrencies(GetCurrenciesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetPlayersOnlineMessage GetPlayersOnline(List<string> playerIds, GetPlayersOnlineMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Takes a PlayerCredentialType plus identifiers of that type, and caps the result count.
		/// </summary>
		public abstract SearchForPlayersMessage SearchForPlayers(PlayerCredentialType playerCredentialType, List<string> identifiers, int maxPlayersToReturn, SearchForPlayersMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Same split as SendGroupPushNotification: a long overload with localisation and display
		/// options, and a short overload below.
		/// </summary>
		public abstract SendPlayerPushNotificationMessage SendPlayerPushNotification(List<string> playerIds, string message, string localizedViewButtonKey, string localizedMessageKey, string[] localizedMessageKeyArgs, string launchImage, int displayNumber, string soundFileName, List<string> tags, Dictionary<string, string> customData, List<DateTime> scheduledTime, SendPlayerPushNotificationMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract SendPlayerPushNotificationMessage SendPlayerPushNotification(List<string> playerIds, string message, List<string> tags, Dictionary<string, string> customData, List<DateTime> scheduledTime, SendPlayerPushNotificationMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract SetAttributesForPlayersMessage SetAttributesForPlayers(List<PlayerAndAttributes> playerAndAttributes, SetAttributesForPlayersMessage.OnResponse deleg, float? timeoutInSeconds = null);//Sets player attributes
		public abstract SetAttributesMessage SetAttributes(string playerId, List<PlayerAttribute> attributes, SetAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);//Sets player attributes
		/// <summary>
		/// Takes a list of Currency entries. ApplyCurrencyDelta instead changes one currency by an
		/// int delta.
		/// </summary>
		public abstract SetCurrenciesMessage SetCurrencies(List<Currency> currencies, SetCurrenciesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract ValidateInAppPurchaseMessage ValidateInAppPurchase(string receipt, ValidateInAppPurchaseMessage.OnResponse deleg, float? timeoutInSeconds = null);

		//Player.Friend
		public abstract RemoveFriendsMessage RemoveFriends(string playerId, List<string> friendPlayerIds, RemoveFriendsMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Pages friends by pageSize with a lastReadFriend cursor carried over from the previous
		/// call.
		/// </summary>
		public abstract GetFriendsMessage GetFriends(string playerId, int pageSize, string lastReadFriend, GetFriendsMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract GetFriendsFromPlayersMessage GetFriendsFromPlayers(string playerId, List<string> friendPlayerIds, GetFriendsFromPlayersMessage.OnResponse deleg, float? timeoutInSeconds = null);
		public abstract AddFriendsMessage AddFriends(string playerId, List<string> friendPlayerIds, AddFriendsMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Same paging as GetFriends, and also requests the named attributes for each friend.
		/// </summary>
		public abstract GetFriendsAndAttributesMessage GetFriendsAndAttributes(string playerId, List<string> attributeNames, int pageSize, string lastReadFriend, GetFriendsAndAttributesMessage.OnResponse deleg, float? timeoutInSeconds = null);
		/// <summary>
		/// Takes Facebook ids, not player ids, unlike AddFriends above.
		/// </summary>
		public abstract AddFacebookNetworkFriendsMessage AddFacebookNetworkFriends(string playerId, List<string> facebookIds, AddFacebookNetworkFriendsMessage.OnResponse deleg, float? timeoutInSeconds = null);
	}
}
