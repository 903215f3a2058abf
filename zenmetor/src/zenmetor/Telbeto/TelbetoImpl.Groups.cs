/*
 * Turns each group operation into a request message object, sends it, and returns that same object
 * to the caller; it also keeps four sets of group notification callbacks. Each request method
 * passes its arguments unchanged to the message constructor, then picks one of four Send overloads
 * depending on whether a response delegate and a timeout were supplied. Most request methods wrap
 * this in a try block that logs any exception through TelbetoClient.Instance and returns null. A
 * few methods have no try block, so their exceptions reach the caller. The Add/Remove pairs
 * combine or detach delegates on notification fields of this partial class.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	/// <summary>
	/// This is the concrete Telbeto plugin implementation for the iOS platform.
	/// </summary>
	public sealed partial class TelbetoImpl : Telbeto
	{
		/// <summary>
		/// Asks for the named attributes of the listed players within one group, identified by name
		/// and type. All four values go into the message unchanged, and no list is checked for null
		/// or emptiness here.
		/// </summary>
		public override GetGroupMemberAttributesForPlayersMessage GetGroupMemberAttributesForPlayers( string groupName, string groupType, List< string > playerIds, List< string > attributeNames, GetGroupMemberAttributesForPlayersMessage.OnResponse deleg, float? timeoutInSeconds )
		{
			// Building and sending share this one try block, so a failure in either step ends in
			// the same logged, null-returning path.
			try 
			{
				// The message is created before any send decision, so constructor failures are
				// caught by the same handler as send failures.
				GetGroupMemberAttributesForPlayersMessage req = new GetGroupMemberAttributesForPlayersMessage( groupName, groupType, playerIds, attributeNames );
				// The nullable timeout is cast only after its != null test, so the cast always has
				// a value to read. The four branches cover every combination of delegate and
				// timeout. For example, deleg null and timeout 5 goes to Send(5f). deleg set and
				// timeout null goes to Send(deleg). With both missing, Send() is called with no
				// callback, and the message's own default applies.
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				// The caller gets the message that was just sent, whichever Send overload was
				// used. A supplied deleg is the only response path this method sets up.
				return req;
			}
			catch ( Exception exception )
			{
				// Environment.StackTrace is taken at the catch, so the log receives the call path
				// into this method alongside the exception object.
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				// A null result can mean failure while building or while sending, and the caller
				// cannot tell which. Every returned message must be null-checked before use.
				return null;
			}
		}
		
		/// <summary>
		/// Takes the same group name, group type, player list and attribute list as
		/// GetGroupMemberAttributesForPlayers, but builds a GetGroupMemberAttributesMessage. The
		/// send and error handling are identical.
		/// </summary>
		public override GetGroupMemberAttributesMessage GetGroupMemberAttributes( string groupName, string groupType, List< string > playerIds, List< string > attributeNames, GetGroupMemberAttributesMessage.OnResponse deleg, float? timeoutInSeconds )
		{
			try 
			{
				GetGroupMemberAttributesMessage req = new GetGroupMemberAttributesMessage( groupName, groupType, playerIds, attributeNames );
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// Groups are addressed here by a list of ids rather than by name and type. The id list and
		/// the attribute-name list go to the message as given.
		/// </summary>
		public override GetGroupsAttributesByIdMessage GetGroupsAttributesById( List< string > groupIds, List< string > attributeNames, GetGroupsAttributesByIdMessage.OnResponse deleg, float? timeoutInSeconds )
		{
			try 
			{
				GetGroupsAttributesByIdMessage req = new GetGroupsAttributesByIdMessage( groupIds, attributeNames );
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// Each GroupDescriptor in the list identifies one group. The list is the message's only
		/// input, and nothing here checks it for null or emptiness before construction.
		/// </summary>
		public override GetGroupsAttributesMessage GetGroupsAttributes( List< GroupDescriptor > groups, GetGroupsAttributesMessage.OnResponse deleg, float? timeoutInSeconds )
		{
			try 
			{
				GetGroupsAttributesMessage req = new GetGroupsAttributesMessage( groups );
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// Has the same shape as GetGroupsAttributes: a GroupDescriptor list is the only input, but
		/// the message built asks for metadata rather than attributes.
		/// </summary>
		public override GetGroupsMetaDataMessage GetGroupsMetaData( List< GroupDescriptor > groups, GetGroupsMetaDataMessage.OnResponse deleg, float? timeoutInSeconds )
		{
			try 
			{
				GetGroupsMetaDataMessage req = new GetGroupsMetaDataMessage( groups );
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// Needs only the group name and type. Whatever status the server reports reaches the
		/// caller solely through deleg, if one is given.
		/// </summary>
		public override GetGroupStatusMessage GetGroupStatus( string groupName, string groupType, GetGroupStatusMessage.OnResponse deleg, float? timeoutInSeconds )
		{
			try 
			{
				GetGroupStatusMessage req = new GetGroupStatusMessage( groupName, groupType );
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// Unlike GetGroupMemberAttributes, it takes no player list: the message is built from the
		/// group and the attribute names alone.
		/// </summary>
		public override GetMyGroupMemberAttributesMessage GetMyGroupMemberAttributes( string groupName, string groupType, List< string > attributeNames, GetMyGroupMemberAttributesMessage.OnResponse deleg, float? timeoutInSeconds )
		{
			try 
			{
				GetMyGroupMemberAttributesMessage req = new GetMyGroupMemberAttributesMessage( groupName, groupType, attributeNames );
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// pageIndex and memberSize are handed to the message unchanged. Zero, negative or very
		/// large values are not checked here and reach the constructor as given.
		/// </summary>
		public override GetMyGroupMembersMessage GetMyGroupMembers( string groupName, string groupType, int pageIndex, int memberSize, GetMyGroupMembersMessage.OnResponse deleg, float? timeoutInSeconds )
		{
			try 
			{
				GetMyGroupMembersMessage req = new GetMyGroupMembersMessage( groupName, groupType, pageIndex, memberSize );
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// Paging values go straight into the message, as in GetMyGroupMembers. Fetching a later
		/// page means calling again with a different pageIndex.
		/// </summary>
		public override GetMyGroupsMetaDataMessage GetMyGroupsMetaData( int pageIndex, int pageSize, GetMyGroupsMetaDataMessage.OnResponse deleg, float? timeoutInSeconds )
		{
			try 
			{
				GetMyGroupsMetaDataMessage req = new GetMyGroupsMetaDataMessage( pageIndex, pageSize );
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// groupType is the only input. A null or empty type is passed through unchanged to the
		/// message constructor.
		/// </summary>
		public override GetMyGroupsMessage GetMyGroups( string groupType, GetMyGroupsMessage.OnResponse deleg, float? timeoutInSeconds )
		{
			try 
			{
				GetMyGroupsMessage req = new GetMyGroupsMessage( groupType );
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// Lists invites received by the current player, filtered by groupType. Send handling
		/// matches the other request methods in this class.
		/// </summary>
		public override GetMyReceivedGroupInvitesMessage GetMyReceivedGroupInvites( string groupType, GetMyReceivedGroupInvitesMessage.OnResponse deleg, float? timeoutInSeconds )
		{
			try 
			{
				GetMyReceivedGroupInvitesMessage req = new GetMyReceivedGroupInvitesMessage( groupType );
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// Mirrors GetMyReceivedGroupInvites for invites the current player sent. It takes only
		/// groupType and returns the sent message or null.
		/// </summary>
		public override GetMySentGroupInvitesMessage GetMySentGroupInvites( string groupType, GetMySentGroupInvitesMessage.OnResponse deleg, float? timeoutInSeconds )
		{
			try 
			{
				GetMySentGroupInvitesMessage req = new GetMySentGroupInvitesMessage( groupType );
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// The parameter order is attributeNames, then pageNumber, then pageSize, and the
		/// constructor receives them in that same order. Keep the two aligned when editing either
		/// signature.
		/// </summary>
		public override GetPaginatedGroupMemberAttributesMessage GetPaginatedGroupMemberAttributes( string groupName, string groupType, List< string > attributeNames, int pageNumber, int pageSize, GetPaginatedGroupMemberAttributesMessage.OnResponse deleg, float? timeoutInSeconds )
		{
			try 
			{
				GetPaginatedGroupMemberAttributesMessage req = new GetPaginatedGroupMemberAttributesMessage( groupName, groupType, attributeNames, pageNumber, pageSize );
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// Takes only a list of player ids. Each id's groups are requested in this one message
		/// rather than one call per player.
		/// </summary>
		public override GetPlayersGroupsMetaDataMessage GetPlayersGroupsMetaData( List< string > playerIds, GetPlayersGroupsMetaDataMessage.OnResponse deleg, float? timeoutInSeconds )
		{
			try 
			{
				GetPlayersGroupsMetaDataMessage req = new GetPlayersGroupsMetaDataMessage( playerIds );
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// The size bounds and the result cap are passed unchanged. Nothing here checks that
		/// groupSizeMin is at most groupSizeMax, so a reversed range is sent as given.
		/// </summary>
		public override GetRandomGroupsMessage GetRandomGroups( string groupType, int groupSizeMin, int groupSizeMax, int maxGroupsReturned, GetRandomGroupsMessage.OnResponse deleg, float? timeoutInSeconds )
		{
			try 
			{
				GetRandomGroupsMessage req = new GetRandomGroupsMessage( groupType, groupSizeMin, groupSizeMax, maxGroupsReturned );
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// Builds a request for join requests received for groupType. The pattern is the same try,
		/// construct, send and return as the other single-argument queries.
		/// </summary>
		public override GetReceivedJoinGroupRequestsMessage GetReceivedJoinGroupRequests( string groupType, GetReceivedJoinGroupRequestsMessage.OnResponse deleg, float? timeoutInSeconds )
		{
			try 
			{
				GetReceivedJoinGroupRequestsMessage req = new GetReceivedJoinGroupRequestsMessage( groupType );
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// The counterpart of GetReceivedJoinGroupRequests for requests the current player sent.
		/// Only groupType is supplied.
		/// </summary>
		public override GetSentJoinGroupRequestsMessage GetSentJoinGroupRequests( string groupType, GetSentJoinGroupRequestsMessage.OnResponse deleg, float? timeoutInSeconds )
		{
			try 
			{
				GetSentJoinGroupRequestsMessage req = new GetSentJoinGroupRequestsMessage( groupType );
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		
		
		
		
		// *** TELBETO NOTIFICATIONS ***
		
		public override void AddGroupAttributesModifiedCallback( OnGroupAttributesModifiedNotification deleg )
		{
			// Adding a delegate combines it into the field's invocation list. Adding the same
			// delegate twice makes it run twice per notification, and a null deleg leaves the list
			// unchanged.
			onGroupAttributesModified += deleg;
		}
		
		public override void RemoveGroupAttributesModifiedCallback( OnGroupAttributesModifiedNotification deleg )
		{
			// Removing takes out only the last matching occurrence of deleg. A delegate that was
			// never added, or that was added twice and removed once, leaves the list otherwise
			// intact.
			onGroupAttributesModified -= deleg;
		}
		
		
		public override void AddGroupInviteCallback( OnGroupInviteNotification deleg )
		{
			// Follows the same combination rules as AddGroupAttributesModifiedCallback, applied to
			// the onGroupInvite field.
			onGroupInvite += deleg;
		}
		
		public override void RemoveGroupInviteCallback( OnGroupInviteNotification deleg )
		{
			// Detaches one occurrence of deleg from onGroupInvite. Removing a delegate that is not
			// present changes nothing.
			onGroupInvite -= deleg;
		}
		
		
		public override void AddGroupMembershipModifiedCallback( OnGroupMembershipModifiedNotification deleg )
		{
			// Combines deleg into onGroupMembershipModified. Duplicate subscriptions are kept, so
			// each one fires separately.
			onGroupMembershipModified += deleg;
		}
		
		public override void RemoveGroupMembershipModifiedCallback( OnGroupMembershipModifiedNotification deleg )
		{
			// Removes one occurrence of deleg from onGroupMembershipModified.
			onGroupMembershipModified -= deleg;
		}
		
		
		public override void AddGroupStateModifiedCallback( OnGroupStateModifiedNotification deleg )
		{
			// Combines deleg into onGroupStateModified, following the same duplicate and null
			// behaviour as the other Add methods.
			onGroupStateModified += deleg;
		}
		
		public override void RemoveGroupStateModifiedCallback( OnGroupStateModifiedNotification deleg )
		{
			// Removes one occurrence of deleg from onGroupStateModified.
			onGroupStateModified -= deleg;
		}
		
		
		
		
		/// <summary>
		/// Uses the standard wrapper. The group is identified by name and type, and the caller
		/// learns the outcome only through deleg or by keeping the returned message.
		/// </summary>
		public override LeaveGroupMessage LeaveGroup(string groupName, string groupType, LeaveGroupMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try 
			{
				LeaveGroupMessage req = new LeaveGroupMessage( groupName, groupType );
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// Takes a playerId explicitly rather than assuming the current player. It pairs that id
		/// with groupType in the message.
		/// </summary>
		public override RemoveAllPendingGroupJoinMessage RemoveAllPendingGroupJoin(string playerId, string groupType, RemoveAllPendingGroupJoinMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try 
			{
				RemoveAllPendingGroupJoinMessage req = new RemoveAllPendingGroupJoinMessage( playerId, groupType );
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// Both the player id and the list of group ids go into one message. The list is not
		/// checked for null or emptiness here.
		/// </summary>
		public override RemoveAllReceivedGroupInvitesMessage RemoveAllReceivedGroupInvites(string playerId, List< string > groupIds, RemoveAllReceivedGroupInvitesMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try 
			{
				RemoveAllReceivedGroupInvitesMessage req = new RemoveAllReceivedGroupInvitesMessage( playerId, groupIds );
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// Needs the group's name and type plus the playerId to remove, passed in that order to the
		/// constructor.
		/// </summary>
		public override RemovePlayerFromGroupMessage RemovePlayerFromGroup(string groupName, string groupType, string playerId, RemovePlayerFromGroupMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try 
			{
				RemovePlayerFromGroupMessage req = new RemovePlayerFromGroupMessage( groupName, groupType, playerId );
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// Paging continues from lastSearchedGroupKey rather than from a page index. A following
		/// page needs the key for the last group already received, passed back in on the next call.
		/// </summary>
		public override SearchForGroupsBySearchAttributeMessage SearchForGroupsBySearchAttribute(SearchForGroupsBySearchAttributeRequest.SearchType searchType, string searchString, string groupType, int pageSize, string lastSearchedGroupKey, SearchForGroupsBySearchAttributeMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try 
			{
				SearchForGroupsBySearchAttributeMessage req = new SearchForGroupsBySearchAttributeMessage( searchType, searchString, groupType, pageSize, lastSearchedGroupKey);
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// This overload pages by pageIndex only. The overload below adds a continuation key, and
		/// C# picks between them by argument count and types.
		/// </summary>
		public override SearchForGroupsMessage SearchForGroups(SearchForGroupsRequest.SearchType searchType, string searchString, string groupType, int pageSize, int pageIndex, SearchForGroupsMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try 
			{
				SearchForGroupsMessage req = new SearchForGroupsMessage( searchType, searchString, groupType, pageSize, pageIndex);
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// Has the same arguments as the index-only overload plus lastSearchedGroupKey, typed as
		/// object. It is passed unchanged to a six-argument message constructor.
		/// </summary>
		public override SearchForGroupsMessage SearchForGroups(SearchForGroupsRequest.SearchType searchType, string searchString, string groupType, int pageSize, int pageIndex, object lastSearchedGroupKey, SearchForGroupsMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try 
			{
				SearchForGroupsMessage req = new SearchForGroupsMessage( searchType, searchString, groupType, pageSize, pageIndex, lastSearchedGroupKey);
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// The full push overload. Eleven values go to the constructor in exactly this order:
		/// localized keys and their arguments, launch image, display number, sound file, tags,
		/// custom data and scheduled times. Reordering parameters here without matching the
		/// constructor would silently swap same-typed strings.
		/// </summary>
		public override SendGroupPushNotificationMessage SendGroupPushNotification(List< GroupDescriptor > groups, string message, string localizedViewButtonKey, string localizedMessageKey, string[] localizedMessageKeyArgs, string launchImage, int displayNumber, string soundFileName, List< string > tags, Dictionary< string, string > customData, List<DateTime> scheduledTime, SendGroupPushNotificationMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try 
			{
				SendGroupPushNotificationMessage req = new SendGroupPushNotificationMessage( groups, message, localizedViewButtonKey, localizedMessageKey, localizedMessageKeyArgs, launchImage, displayNumber, soundFileName, tags, customData, scheduledTime);
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// The shorter push overload takes only the groups, message, tags, custom data and
		/// scheduled times. It has no try block, so any exception from construction or Send
		/// propagates to the caller instead of returning null.
		/// </summary>
		public override SendGroupPushNotificationMessage SendGroupPushNotification(List< GroupDescriptor > groups, string message, List< string > tags, Dictionary< string, string > customData, List<DateTime> scheduledTime, SendGroupPushNotificationMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			SendGroupPushNotificationMessage req = new SendGroupPushNotificationMessage( groups, message, tags, customData, scheduledTime);
			if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

			// The message is returned only when both construction and Send complete without
			// throwing.
			return req;
		}
		
		/// <summary>
		/// The plainest invite overload takes only group name, group type and playerId. Without a
		/// try block, failures surface as exceptions rather than as a null result.
		/// </summary>
		public override SendJoinGroupInviteMessage SendJoinGroupInvite(string groupName, string groupType, string playerId, SendJoinGroupInviteMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			SendJoinGroupInviteMessage req = new SendJoinGroupInviteMessage( groupName, groupType, playerId);
			if ( timeoutInSeconds != null && deleg != null )
				req.Send( deleg, (float)timeoutInSeconds );
			else if ( timeoutInSeconds != null )
				req.Send( (float)timeoutInSeconds );
			else if ( deleg != null )
				req.Send( deleg );
			else
				req.Send();

			return req;
		}
		
		/// <summary>
		/// Adds an expiration in milliseconds, as a long, and an extraInfo string. This overload
		/// logs failures and returns null, unlike the other two SendJoinGroupInvite overloads.
		/// </summary>
		public override SendJoinGroupInviteMessage SendJoinGroupInvite(string groupName, string groupType, string playerId, long expirationInMillis, string extraInfo, SendJoinGroupInviteMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try 
			{
				SendJoinGroupInviteMessage req = new SendJoinGroupInviteMessage( groupName, groupType, playerId, expirationInMillis, extraInfo);
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// Takes an expiration but no extraInfo. Exceptions propagate to the caller, as in the
		/// three-argument overload.
		/// </summary>
		public override SendJoinGroupInviteMessage SendJoinGroupInvite(string groupName, string groupType, string playerId, long expirationInMillis, SendJoinGroupInviteMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			SendJoinGroupInviteMessage req = new SendJoinGroupInviteMessage( groupName, groupType, playerId, expirationInMillis);
			if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

			return req;
		}
		
		/// <summary>
		/// Takes the group name, group type and maxGroupSize. There is no try block, so a failure
		/// throws to the caller.
		/// </summary>
		public override SendJoinGroupRequestMessage SendJoinGroupRequest(string groupName, string groupType, int maxGroupSize, SendJoinGroupRequestMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			SendJoinGroupRequestMessage req = new SendJoinGroupRequestMessage( groupName, groupType, maxGroupSize);
			if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

			return req;
		}
		
		/// <summary>
		/// Adds an expiration in milliseconds and extraInfo to the join request. Any exception is
		/// logged and turned into a null return.
		/// </summary>
		public override SendJoinGroupRequestMessage SendJoinGroupRequest(string groupName, string groupType, int maxGroupSize, long expirationInMillis, string extraInfo, SendJoinGroupRequestMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try 
			{
				SendJoinGroupRequestMessage req = new SendJoinGroupRequestMessage( groupName, groupType, maxGroupSize, expirationInMillis, extraInfo);
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// Takes an expiration without extraInfo. Like the three-argument overload, it lets
		/// exceptions reach the caller.
		/// </summary>
		public override SendJoinGroupRequestMessage SendJoinGroupRequest(string groupName, string groupType, int maxGroupSize, long expirationInMillis, SendJoinGroupRequestMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			SendJoinGroupRequestMessage req = new SendJoinGroupRequestMessage( groupName, groupType, maxGroupSize, expirationInMillis);
			if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

			return req;
		}
		
		/// <summary>
		/// Sends attributes for several groups in one message. Each GroupAttributes entry carries
		/// its own group and values.
		/// </summary>
		public override SetGroupAttributesForGroupsMessage SetGroupAttributesForGroups(List<GroupAttributes> groupsAndAttributes, SetGroupAttributesForGroupsMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try 
			{
				SetGroupAttributesForGroupsMessage req = new SetGroupAttributesForGroupsMessage(groupsAndAttributes);
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// Sets attributes on a single group, identified by name and type. The GroupAttribute list
		/// goes to the message as given.
		/// </summary>
		public override SetGroupAttributesMessage SetGroupAttributes(string groupName, string groupType, List<GroupAttribute> attributes, SetGroupAttributesMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try 
			{
				SetGroupAttributesMessage req = new SetGroupAttributesMessage(groupName, groupType, attributes);
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
		
		/// <summary>
		/// Each PlayerAttribute in the list is sent together with the listed playerIds for the
		/// named group. The pairing between players and attributes is left to the message type.
		/// </summary>
		public override SetGroupMemberAttributesMessage SetGroupMemberAttributes(string groupName, string groupType, List<string> playerIds, List<PlayerAttribute> attributes, SetGroupMemberAttributesMessage.OnResponse deleg, float? timeoutInSeconds)
		{
			try 
			{
				SetGroupMemberAttributesMessage req = new SetGroupMemberAttributesMessage(groupName, groupType, playerIds, attributes);
				if ( timeoutInSeconds != null && deleg != null )
					req.Send( deleg, (float)timeoutInSeconds );
				else if ( timeoutInSeconds != null )
					req.Send( (float)timeoutInSeconds );
				else if ( deleg != null )
					req.Send( deleg );
				else
					req.Send();

				return req;
			}
			catch ( Exception exception )
			{
				TelbetoClient.Instance.ExceptionDetailsToErrorLog( exception, Environment.StackTrace );
				return null;
			}
		}
	}
}
