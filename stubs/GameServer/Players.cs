/*
 * Stands in for the game server that the game's Telbeto client talks to (README: stubs/): the players,
 * sessions and rooms it holds in memory, and the answer to each request. The chat (StarChatManager)
 * logs in with its device (AuthenticatePlayer, else CreatePlayer, or AuthenticateSession with a kept
 * session), changes its nickname, joins the managed room (every player asking with one groupBy gets the
 * one room of that name) and its guild room, leaves a room, sends room messages - each goes to every
 * member, the sender included, as a ReceiveRoomMessageNotification - and sends the GetCurrentUTCTime
 * heartbeat. A device player is a guest, whose zenmetorId is its playerId (PlayerInfo.playerType).
 * Sessions do not expire. Every other request of the client gets a plain SUCCESS of its response type.
 * Each answer echoes the request's passthrough; notifications carry none.
 */
using System;
using System.Collections.Generic;

namespace GameServer
{
	public class Player
	{
		public string PlayerId, LoginId, Password, NickName;
	}

	public partial class Server
	{
		// The client's messages: each <name>Request is answered by its <name>Response.
		const string MessageNames = @"
			AcceptJoinGroupInvite AddFacebookNetworkFriends AddFriends AddGuildMembers AddQueuedItems ApplyCurrencyDelta
			ApplyDeltaToGroupAttribute ApplyDeltaToLeaderboardEntry ApplyDeltaToMatchmakingScores
			ApproveJoinGroupRequest AssociateEmailToAdditionalPlayer AssociateFacebookToAdditionalPlayer
			AssociateGameCenterToAdditionalPlayer AuthenticateEmailPlayer AuthenticateFacebookPlayer
			AuthenticateGameCenterPlayer AuthenticatePlayer AuthenticateSession BroadcastRoomMessage ChangeGroupName
			ChangeGroupOwner ChangeGuildName ChangeGuildOwner ChangeNickName CheckGroupName CheckNickName
			ClaimQueuedItemsBegin ClaimQueuedItemsCommit ClaimQueuedItemsRollback ConsumeInAppPurchase CreateGroup
			CreateGuild CreatePlayer CreateWalletReceipt CustomGameServerMessage DeleteAllAttributes
			DeleteAllGroupAttributes DeleteAllGroupMemberAttributes DeleteAllMyGroupMemberAttributes DeleteAttributes
			DeleteDocumentById DeleteDocuments DeleteGroup DeleteGroupAttributes DeleteGroupMemberAttributes
			DeleteGroupMemberAttributesForAllMembers DeleteGuilds DeleteJoinGroupInvite DeleteJoinGroupRequest
			DeleteMail DeleteMyGroupMemberAttributes DeleteRoom ForgotEmailPassword GetAllAttributes
			GetAllGroupAttributes GetAllGroupMemberAttributes GetAllMyGroupMemberAttributes GetAttributes
			GetAttributesForPlayers GetCalendarEventSummaries GetCalendarEventSummary GetCatalog GetChatRoomMembers
			GetCurrencies GetCurrentUTCTime GetDocumentById GetDocuments GetFriends GetFriendsAndAttributes
			GetFriendsFromPlayers GetGroupAttributes GetGroupMemberAttributes GetGroupMemberAttributesForPlayers
			GetGroupStatus GetGroupsAttributes GetGroupsAttributesById GetGroupsMetaData GetGuildMembers
			GetGuildsSummary GetInboxSummary GetJoinedRooms GetLeaderboardEntries GetLeaderboardEntriesByRankRange
			GetLeaderboardEntriesByScoreRange GetLeaderboardsSize GetLeaderboardsTTL GetMail GetMailByIds
			GetMatchesByScoreRange GetMatchmakingBoardsSize GetMyGroupMemberAttributes GetMyGroupMembers GetMyGroups
			GetMyGroupsMetaData GetMyReceivedGroupInvites GetMySentGroupInvites GetPaginatedGroupMemberAttributes
			GetPlayersGroupsMetaData GetPlayersOnline GetPlayersWhoLockedMe GetPublicKey GetQueuedItems GetRandomGroups
			GetReceivedJoinGroupRequests GetRoomInfo GetSentJoinGroupRequests JoinManagedRoom JoinRoom LeaveGroup
			LeaveGuild LeaveRoom LockAndGetAttributes MarkMailAsRead NewSession RegisterEmailPlayer
			RegisterFacebookPlayer RegisterGameCenterPlayer RegisterPushNotificationToken RemoveAllPendingGroupJoin
			RemoveAllReceivedGroupInvites RemoveFriends RemoveLeaderboardEntry RemoveMatchmakingEntries
			RemoveMembersFromRoom RemovePlayerFromGroup SearchForGroups SearchForGroupsBySearchAttribute
			SearchForPlayers SendGroupPushNotification SendJoinGroupInvite SendJoinGroupRequest SendMail
			SendPlayerPushNotification SendPrivateMessage SendRoomMessage SetAttributes SetAttributesAndUnlock
			SetAttributesForPlayers SetCurrencies SetDocument SetDocumentById SetGroupAttributes
			SetGroupAttributesForGroups SetGroupMemberAttributes SetGroupStatus SetLeaderboardEntries
			SetLeaderboardEntry SetLeaderboardEntryAsAccumulation SetMatchmakingPlayersActive
			SetMatchmakingPlayersInactive SetMatchmakingScores SetMyGroupMemberAttributes SubscribeToGroupNotifications
			UnsubscribeFromGroupNotifications UpdateEmailPassword ValidateInAppPurchase
			";

		readonly Dictionary<int, string> requestNames = new Dictionary<int, string>();
		readonly Dictionary<string, Func<Connection, Dictionary<string, object>, Dictionary<string, object>>> handlers =
			new Dictionary<string, Func<Connection, Dictionary<string, object>, Dictionary<string, object>>>();
		readonly Dictionary<string, Player> byLogin = new Dictionary<string, Player>();
		readonly Dictionary<string, Player> bySession = new Dictionary<string, Player>();
		readonly Dictionary<string, List<Connection>> rooms = new Dictionary<string, List<Connection>>();
		// What a handler leaves to be done once its response is sent.
		Action then;

		public Server()
		{
			foreach (string name in MessageNames.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
			{
				requestNames[CodeOf(name + "Request")] = name + "Request";
			}
			handlers["AuthenticatePlayerRequest"] = AuthenticatePlayer;
			handlers["CreatePlayerRequest"] = CreatePlayer;
			handlers["AuthenticateSessionRequest"] = AuthenticateSession;
			handlers["ChangeNickNameRequest"] = ChangeNickName;
			handlers["JoinManagedRoomRequest"] = JoinManagedRoom;
			handlers["JoinRoomRequest"] = JoinRoom;
			handlers["LeaveRoomRequest"] = LeaveRoom;
			handlers["SendRoomMessageRequest"] = SendRoomMessage;
			handlers["GetCurrentUTCTimeRequest"] = (c, q) => With(Success(q), "time", DateTime.UtcNow);
		}

		void Handle(Connection from, int code, Dictionary<string, object> q)
		{
			string name;
			string reply = "ErrorResponse";
			Dictionary<string, object> response;
			Func<Connection, Dictionary<string, object>, Dictionary<string, object>> handler;
			if (!requestNames.TryGetValue(code, out name))
			{
				name = "message type " + code;
				response = Failure(q, "INVALID_REQUEST_MESSAGE", "Unknown " + name);
			}
			else
			{
				reply = name.Substring(0, name.Length - "Request".Length) + "Response";
				response = handlers.TryGetValue(name, out handler) ? handler(from, q) : Success(q);
			}
			Console.WriteLine("Game server stand-in: " + from.Name + " " + name + " " + Text(q, "passthrough") + " -> " + reply + " " +
				response["status"] + (response.ContainsKey("description") ? " " + response["errorType"] + ": " + response["description"] : ""));
			from.Send(reply, response);
			if (then != null)
			{
				Action next = then;
				then = null;
				next();
			}
		}

		Dictionary<string, object> AuthenticatePlayer(Connection from, Dictionary<string, object> q)
		{
			Player player;
			if (!byLogin.TryGetValue(Text(q, "loginId"), out player))
			{
				return Failure(q, "PLAYER_NOT_FOUND", "No player has the login id " + Text(q, "loginId"));
			}
			if (player.Password != Text(q, "password"))
			{
				return Failure(q, "AUTHENTICATION_FAILURE", "Wrong password for " + player.LoginId);
			}
			return LoggedIn(from, player, q);
		}

		Dictionary<string, object> CreatePlayer(Connection from, Dictionary<string, object> q)
		{
			string loginId = Text(q, "loginId");
			if (loginId.Length == 0)
			{
				return Failure(q, "INVALID_REQUEST_PARAMETERS", "No login id");
			}
			if (byLogin.ContainsKey(loginId))
			{
				return Failure(q, "PLAYER_ALREADY_EXISTS", "A player has the login id " + loginId);
			}
			Player player = new Player { PlayerId = Guid.NewGuid().ToString("N"), LoginId = loginId, Password = Text(q, "password") };
			player.NickName = FreeNames("Player", 1)[0];
			byLogin[loginId] = player;
			return LoggedIn(from, player, q);
		}

		/// <summary>The answer of AuthenticatePlayer and CreatePlayer: the player and a new session.</summary>
		Dictionary<string, object> LoggedIn(Connection from, Player player, Dictionary<string, object> q)
		{
			string session = Guid.NewGuid().ToString("N");
			bySession[session] = player;
			from.Player = player;
			return With(With(With(Success(q), "loginId", player.LoginId), "playerInfo", Info(player)), "session", session);
		}

		Dictionary<string, object> AuthenticateSession(Connection from, Dictionary<string, object> q)
		{
			Player player;
			string session = Text(q, "sessionId");
			if (!bySession.TryGetValue(session, out player))
			{
				return Failure(q, "INVALID_SESSION", "Unknown session");
			}
			from.Player = player;
			Dictionary<string, object> r = With(With(Success(q), "zenmetorId", player.PlayerId), "session", session);
			return With(With(r, "playerInfo", Info(player)), "loginId", player.LoginId);
		}

		Dictionary<string, object> ChangeNickName(Connection from, Dictionary<string, object> q)
		{
			Player player = from.Player;
			string proposed = Text(q, "proposedName");
			if (player == null)
			{
				return NotLoggedIn(q);
			}
			if (Text(q, "currentName") != player.NickName)
			{
				return Failure(q, "CURRENT_NICKNAME_INVALID", "The current nickname is " + player.NickName);
			}
			if (proposed.Length == 0)
			{
				return Failure(q, "INVALID_PLAYERNAME", "No nickname");
			}
			foreach (Player other in byLogin.Values)
			{
				if (other != player && other.NickName == proposed)
				{
					return With(Failure(q, "PLAYER_ALREADY_EXISTS", proposed + " is taken"), "suggestedNames", FreeNames(proposed, 3));
				}
			}
			player.NickName = proposed;
			return Success(q);
		}

		Dictionary<string, object> JoinManagedRoom(Connection from, Dictionary<string, object> q)
		{
			string groupBy = Text(q, "groupBy");
			if (from.Player == null)
			{
				return NotLoggedIn(q);
			}
			if (groupBy.Length == 0)
			{
				return Failure(q, "INVALID_REQUEST_PARAMETERS", "No groupBy");
			}
			Join(from, groupBy);
			return With(With(With(Success(q), "playerId", from.Player.PlayerId), "roomName", groupBy), "groupBy", groupBy);
		}

		Dictionary<string, object> JoinRoom(Connection from, Dictionary<string, object> q)
		{
			string room = Text(q, "roomName");
			if (from.Player == null)
			{
				return NotLoggedIn(q);
			}
			if (room.Length == 0)
			{
				return Failure(q, "INVALID_REQUEST_PARAMETERS", "No room name");
			}
			Join(from, room);
			return With(Success(q), "roomName", room);
		}

		Dictionary<string, object> LeaveRoom(Connection from, Dictionary<string, object> q)
		{
			string room = Text(q, "roomName");
			if (from.Player == null)
			{
				return NotLoggedIn(q);
			}
			if (!InRoom(from, room))
			{
				return Failure(q, "PLAYER_NOT_JOINED_ROOM", "Not in the room " + room);
			}
			Leave(from, room);
			return With(Success(q), "roomName", room);
		}

		Dictionary<string, object> SendRoomMessage(Connection from, Dictionary<string, object> q)
		{
			string room = Text(q, "room");
			if (from.Player == null)
			{
				return NotLoggedIn(q);
			}
			if (!InRoom(from, room))
			{
				return Failure(q, "PLAYER_NOT_JOINED_ROOM", "Not in the room " + room);
			}
			Dictionary<string, object> notification = new Dictionary<string, object>
			{
				{ "fromPlayerInfo", Info(from.Player) }, { "room", room }, { "message", Text(q, "message") }, { "timestamp", DateTime.UtcNow }
			};
			List<Connection> members = new List<Connection>(rooms[room]);
			then = () =>
			{
				Console.WriteLine("Game server stand-in: ReceiveRoomMessageNotification of " + from.Name + " to the " + members.Count + " in " + room);
				foreach (Connection member in members)
				{
					member.Send("ReceiveRoomMessageNotification", notification);
				}
			};
			return Success(q);
		}

		void Join(Connection connection, string room)
		{
			List<Connection> members;
			if (!rooms.TryGetValue(room, out members))
			{
				rooms[room] = members = new List<Connection>();
			}
			if (!members.Contains(connection))
			{
				members.Add(connection);
			}
		}

		bool InRoom(Connection connection, string room)
		{
			List<Connection> members;
			return rooms.TryGetValue(room, out members) && members.Contains(connection);
		}

		void Leave(Connection connection, string room)
		{
			rooms[room].Remove(connection);
			if (rooms[room].Count == 0)
			{
				rooms.Remove(room);
			}
		}

		void Disconnected(Connection connection)
		{
			foreach (string room in new List<string>(rooms.Keys))
			{
				if (rooms[room].Contains(connection))
				{
					Leave(connection, room);
				}
			}
		}

		/// <summary>The first count names of stem followed by a number that no player has.</summary>
		List<string> FreeNames(string stem, int count)
		{
			HashSet<string> taken = new HashSet<string>();
			foreach (Player player in byLogin.Values)
			{
				taken.Add(player.NickName);
			}
			List<string> names = new List<string>();
			for (int n = 1; names.Count < count; n++)
			{
				if (!taken.Contains(stem + n))
				{
					names.Add(stem + n);
				}
			}
			return names;
		}

		static Dictionary<string, object> Info(Player player)
		{
			return new Dictionary<string, object> { { "playerId", player.PlayerId }, { "nickName", player.NickName }, { "playerType", "guest" } };
		}

		static Dictionary<string, object> Success(Dictionary<string, object> q)
		{
			return new Dictionary<string, object> { { "passthrough", Passthrough(q) }, { "status", "SUCCESS" }, { "errorType", "NO_ERROR" } };
		}

		static Dictionary<string, object> Failure(Dictionary<string, object> q, string errorType, string description)
		{
			return new Dictionary<string, object>
			{
				{ "passthrough", Passthrough(q) }, { "status", "FAILURE" }, { "errorType", errorType }, { "description", description }, { "action", "DISCARD" }
			};
		}

		// The error the chat answers by logging in again (StarChatManager.OnSendGlobalMessage).
		static Dictionary<string, object> NotLoggedIn(Dictionary<string, object> q)
		{
			return Failure(q, "NOT_LOGGED_IN", "Not logged in on this connection");
		}

		static Dictionary<string, object> With(Dictionary<string, object> message, string key, object value)
		{
			message[key] = value;
			return message;
		}

		static object Passthrough(Dictionary<string, object> q)
		{
			object passthrough;
			q.TryGetValue("passthrough", out passthrough);
			return passthrough;
		}

		static string Text(Dictionary<string, object> q, string key)
		{
			object value;
			return q.TryGetValue(key, out value) && value != null ? value.ToString() : string.Empty;
		}
	}
}
