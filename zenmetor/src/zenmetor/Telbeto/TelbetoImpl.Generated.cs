/*
 * Each request method builds a message object from its arguments, sends it through one of four
 * Send overloads and returns that message. The overload depends on whether the caller gave a
 * response delegate, a timeout, both or neither. Most methods catch any exception from building or
 * sending the message, log it through TelbetoClient.Instance.ExceptionDetailsToErrorLog and return
 * null. Incoming server notifications take a separate path: RegisterNotifications subscribes
 * OnNotification once for each notification type, and OnNotification passes each object it
 * receives to whichever handler field is set for that type. Handlers are read when a notification
 * arrives, so a handler assigned after registration still gets later notifications.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


namespace zenmetor.Telbeto
{
	public sealed partial class TelbetoImpl : Telbeto
	{
		#region delegates
		/// <summary>
		/// Signature for a callback that takes no arguments and returns nothing.
		/// </summary>
		public delegate void OnDisconnectedDelegateInternal();
		/// <summary>
		/// Signature for a callback that reports whether a reset succeeded.
		/// </summary>
		public delegate void OnResetDelegate(bool success);
		#endregion

		/// <summary>
		/// Sends the currency type and the change to apply to it. The delta is an Int32 and is
		/// passed unchanged, so a negative value reaches the message as it is.
		/// </summary>
		public override ApplyCurrencyDeltaMessage ApplyCurrencyDelta(System.Int32 currencyType, System.Int32 delta, ApplyCurrencyDeltaMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			// The try covers both building and sending the message, so an exception from either
			// step ends up in the catch below and never reaches the caller.
			try
			{
				var msg = new ApplyCurrencyDeltaMessage(currencyType, delta);
				// The first check needs both values, so it has to come before the single-value
				// checks. For example, timeout 5 with a delegate calls Send(deleg, 5f), timeout 5
				// with no delegate calls Send(5f), and no timeout with a delegate calls
				// Send(deleg). The nullable timeout is cast to float only on branches where it is
				// known to be non-null.
				if (timeoutInSeconds != null && deleg != null)
					msg.Send(deleg, (float)timeoutInSeconds);
				else if (timeoutInSeconds != null)
					msg.Send((float)timeoutInSeconds);
				else if (deleg != null)
					msg.Send(deleg);
				else
					msg.Send();
				return msg;
			}
			catch (Exception e)
			{
				// Logs the exception together with Environment.StackTrace, which is the stack at
				// this catch site, so the log records both the exception and the code path that
				// reached this point.
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
				// A null return is the only sign of failure this method gives, so callers must
				// check the result before using it.
				return null;
			}
		}
		/// <summary>
		/// Sends the nickname together with the game id. The delegate and timeout select the Send
		/// overload in the same way as ApplyCurrencyDelta, and an exception likewise ends in a log
		/// entry and a null return.
		/// </summary>
		public override CheckNickNameMessage CheckNickName(System.String nickName, System.String gameId, CheckNickNameMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try
			{
				var msg = new CheckNickNameMessage(nickName, gameId);
				if (timeoutInSeconds != null && deleg != null)
					msg.Send(deleg, (float)timeoutInSeconds);
				else if (timeoutInSeconds != null)
					msg.Send((float)timeoutInSeconds);
				else if (deleg != null)
					msg.Send(deleg);
				else
					msg.Send();
				return msg;
			}
			catch (Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
				return null;
			}
		}
		/// <summary>
		/// Sends a single receipt string. The Send overload is chosen from the delegate and
		/// timeout, and an exception gives a log entry and a null return.
		/// </summary>
		public override ConsumeInAppPurchaseMessage ConsumeInAppPurchase(System.String receipt, ConsumeInAppPurchaseMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try
			{
				var msg = new ConsumeInAppPurchaseMessage(receipt);
				if (timeoutInSeconds != null && deleg != null)
					msg.Send(deleg, (float)timeoutInSeconds);
				else if (timeoutInSeconds != null)
					msg.Send((float)timeoutInSeconds);
				else if (deleg != null)
					msg.Send(deleg);
				else
					msg.Send();
				return msg;
			}
			catch (Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
				return null;
			}
		}
		/// <summary>
		/// Sends the currency type, provider type, receipt data and the ReceiptState the receipt
		/// starts in, all four in that order, to the message constructor.
		/// </summary>
		public override CreateWalletReceiptMessage CreateWalletReceipt(System.Int32 currencyType, System.String providerType, System.String receiptData, ReceiptState initialState, CreateWalletReceiptMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try
			{
				var msg = new CreateWalletReceiptMessage(currencyType, providerType, receiptData, initialState);
				if (timeoutInSeconds != null && deleg != null)
					msg.Send(deleg, (float)timeoutInSeconds);
				else if (timeoutInSeconds != null)
					msg.Send((float)timeoutInSeconds);
				else if (deleg != null)
					msg.Send(deleg);
				else
					msg.Send();
				return msg;
			}
			catch (Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
				return null;
			}
		}
		/// <summary>
		/// Needs only the player id, and sends no list of attribute names, unlike DeleteAttributes.
		/// </summary>
		public override DeleteAllAttributesMessage DeleteAllAttributes(System.String playerId, DeleteAllAttributesMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try
			{
				var msg = new DeleteAllAttributesMessage(playerId);
				if (timeoutInSeconds != null && deleg != null)
					msg.Send(deleg, (float)timeoutInSeconds);
				else if (timeoutInSeconds != null)
					msg.Send((float)timeoutInSeconds);
				else if (deleg != null)
					msg.Send(deleg);
				else
					msg.Send();
				return msg;
			}
			catch (Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
				return null;
			}
		}
		/// <summary>
		/// Sends the player id and the list of attribute names unchanged. An empty or null list is
		/// passed to the message constructor without any check here.
		/// </summary>
		public override DeleteAttributesMessage DeleteAttributes(System.String playerId, System.Collections.Generic.List<System.String> attributeNames, DeleteAttributesMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try
			{
				var msg = new DeleteAttributesMessage(playerId, attributeNames);
				if (timeoutInSeconds != null && deleg != null)
					msg.Send(deleg, (float)timeoutInSeconds);
				else if (timeoutInSeconds != null)
					msg.Send((float)timeoutInSeconds);
				else if (deleg != null)
					msg.Send(deleg);
				else
					msg.Send();
				return msg;
			}
			catch (Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
				return null;
			}
		}
		/// <summary>
		/// Asks for every attribute of one player, identified only by the player id.
		/// </summary>
		public override GetAllAttributesMessage GetAllAttributes(System.String playerId, GetAllAttributesMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try
			{
				var msg = new GetAllAttributesMessage(playerId);
				if (timeoutInSeconds != null && deleg != null)
					msg.Send(deleg, (float)timeoutInSeconds);
				else if (timeoutInSeconds != null)
					msg.Send((float)timeoutInSeconds);
				else if (deleg != null)
					msg.Send(deleg);
				else
					msg.Send();
				return msg;
			}
			catch (Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
				return null;
			}
		}
		/// <summary>
		/// Sends two independent lists, one of player ids and one of attribute names. Nothing here
		/// checks their contents or relates their lengths.
		/// </summary>
		public override GetAttributesForPlayersMessage GetAttributesForPlayers(System.Collections.Generic.List<System.String> playerIds, System.Collections.Generic.List<System.String> attributeNames, GetAttributesForPlayersMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try
			{
				var msg = new GetAttributesForPlayersMessage(playerIds, attributeNames);
				if (timeoutInSeconds != null && deleg != null)
					msg.Send(deleg, (float)timeoutInSeconds);
				else if (timeoutInSeconds != null)
					msg.Send((float)timeoutInSeconds);
				else if (deleg != null)
					msg.Send(deleg);
				else
					msg.Send();
				return msg;
			}
			catch (Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
				return null;
			}
		}
		/// <summary>
		/// Single-player form of GetAttributesForPlayers: one player id and a list of attribute
		/// names.
		/// </summary>
		public override GetAttributesMessage GetAttributes(System.String playerId, System.Collections.Generic.List<System.String> attributeNames, GetAttributesMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try
			{
				var msg = new GetAttributesMessage(playerId, attributeNames);
				if (timeoutInSeconds != null && deleg != null)
					msg.Send(deleg, (float)timeoutInSeconds);
				else if (timeoutInSeconds != null)
					msg.Send((float)timeoutInSeconds);
				else if (deleg != null)
					msg.Send(deleg);
				else
					msg.Send();
				return msg;
			}
			catch (Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
				return null;
			}
		}
		/// <summary>
		/// Takes no request arguments, so the message is built with its parameterless constructor.
		/// Only the delegate and timeout affect how it is sent.
		/// </summary>
		public override GetCurrenciesMessage GetCurrencies(GetCurrenciesMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try
			{
				var msg = new GetCurrenciesMessage();
				if (timeoutInSeconds != null && deleg != null)
					msg.Send(deleg, (float)timeoutInSeconds);
				else if (timeoutInSeconds != null)
					msg.Send((float)timeoutInSeconds);
				else if (deleg != null)
					msg.Send(deleg);
				else
					msg.Send();
				return msg;
			}
			catch (Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
				return null;
			}
		}
		/// <summary>
		/// Paged request: pageSize sets how many friends to return, and lastReadFriend is passed
		/// through as given so the caller can continue from an earlier page.
		/// </summary>
		public override GetFriendsAndAttributesMessage GetFriendsAndAttributes(System.String playerId, System.Collections.Generic.List<System.String> attributeNames, System.Int32 pageSize, System.String lastReadFriend, GetFriendsAndAttributesMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try
			{
				// The fifth constructor argument is always null here, so this method cannot set
				// it.
				var msg = new GetFriendsAndAttributesMessage(playerId, attributeNames, pageSize, lastReadFriend, null);
				if (timeoutInSeconds != null && deleg != null)
					msg.Send(deleg, (float)timeoutInSeconds);
				else if (timeoutInSeconds != null)
					msg.Send((float)timeoutInSeconds);
				else if (deleg != null)
					msg.Send(deleg);
				else
					msg.Send();
				return msg;
			}
			catch (Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
				return null;
			}
		}
		/// <summary>
		/// Sends the player id and the list of candidate friend ids to check.
		/// </summary>
		public override GetFriendsFromPlayersMessage GetFriendsFromPlayers(System.String playerId, System.Collections.Generic.List<System.String> friendPlayerIds, GetFriendsFromPlayersMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try
			{
				// The third constructor argument is always null here, so this method cannot set
				// it.
				var msg = new GetFriendsFromPlayersMessage(playerId, friendPlayerIds, null);
				if (timeoutInSeconds != null && deleg != null)
					msg.Send(deleg, (float)timeoutInSeconds);
				else if (timeoutInSeconds != null)
					msg.Send((float)timeoutInSeconds);
				else if (deleg != null)
					msg.Send(deleg);
				else
					msg.Send();
				return msg;
			}
			catch (Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
				return null;
			}
		}
		/// <summary>
		/// Paged like GetFriendsAndAttributes, but without attribute names.
		/// </summary>
		public override GetFriendsMessage GetFriends(System.String playerId, System.Int32 pageSize, System.String lastReadFriend, GetFriendsMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try
			{
				// The fourth constructor argument is always null here.
				var msg = new GetFriendsMessage(playerId, pageSize, lastReadFriend, null);
				if (timeoutInSeconds != null && deleg != null)
					msg.Send(deleg, (float)timeoutInSeconds);
				else if (timeoutInSeconds != null)
					msg.Send((float)timeoutInSeconds);
				else if (deleg != null)
					msg.Send(deleg);
				else
					msg.Send();
				return msg;
			}
			catch (Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
				return null;
			}
		}
		/// <summary>
		/// Sends the list of player ids whose online status is requested.
		/// </summary>
		public override GetPlayersOnlineMessage GetPlayersOnline(System.Collections.Generic.List<System.String> playerIds, GetPlayersOnlineMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try
			{
				var msg = new GetPlayersOnlineMessage(playerIds);
				if (timeoutInSeconds != null && deleg != null)
					msg.Send(deleg, (float)timeoutInSeconds);
				else if (timeoutInSeconds != null)
					msg.Send((float)timeoutInSeconds);
				else if (deleg != null)
					msg.Send(deleg);
				else
					msg.Send();
				return msg;
			}
			catch (Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
				return null;
			}
		}
		/// <summary>
		/// Sends the player id and the ids of the friends to remove from that player.
		/// </summary>
		public override RemoveFriendsMessage RemoveFriends(System.String playerId, System.Collections.Generic.List<System.String> friendPlayerIds, RemoveFriendsMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try
			{
				var msg = new RemoveFriendsMessage(playerId, friendPlayerIds);
				if (timeoutInSeconds != null && deleg != null)
					msg.Send(deleg, (float)timeoutInSeconds);
				else if (timeoutInSeconds != null)
					msg.Send((float)timeoutInSeconds);
				else if (deleg != null)
					msg.Send(deleg);
				else
					msg.Send();
				return msg;
			}
			catch (Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
				return null;
			}
		}
		/// <summary>
		/// Sends the credential type, the identifiers to match and maxPlayersToReturn, all passed
		/// to the constructor without changes or range checks.
		/// </summary>
		public override SearchForPlayersMessage SearchForPlayers(PlayerCredentialType playerCredentialType, System.Collections.Generic.List<System.String> identifiers, System.Int32 maxPlayersToReturn, SearchForPlayersMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try
			{
				var msg = new SearchForPlayersMessage(playerCredentialType, identifiers, maxPlayersToReturn);
				if (timeoutInSeconds != null && deleg != null)
					msg.Send(deleg, (float)timeoutInSeconds);
				else if (timeoutInSeconds != null)
					msg.Send((float)timeoutInSeconds);
				else if (deleg != null)
					msg.Send(deleg);
				else
					msg.Send();
				return msg;
			}
			catch (Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
				return null;
			}
		}
		/// <summary>
		/// Full push-notification form: the eleven content arguments go to the message constructor
		/// in this order. scheduledTime is a list of DateTime values and customData a
		/// string-to-string dictionary, both passed by reference.
		/// </summary>
		public override SendPlayerPushNotificationMessage SendPlayerPushNotification(System.Collections.Generic.List<System.String> playerIds, System.String message, System.String localizedViewButtonKey, System.String localizedMessageKey, System.String[] localizedMessageKeyArgs, System.String launchImage, System.Int32 displayNumber, System.String soundFileName, System.Collections.Generic.List<System.String> tags, System.Collections.Generic.Dictionary<System.String, System.String> customData, System.Collections.Generic.List<System.DateTime> scheduledTime, SendPlayerPushNotificationMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try
			{
				var msg = new SendPlayerPushNotificationMessage(playerIds, message, localizedViewButtonKey, localizedMessageKey, localizedMessageKeyArgs, launchImage, displayNumber, soundFileName, tags, customData, scheduledTime);
				if (timeoutInSeconds != null && deleg != null)
					msg.Send(deleg, (float)timeoutInSeconds);
				else if (timeoutInSeconds != null)
					msg.Send((float)timeoutInSeconds);
				else if (deleg != null)
					msg.Send(deleg);
				else
					msg.Send();
				return msg;
			}
			catch (Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
				return null;
			}
		}
		/// <summary>
		/// Short push-notification form with only ids, text, tags, custom data and schedule. Unlike
		/// the other request methods it has no try/catch, so an exception from building or sending
		/// reaches the caller instead of being logged, and null is never returned.
		/// </summary>
		public override SendPlayerPushNotificationMessage SendPlayerPushNotification(System.Collections.Generic.List<System.String> playerIds, System.String message, System.Collections.Generic.List<System.String> tags, System.Collections.Generic.Dictionary<System.String, System.String> customData, System.Collections.Generic.List<System.DateTime> scheduledTime, SendPlayerPushNotificationMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			var msg = new SendPlayerPushNotificationMessage(playerIds, message, tags, customData, scheduledTime);
			if (timeoutInSeconds != null && deleg != null)
				msg.Send(deleg, (float)timeoutInSeconds);
			else if (timeoutInSeconds != null)
				msg.Send((float)timeoutInSeconds);
			else if (deleg != null)
				msg.Send(deleg);
			else
				msg.Send();
			return msg;
		}
		/// <summary>
		/// Sends a list of PlayerAndAttributes entries, so one request can set attributes for
		/// several players.
		/// </summary>
		public override SetAttributesForPlayersMessage SetAttributesForPlayers(System.Collections.Generic.List<PlayerAndAttributes> playerAndAttributes, SetAttributesForPlayersMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try
			{
				var msg = new SetAttributesForPlayersMessage(playerAndAttributes);
				if (timeoutInSeconds != null && deleg != null)
					msg.Send(deleg, (float)timeoutInSeconds);
				else if (timeoutInSeconds != null)
					msg.Send((float)timeoutInSeconds);
				else if (deleg != null)
					msg.Send(deleg);
				else
					msg.Send();
				return msg;
			}
			catch (Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
				return null;
			}
		}
		/// <summary>
		/// Sends a list of PlayerAttribute values for one player.
		/// </summary>
		public override SetAttributesMessage SetAttributes(System.String playerId, System.Collections.Generic.List<PlayerAttribute> attributes, SetAttributesMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try
			{
				var msg = new SetAttributesMessage(playerId, attributes);
				if (timeoutInSeconds != null && deleg != null)
					msg.Send(deleg, (float)timeoutInSeconds);
				else if (timeoutInSeconds != null)
					msg.Send((float)timeoutInSeconds);
				else if (deleg != null)
					msg.Send(deleg);
				else
					msg.Send();
				return msg;
			}
			catch (Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
				return null;
			}
		}
		/// <summary>
		/// Sends a list of Currency entries. How these relate to ApplyCurrencyDelta on the server
		/// is not shown here.
		/// </summary>
		public override SetCurrenciesMessage SetCurrencies(System.Collections.Generic.List<Currency> currencies, SetCurrenciesMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try
			{
				var msg = new SetCurrenciesMessage(currencies);
				if (timeoutInSeconds != null && deleg != null)
					msg.Send(deleg, (float)timeoutInSeconds);
				else if (timeoutInSeconds != null)
					msg.Send((float)timeoutInSeconds);
				else if (deleg != null)
					msg.Send(deleg);
				else
					msg.Send();
				return msg;
			}
			catch (Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
				return null;
			}
		}
		/// <summary>
		/// Sends one receipt string, as ConsumeInAppPurchase does, but builds a
		/// ValidateInAppPurchaseMessage instead.
		/// </summary>
		public override ValidateInAppPurchaseMessage ValidateInAppPurchase(System.String receipt, ValidateInAppPurchaseMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try
			{
				var msg = new ValidateInAppPurchaseMessage(receipt);
				if (timeoutInSeconds != null && deleg != null)
					msg.Send(deleg, (float)timeoutInSeconds);
				else if (timeoutInSeconds != null)
					msg.Send((float)timeoutInSeconds);
				else if (deleg != null)
					msg.Send(deleg);
				else
					msg.Send();
				return msg;
			}
			catch (Exception e)
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
				return null;
			}
		}

		/// <summary>
		/// Single callback for every subscribed notification type; it picks handlers by testing the
		/// runtime type of o.
		/// </summary>
		void OnNotification(object o)
		{
			try
			{
				// Every notification is logged at info level before dispatch. If o is null, the
				// ToString call throws, the catch logs the exception and no handler runs.
				TelbetoClient.Instance.LogMessage("[TelbetoImpl] Received " + o.ToString(), LogLevel.LOG_LEVEL_INFO, 0);
				// The checks are separate ifs, not else-ifs, so every check is evaluated and each
				// matching type whose handler is set is called. A type whose handler is null is
				// skipped without any log.
				if (o is CustomGameServerNotification && onCustomGameServer != null)
					onCustomGameServer((CustomGameServerNotification)o);
				if (o is ReceivePrivateMessageNotification && onReceivePrivateMessage != null)
					onReceivePrivateMessage((ReceivePrivateMessageNotification)o);
				if (o is RoomChangeNotification && onRoomChange != null)
					onRoomChange((RoomChangeNotification)o);
				if (o is ReceiveRoomMessageNotification && onReceiveRoomMessage != null)
					onReceiveRoomMessage((ReceiveRoomMessageNotification)o);
				if (o is BroadcastEdgeUserGroupsNotification && onBroadcastEdgeUserGroups != null)
					onBroadcastEdgeUserGroups((BroadcastEdgeUserGroupsNotification)o);
				if (o is JoinEdgeUserGroupNotification && onJoinEdgeUserGroup != null)
					onJoinEdgeUserGroup((JoinEdgeUserGroupNotification)o);
				if (o is GroupAttributesModifiedNotification && onGroupAttributesModified != null)
					onGroupAttributesModified((GroupAttributesModifiedNotification)o);
				if (o is GroupInviteNotification && onGroupInvite != null)
					onGroupInvite((GroupInviteNotification)o);
				if (o is GroupMembershipModifiedNotification && onGroupMembershipModified != null)
					onGroupMembershipModified((GroupMembershipModifiedNotification)o);
				if (o is GroupStateModifiedNotification && onGroupStateModified != null)
					onGroupStateModified((GroupStateModifiedNotification)o);
				if (o is MailMessageNotification && onMailMessage != null)
					onMailMessage((MailMessageNotification)o);
				// Bulk room messages go to the same onReceiveRoomMessage handler as single ones,
				// so the handler cannot tell them apart. When that handler is null the whole bulk
				// notification is skipped.
				if (o is BulkReceiveRoomMessageNotification && onReceiveRoomMessage != null)
				{
					var bulk = (BulkReceiveRoomMessageNotification)o;
					// If messages is null, nothing is delivered and no error is logged.
					if (bulk != null && bulk.messages != null)
					{
						// Messages are delivered one at a time in list order. For example, a bulk
						// notification holding three messages calls the handler three times. If
						// the second call throws, the third message is never delivered and the
						// exception is logged below.
						foreach (var n in bulk.messages)
							onReceiveRoomMessage(n);
					}
				}
			}
			catch (Exception e)
			{
				// A handler that throws is logged here, and any type checks after the failing one
				// are not evaluated for that notification.
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
			}

		}

		/// <summary>
		/// Routes twelve notification types to OnNotification. Until this runs, none of the handler
		/// fields are ever called.
		/// </summary>
		void RegisterNotifications()
		{
			try
			{
				// Each call pairs one message type with the same callback. If a call throws, the
				// types after it in this list stay unsubscribed, and the only trace is the log
				// entry written by the catch.
				TelbetoClient.Instance.SubscribeToMessage(typeof(CustomGameServerNotification), OnNotification);
				TelbetoClient.Instance.SubscribeToMessage(typeof(ReceivePrivateMessageNotification), OnNotification);
				TelbetoClient.Instance.SubscribeToMessage(typeof(ReceiveRoomMessageNotification), OnNotification);
				TelbetoClient.Instance.SubscribeToMessage(typeof(RoomChangeNotification), OnNotification);
				TelbetoClient.Instance.SubscribeToMessage(typeof(BroadcastEdgeUserGroupsNotification), OnNotification);
				TelbetoClient.Instance.SubscribeToMessage(typeof(JoinEdgeUserGroupNotification), OnNotification);
				TelbetoClient.Instance.SubscribeToMessage(typeof(GroupAttributesModifiedNotification), OnNotification);
				TelbetoClient.Instance.SubscribeToMessage(typeof(GroupInviteNotification), OnNotification);
				TelbetoClient.Instance.SubscribeToMessage(typeof(GroupMembershipModifiedNotification), OnNotification);
				TelbetoClient.Instance.SubscribeToMessage(typeof(GroupStateModifiedNotification), OnNotification);
				TelbetoClient.Instance.SubscribeToMessage(typeof(MailMessageNotification), OnNotification);
				// Subscribing the bulk type is what lets OnNotification unpack grouped room
				// messages for onReceiveRoomMessage.
				TelbetoClient.Instance.SubscribeToMessage(typeof(BulkReceiveRoomMessageNotification), OnNotification);
			}
			catch (Exception e)
			{
				// Failures are logged and not rethrown, so the caller cannot tell from this method
				// whether registration completed.
				TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, Environment.StackTrace);
			}
		}
	}
}
