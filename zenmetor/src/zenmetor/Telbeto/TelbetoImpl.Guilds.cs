/*
 * Turns each backend operation (escrow item queues, guilds, groups and their attributes, invites
 * and join requests) into one call that builds a request message from its arguments, sends it, and
 * returns that message to the caller. Every request method follows the same path: construct the
 * message, pick one of four Send overloads depending on whether a timeout value and a response
 * callback were supplied, then return the sent message. Any exception thrown while building or
 * sending is written to the error log through TelbetoClient.Instance and becomes a null return. The
 * one exception is the shorter CreateGroup overload, which lets exceptions reach the caller. The
 * Add and Remove pairs keep multicast delegate subscriptions for group notifications, so a
 * listener must be removed with the same delegate instance it was added with.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;
using System.Diagnostics;

namespace zenmetor.Telbeto
{
	public sealed partial class TelbetoImpl : Telbeto
	{
		/// <summary>
		/// Subscribes a listener by combining it into a multicast delegate. Adding the same
		/// delegate twice makes it run twice per notification, and adding null leaves the
		/// subscription list unchanged.
		/// </summary>
		public override void AddBroadcastEdgeUserGroupsCallback(OnBroadcastEdgeUserGroupsNotification deleg)
		{
			onBroadcastEdgeUserGroups += deleg;	
		}

		/// <summary>
		/// Unsubscribes by delegate equality and removes only the last matching entry. Removing a
		/// delegate that was never added does nothing, and once every entry is removed the field
		/// becomes null.
		/// </summary>
		public override void RemoveBroadcastEdgeUserGroupsCallback(OnBroadcastEdgeUserGroupsNotification deleg)
		{
			onBroadcastEdgeUserGroups -= deleg;
		}

		/// <summary>
		/// Uses the same += combination as the broadcast listener, but in a separate field, so join
		/// and broadcast notifications can be subscribed independently.
		/// </summary>
		public override void AddJoinEdgeUserGroupCallback(OnJoinEdgeUserGroupNotification deleg)
		{
			onJoinEdgeUserGroup += deleg;
		}

		/// <summary>
		/// Mirrors AddJoinEdgeUserGroupCallback. Two separately written lambdas do not compare
		/// equal, so keep the delegate instance passed to Add and pass that same instance back
		/// here.
		/// </summary>
		public override void RemoveJoinEdgeUserGroupCallback(OnJoinEdgeUserGroupNotification deleg)
		{
			onJoinEdgeUserGroup -= deleg;
		}


		/// <summary>
		/// Builds the queued-item request from both escrow accounts, the item list, queueName and
		/// queueMaxWeight. None of these is checked here, not even for null or an empty list; they
		/// go into the message exactly as given.
		/// </summary>
		public override AddQueuedItemsMessage AddQueuedItems(EscrowAccount ownerId, EscrowAccount targetId, List<EscrowItem> items, string queueName, int queueMaxWeight, AddQueuedItemsMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			// The try covers both construction and sending. A throw from either step lands in the
			// same catch, so the caller cannot tell which step failed.
			try
			{
				AddQueuedItemsMessage message = new AddQueuedItemsMessage(ownerId, targetId, items, queueName, queueMaxWeight);
				
				// The four branches map the two optional inputs to the matching Send overload. The
				// combined case must be tested first: if the timeout-only test came first, a call
				// with both a timeout and a callback would be sent without the callback. For
				// example, timeoutInSeconds = 5f with deleg = null takes the second branch and
				// calls Send(5f).
				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					// A timeout of 0 or a negative value still has HasValue set, so it goes to the
					// timed Send rather than being treated as no timeout.
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					// Reached only when timeoutInSeconds is null and deleg is null. The request
					// goes out with neither a callback nor a timeout, so the returned message is
					// the caller's only handle on it.
					message.Send();
					
				}
				
				// Returns the same object that was sent, so the caller can keep a reference to the
				// in-flight request.
				return message;
			}
			catch (Exception e) 
			{
				// Environment.StackTrace is captured at the catch, so it records the call stack
				// leading into this method. This adds to the throw-site trace already carried by
				// e.
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				// Null is the failure signal. Callers must check the returned message for null
				// before using it.
				return null;
			}
		}

		/// <summary>
		/// Begin, Commit and Rollback all take the same account and list of item ids, so one list
		/// can be passed to each of the three.
		/// </summary>
		public override ClaimQueuedItemsBeginMessage ClaimQueuedItemsBegin(EscrowAccount accountId, List<string> itemIds, ClaimQueuedItemsBeginMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try
			{
				ClaimQueuedItemsBeginMessage message = new ClaimQueuedItemsBeginMessage(accountId, itemIds);
				
				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}
				
				return message;
			}
			catch (Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}

		/// <summary>
		/// Has the same argument shape as ClaimQueuedItemsBegin, and the same dispatch and logging
		/// path as every other request here.
		/// </summary>
		public override ClaimQueuedItemsCommitMessage ClaimQueuedItemsCommit(EscrowAccount accountId, List<string> itemIds, ClaimQueuedItemsCommitMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try
			{
				ClaimQueuedItemsCommitMessage message = new ClaimQueuedItemsCommitMessage(accountId, itemIds);
				
				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}
				
				return message;
			}
			catch (Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}

		/// <summary>
		/// A Rollback that fails to build or send also comes back as null. The only signs of the
		/// failure are that null and the logged exception.
		/// </summary>
		public override ClaimQueuedItemsRollbackMessage ClaimQueuedItemsRollback(EscrowAccount accountId, List<string> itemIds, ClaimQueuedItemsRollbackMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try
			{
				ClaimQueuedItemsRollbackMessage message = new ClaimQueuedItemsRollbackMessage(accountId, itemIds);
				
				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}
				
				return message;
			}
			catch (Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}

		/// <summary>
		/// The filter is a nested type of GetQueuedItemsRequest and is passed to the message
		/// together with queueName. A null queueName is not rejected at this point.
		/// </summary>
		public override GetQueuedItemsMessage GetQueuedItems(EscrowAccount accountId, GetQueuedItemsRequest.Filter filter, string queueName, GetQueuedItemsMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try
			{
				GetQueuedItemsMessage message = new GetQueuedItemsMessage(accountId, filter, queueName);
				
				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}
				
				return message;
			}
			catch (Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}

		/// <summary>
		/// Guild creation takes a GuildAttribute list and an abandon behaviour declared on
		/// CreateGuildRequest. guildName and ownerPlayerId are sent as given, with no check that
		/// either is non-empty.
		/// </summary>
		public override CreateGuildMessage CreateGuild(string guildName, string ownerPlayerId, List<GuildAttribute> attributes, bool isGuildOpen, CreateGuildRequest.OwnerAbandonBehaviour ownerAbandonBehaviour, CreateGuildMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				CreateGuildMessage message = new CreateGuildMessage (guildName, ownerPlayerId, attributes, isGuildOpen, ownerAbandonBehaviour);
				
				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}
				
				return message;
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}
		
		/// <summary>
		/// Deletes several guilds in one request. An empty or null guildIds list still produces and
		/// sends a message, because nothing here inspects it.
		/// </summary>
		public override DeleteGuildsMessage DeleteGuilds(string ownerPlayerId, List<string> guildIds, DeleteGuildsMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				DeleteGuildsMessage message = new DeleteGuildsMessage (ownerPlayerId, guildIds);
				
				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}
				
				return message;		
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}
			
		/// <summary>
		/// Identifies the guild by its current name together with the owner's player id, not by
		/// guild id. ChangeGuildOwner below takes a guildId instead.
		/// </summary>
		public override ChangeGuildNameMessage ChangeGuildName(string ownerPlayerId, string currentGuildName, string newGuildName, ChangeGuildNameMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				ChangeGuildNameMessage message = new ChangeGuildNameMessage (ownerPlayerId, currentGuildName, newGuildName);
				
				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}
				
				return message;	
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}
			
		/// <summary>
		/// Passes both the current and the new owner id, so the message carries the expected
		/// present owner alongside the intended next one.
		/// </summary>
		public override ChangeGuildOwnerMessage ChangeGuildOwner(string guildId, string currentOwnerPlayerId, string newOwnerPlayerId, ChangeGuildOwnerMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				ChangeGuildOwnerMessage message = new ChangeGuildOwnerMessage (guildId, currentOwnerPlayerId, newOwnerPlayerId);
				
				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}
				
				return message;		
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}
		
		/// <summary>
		/// Requests summaries for several guilds at once from a list of ids. Without deleg, no
		/// callback is attached and the caller has only the returned message.
		/// </summary>
		public override GetGuildsSummaryMessage GetGuildsSummary(List<string> guildIds, GetGuildsSummaryMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				GetGuildsSummaryMessage message = new GetGuildsSummaryMessage (guildIds);
				
				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}
				
				return message;		
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}
		
		/// <summary>
		/// Adds a batch of player ids to one guild in a single request. Duplicates in playerIds are
		/// passed on as they are, because nothing here filters them.
		/// </summary>
		public override AddGuildMembersMessage AddGuildMembers(string guildId, List<string> playerIds, AddGuildMembersMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				AddGuildMembersMessage message = new AddGuildMembersMessage (guildId, playerIds);
				
				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}
				
				return message;		
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}
		
		/// <summary>
		/// lastGuildMemberKey is typed as object, so this method accepts any value, including null,
		/// and forwards it unchanged to the message constructor.
		/// </summary>
		public override GetGuildMembersMessage GetGuildMembers(string guildId, object lastGuildMemberKey, GetGuildMembersMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				GetGuildMembersMessage message = new GetGuildMembersMessage (guildId, lastGuildMemberKey);
				
				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}
				
				return message;		
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}
		
		/// <summary>
		/// Takes a list of player ids, so one call can cover several players leaving the same
		/// guild.
		/// </summary>
		public override LeaveGuildMessage LeaveGuild(string guildId, List<string> playerIds, LeaveGuildMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				LeaveGuildMessage message = new LeaveGuildMessage (guildId, playerIds);
				
				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}
				
				return message;	
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}


		/// <summary>
		/// invitiationId and maxGroupSize are forwarded without checks, so a zero or negative
		/// maxGroupSize reaches the message constructor as is. From here on the methods declare the
		/// message with var, but the build, send and catch steps are unchanged.
		/// </summary>
		public override AcceptJoinGroupInviteMessage AcceptJoinGroupInvite (string invitiationId, int maxGroupSize, AcceptJoinGroupInviteMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				var message = new AcceptJoinGroupInviteMessage(invitiationId, maxGroupSize);

				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}

				return message;	
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}


		/// <summary>
		/// delta is a signed long, so negative values pass through unchanged. No overflow or range
		/// check is applied before the message is built.
		/// </summary>
		public override ApplyDeltaToGroupAttributeMessage ApplyDeltaToGroupAttribute (string groupName, string groupType, string attributeName, long delta, ApplyDeltaToGroupAttributeMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			// The group methods address a group by the pair groupName and groupType, and pass both
			// strings to every group message.
			try 
			{
				var message = new ApplyDeltaToGroupAttributeMessage(groupName, groupType, attributeName, delta);

				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}

				return message;	
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}


		/// <summary>
		/// Refers to a join request by requestId alone and sends maxGroupSize in the same message.
		/// AcceptJoinGroupInvite does the same for invitations.
		/// </summary>
		public override ApproveJoinGroupRequestMessage ApproveJoinGroupRequest (string requestId, int maxGroupSize, ApproveJoinGroupRequestMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				var message = new ApproveJoinGroupRequestMessage(requestId, maxGroupSize);

				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}

				return message;	
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}


		/// <summary>
		/// Unlike ChangeGuildName, no owner id is passed; the group is named only by groupName and
		/// groupType.
		/// </summary>
		public override ChangeGroupNameMessage ChangeGroupName (string groupName, string groupType, string newGroupName, ChangeGroupNameMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				var message = new ChangeGroupNameMessage(groupName, groupType, newGroupName);

				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}

				return message;	
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}


		/// <summary>
		/// playerId is the only player argument. ChangeGuildOwner, by contrast, passes both the
		/// current and the new owner.
		/// </summary>
		public override ChangeGroupOwnerMessage ChangeGroupOwner (string groupName, string groupType, string playerId, ChangeGroupOwnerMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				var message = new ChangeGroupOwnerMessage(groupName, groupType, playerId);

				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}

				return message;	
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}


		/// <summary>
		/// Takes only the name and type. Like every method here it accepts a null deleg, in which
		/// case the request is sent with no response callback attached.
		/// </summary>
		public override CheckGroupNameMessage CheckGroupName (string groupName, string groupType, CheckGroupNameMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				var message = new CheckGroupNameMessage(groupName, groupType);

				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}

				return message;	
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}


		/// <summary>
		/// This overload adds uniqueInvitesOnly and uniqueJoinRequestsOnly and calls the
		/// seven-argument message constructor. It is wrapped in try/catch like the other request
		/// methods.
		/// </summary>
		public override CreateGroupMessage CreateGroup (string groupName, string groupType, List<GroupAttribute> attributes, bool isGroupOpen, CreateGroupRequest.OwnerAbandonBehaviour ownerAbandonBehaviour, bool uniqueInvitesOnly, bool uniqueJoinRequestsOnly, CreateGroupMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				var message = new CreateGroupMessage(groupName, groupType, attributes, isGroupOpen, ownerAbandonBehaviour, uniqueInvitesOnly, uniqueJoinRequestsOnly);

				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}

				return message;	
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}
		
		/// <summary>
		/// This shorter overload calls the five-argument constructor and has no try/catch. An
		/// exception from construction or Send therefore reaches the caller instead of being logged
		/// and turned into a null. Callers switching between the two overloads must be ready for
		/// both outcomes.
		/// </summary>
		public override CreateGroupMessage CreateGroup (string groupName, string groupType, List<GroupAttribute> attributes, bool isGroupOpen, CreateGroupRequest.OwnerAbandonBehaviour ownerAbandonBehaviour, CreateGroupMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			var message = new CreateGroupMessage(groupName, groupType, attributes, isGroupOpen, ownerAbandonBehaviour);
			
			if (timeoutInSeconds.HasValue && deleg != null)
			{
				message.Send(deleg, timeoutInSeconds.Value);
			}
			else if (timeoutInSeconds.HasValue)
			{
				message.Send(timeoutInSeconds.Value);
			}
			else if (deleg != null)
			{
				message.Send(deleg);
			}
			else
			{
				message.Send();
				
			}
			
			return message;	
		}


		/// <summary>
		/// Clears every group-level attribute in one request. DeleteGroupAttributes, by contrast,
		/// removes only the names it is given.
		/// </summary>
		public override DeleteAllGroupAttributesMessage DeleteAllGroupAttributes (string groupName, string groupType, DeleteAllGroupAttributesMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				var message = new DeleteAllGroupAttributesMessage(groupName, groupType);

				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}

				return message;	
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}


		/// <summary>
		/// Targets the member attributes of the players in playerIds.
		/// DeleteAllMyGroupMemberAttributes below takes no player list.
		/// </summary>
		public override DeleteAllGroupMemberAttributesMessage DeleteAllGroupMemberAttributes (string groupName, string groupType, List<string> playerIds, DeleteAllGroupMemberAttributesMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				var message = new DeleteAllGroupMemberAttributesMessage(groupName, groupType, playerIds);

				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}

				return message;	
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}


		/// <summary>
		/// Takes no player list, so the message names only the group.
		/// </summary>
		public override DeleteAllMyGroupMemberAttributesMessage DeleteAllMyGroupMemberAttributes (string groupName, string groupType, DeleteAllMyGroupMemberAttributesMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				var message = new DeleteAllMyGroupMemberAttributesMessage(groupName, groupType);

				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}

				return message;	
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}


		/// <summary>
		/// attributeNames is forwarded unchecked. An empty list still builds and sends a message.
		/// </summary>
		public override DeleteGroupAttributesMessage DeleteGroupAttributes (string groupName, string groupType, List<string> attributeNames, DeleteGroupAttributesMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				var message = new DeleteGroupAttributesMessage(groupName, groupType, attributeNames);

				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}

				return message;	
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}


		/// <summary>
		/// Takes attributeNames but no playerIds, which sets it apart from
		/// DeleteGroupMemberAttributes, which takes both lists.
		/// </summary>
		public override DeleteGroupMemberAttributesForAllMembersMessage DeleteGroupMemberAttributesForAllMembers (string groupName, string groupType, List<string> attributeNames, DeleteGroupMemberAttributesForAllMembersMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				var message = new DeleteGroupMemberAttributesForAllMembersMessage(groupName, groupType, attributeNames);

				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}

				return message;	
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}


		/// <summary>
		/// Both lists go into one message, players first and attribute names second. Swapping the
		/// two List&lt;string&gt; arguments still compiles, so their order has to be checked by eye
		/// at each call site.
		/// </summary>
		public override DeleteGroupMemberAttributesMessage DeleteGroupMemberAttributes (string groupName, string groupType, List<string> playerIds, List<string> attributeNames, DeleteGroupMemberAttributesMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				var message = new DeleteGroupMemberAttributesMessage(groupName, groupType, playerIds, attributeNames);

				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}

				return message;	
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}


		/// <summary>
		/// Uses the same two-string group key as the other group methods, with no further
		/// arguments.
		/// </summary>
		public override DeleteGroupMessage DeleteGroup (string groupName, string groupType, DeleteGroupMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				var message = new DeleteGroupMessage(groupName, groupType);

				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}

				return message;	
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}


		/// <summary>
		/// Invitations are addressed by a single id string rather than by group name and type.
		/// </summary>
		public override DeleteJoinGroupInviteMessage DeleteJoinGroupInvite (string invitiationId, DeleteJoinGroupInviteMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				var message = new DeleteJoinGroupInviteMessage(invitiationId);

				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}

				return message;	
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}


		/// <summary>
		/// Join requests, like invitations, are addressed by one id string. Here that id is
		/// requestId.
		/// </summary>
		public override DeleteJoinGroupRequestMessage DeleteJoinGroupRequest (string requestId, DeleteJoinGroupRequestMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				var message = new DeleteJoinGroupRequestMessage(requestId);

				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}

				return message;	
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}


		/// <summary>
		/// Takes attributeNames but no player list, so only the group and the names go into the
		/// message.
		/// </summary>
		public override DeleteMyGroupMemberAttributesMessage DeleteMyGroupMemberAttributes (string groupName, string groupType, List<string> attributeNames, DeleteMyGroupMemberAttributesMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				var message = new DeleteMyGroupMemberAttributesMessage(groupName, groupType, attributeNames);

				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}

				return message;	
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}


		/// <summary>
		/// The counterpart of GetGroupAttributes that names no attributes, so the message carries
		/// only the group key.
		/// </summary>
		public override GetAllGroupAttributesMessage GetAllGroupAttributes (string groupName, string groupType, GetAllGroupAttributesMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				var message = new GetAllGroupAttributesMessage(groupName, groupType);

				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}

				return message;	
			}
			catch(Exception e) 
			{
				// The exception is logged and not rethrown. Nothing escapes to the caller, so any
				// retry or fallback decision has to rest on the null return alone.
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}


		/// <summary>
		/// pageIndex and memberSize are forwarded unchecked, so a negative page index or a zero
		/// size reaches the message constructor as given. playerIds travels alongside them.
		/// </summary>
		public override GetAllGroupMemberAttributesMessage GetAllGroupMemberAttributes (string groupName, string groupType, List<string> playerIds, int pageIndex, int memberSize, GetAllGroupMemberAttributesMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				var message = new GetAllGroupMemberAttributesMessage(groupName, groupType, playerIds, pageIndex, memberSize);

				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}

				return message;	
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}


		/// <summary>
		/// The second paging number here is attributeSize rather than memberSize, and there is no
		/// player list.
		/// </summary>
		public override GetAllMyGroupMemberAttributesMessage GetAllMyGroupMemberAttributes (string groupName, string groupType, int pageIndex, int attributeSize, GetAllMyGroupMemberAttributesMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				var message = new GetAllMyGroupMemberAttributesMessage(groupName, groupType, pageIndex, attributeSize);

				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}

				return message;	
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}


		/// <summary>
		/// Reads only the attributes named in attributeNames, as the selective counterpart of
		/// GetAllGroupAttributes.
		/// </summary>
		public override GetGroupAttributesMessage GetGroupAttributes (string groupName, string groupType, List<string> attributeNames, GetGroupAttributesMessage.OnResponse deleg, Nullable<float> timeoutInSeconds)
		{
			try 
			{
				var message = new GetGroupAttributesMessage(groupName, groupType, attributeNames);

				if (timeoutInSeconds.HasValue && deleg != null)
				{
					message.Send(deleg, timeoutInSeconds.Value);
				}
				else if (timeoutInSeconds.HasValue)
				{
					message.Send(timeoutInSeconds.Value);
				}
				else if (deleg != null)
				{
					message.Send(deleg);
				}
				else
				{
					message.Send();
					
				}

				// The new expression never yields null, so a null result from this method, as from
				// the others, can only come from the catch.
				return message;	
			}
			catch(Exception e) 
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog (e, Environment.StackTrace);
				return null;
			}
		}
	}
}
