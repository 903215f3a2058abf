/*
 * Every request method here builds a new request message from its arguments, sends it, and returns
 * it. Each one makes the same four-way choice: send with a response handler and a timeout, with
 * only a timeout, with only a handler, or with neither. TelbetoImpl is a partial class that
 * overrides the Telbeto members, so callers reach these methods through the Telbeto base type.
 * Arguments go unchanged into the message constructor, and the sent message object goes back to
 * the caller. Almost every method wraps construction and sending in a try block that logs any
 * exception through TelbetoClient.Instance.ExceptionDetailsToErrorLog and returns null. The only
 * shared state used here is the onMailMessage delegate, which the two mail listener methods edit.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using System.Linq.Expressions;

namespace zenmetor.Telbeto
{
    public sealed partial class TelbetoImpl : Telbeto
    {
        /// <summary>
        /// Builds a group-status request from the group name, group type and open flag, then sends
        /// it. It returns the sent message on success, or null if building or sending threw, so
        /// callers must check for null before using the result. Most methods below share this exact
        /// shape.
        /// </summary>
        public override SetGroupStatusMessage SetGroupStatus( string groupName, string groupType, bool isGroupOpen, SetGroupStatusMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            // The try covers both the constructor and Send. A failure in either step is logged the
            // same way, and no exception reaches the caller.
            try
            {
                // Each call creates a new message object and nothing is reused, so two calls with
                // the same arguments produce two independent requests.
                var setGroupStatusMessageObject = new SetGroupStatusMessage(groupName, groupType, isGroupOpen);
                // The timeout is tested first. With timeoutInSeconds 5 and a handler, Send(deleg,
                // 5f) runs; with 5 and a null handler, Send(5f); with null and a handler,
                // Send(deleg); with both null, Send(). A timeout of 0 still HasValue, so it takes
                // a timed overload rather than the untimed one.
                if (timeoutInSeconds.HasValue && deleg != null) setGroupStatusMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) setGroupStatusMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) setGroupStatusMessageObject.Send(deleg);
                else setGroupStatusMessageObject.Send();
                // Send has already run when the object is returned, so the caller gets a handle to
                // a request that is already sent.
                return setGroupStatusMessageObject;
            }
            catch (System.Exception e)
            {
                // Environment.StackTrace captures the stack at this catch site and is logged
                // together with the exception object e. The exception is not rethrown.
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            // This line is reached only after a logged exception. Null is the caller's only sign
            // of failure, because nothing is thrown.
            return null;
        }

        /// <summary>
        /// Sends the caller's attribute list for their membership in the named group. The
        /// attributes list goes straight to the constructor; an empty or null list is not filtered
        /// here, so the message type decides what happens with it.
        /// </summary>
        public override SetMyGroupMemberAttributesMessage SetMyGroupMemberAttributes(string groupName, string groupType, List<PlayerAttribute> attributes, SetMyGroupMemberAttributesMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var setMyGroupMemberAttributesMessageObject = new SetMyGroupMemberAttributesMessage(groupName, groupType, attributes);
                if (timeoutInSeconds.HasValue && deleg != null) setMyGroupMemberAttributesMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) setMyGroupMemberAttributesMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) setMyGroupMemberAttributesMessageObject.Send(deleg);
                else setMyGroupMemberAttributesMessageObject.Send();
                return setMyGroupMemberAttributesMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }


        /// <summary>
        /// Subscribes to every GroupDescriptor in groups with one request, not one request per
        /// group.
        /// </summary>
        public override SubscribeToGroupNotificationsMessage SubscribeToGroupNotifications(List<GroupDescriptor> groups, SubscribeToGroupNotificationsMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                // A null groups list is not checked before the constructor. If the constructor
                // throws on it, the catch below logs the exception and the method returns null.
                var subscribeToGroupNotificationsMessageObject = new SubscribeToGroupNotificationsMessage(groups);
                if (timeoutInSeconds.HasValue && deleg != null) subscribeToGroupNotificationsMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) subscribeToGroupNotificationsMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) subscribeToGroupNotificationsMessageObject.Send(deleg);
                else subscribeToGroupNotificationsMessageObject.Send();
                return subscribeToGroupNotificationsMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// Mirrors SubscribeToGroupNotifications: one list in, one request out, and the same null
        /// result on failure.
        /// </summary>
        public override UnsubscribeFromGroupNotificationsMessage UnsubscribeFromGroupNotifications(List<GroupDescriptor> groups, UnsubscribeFromGroupNotificationsMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var unsubscribeFromGroupNotificationsMessageObject = new UnsubscribeFromGroupNotificationsMessage(groups);
                if (timeoutInSeconds.HasValue && deleg != null) unsubscribeFromGroupNotificationsMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) unsubscribeFromGroupNotificationsMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) unsubscribeFromGroupNotificationsMessageObject.Send(deleg);
                else unsubscribeFromGroupNotificationsMessageObject.Send();
                return unsubscribeFromGroupNotificationsMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

		/// <summary>
		/// Applies a signed long delta to one owner's entry on the named leaderboard. The delta is
		/// forwarded as given with no sign, zero or overflow check, so a delta of 0 still builds
		/// and sends a request.
		/// </summary>
		public override ApplyDeltaToLeaderboardEntryMessage ApplyDeltaToLeaderboardEntry(string leaderboardName, string ownerId, long delta, ApplyDeltaToLeaderboardEntryMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var applyDeltaToLeaderboardEntryMessageObject = new ApplyDeltaToLeaderboardEntryMessage(leaderboardName, ownerId, delta);
                if (timeoutInSeconds.HasValue && deleg != null) applyDeltaToLeaderboardEntryMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) applyDeltaToLeaderboardEntryMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) applyDeltaToLeaderboardEntryMessageObject.Send(deleg);
                else applyDeltaToLeaderboardEntryMessageObject.Send();
                return applyDeltaToLeaderboardEntryMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

		/// <summary>
		/// Requests entries between minRank and maxRank for the given entity type. Both bounds are
		/// forwarded unchanged and this method does not check their order, so minRank 50 with
		/// maxRank 10 is sent as written.
		/// </summary>
		public override GetLeaderboardEntriesByRankRangeMessage GetLeaderboardEntriesByRankRange(string leaderboardName, long minRank, long maxRank, EntityType type, GetLeaderboardEntriesByRankRangeMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var getLeaderboardEntriesByRankRangeMessageObject = new GetLeaderboardEntriesByRankRangeMessage(leaderboardName, minRank, maxRank, type);
                if (timeoutInSeconds.HasValue && deleg != null) getLeaderboardEntriesByRankRangeMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) getLeaderboardEntriesByRankRangeMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) getLeaderboardEntriesByRankRangeMessageObject.Send(deleg);
                else getLeaderboardEntriesByRankRangeMessageObject.Send();
                return getLeaderboardEntriesByRankRangeMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

		/// <summary>
		/// Score-range query with paging and an explicit sort order. All seven values go to the
		/// constructor in parameter order. page and pageSize are not validated here, so a negative
		/// page or a zero pageSize is passed on unchanged.
		/// </summary>
		public override GetLeaderboardEntriesByScoreRangeMessage GetLeaderboardEntriesByScoreRange(string leaderboardName, long minScore, long maxScore, int page, int pageSize, EntityType type, LeaderboardSortingOrder sortOrder, GetLeaderboardEntriesByScoreRangeMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var getLeaderboardEntriesByScoreRangeMessageObject = new GetLeaderboardEntriesByScoreRangeMessage(leaderboardName, minScore, maxScore, page, pageSize, type, sortOrder);
                if (timeoutInSeconds.HasValue && deleg != null) getLeaderboardEntriesByScoreRangeMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) getLeaderboardEntriesByScoreRangeMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) getLeaderboardEntriesByScoreRangeMessageObject.Send(deleg);
                else getLeaderboardEntriesByScoreRangeMessageObject.Send();
                return getLeaderboardEntriesByScoreRangeMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// Overload without a sort order, so the six-argument constructor decides the ordering.
        /// This body has no try/catch: an exception from the constructor or Send reaches the
        /// caller. The returned value is always the newly created object, never null.
        /// </summary>
        public override GetLeaderboardEntriesByScoreRangeMessage GetLeaderboardEntriesByScoreRange(string leaderboardName, long minScore, long maxScore, int page, int pageSize, EntityType type, GetLeaderboardEntriesByScoreRangeMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            var getLeaderboardEntriesByScoreRangeMessageObject = new GetLeaderboardEntriesByScoreRangeMessage(leaderboardName, minScore, maxScore, page, pageSize, type);
            // Same four-way dispatch on timeout and handler as the wrapped methods, but any throw
            // from Send propagates instead of being logged.
            if (timeoutInSeconds.HasValue && deleg != null) getLeaderboardEntriesByScoreRangeMessageObject.Send(deleg, (float)timeoutInSeconds);
            else if (timeoutInSeconds.HasValue) getLeaderboardEntriesByScoreRangeMessageObject.Send((float)timeoutInSeconds);
            else if (deleg != null) getLeaderboardEntriesByScoreRangeMessageObject.Send(deleg);
            else getLeaderboardEntriesByScoreRangeMessageObject.Send();

            return getLeaderboardEntriesByScoreRangeMessageObject;}

        /// <summary>
        /// Looks up entries for a given set of owner ids on one leaderboard instead of a rank or
        /// score range. There are no paging arguments, so the size of the request follows the
        /// length of ownerIds.
        /// </summary>
        public override GetLeaderboardEntriesMessage GetLeaderboardEntries(string leaderboardName, List<string> ownerIds, EntityType type, GetLeaderboardEntriesMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var getLeaderboardEntriesMessageObject = new GetLeaderboardEntriesMessage(leaderboardName, ownerIds, type);
                if (timeoutInSeconds.HasValue && deleg != null) getLeaderboardEntriesMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) getLeaderboardEntriesMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) getLeaderboardEntriesMessageObject.Send(deleg);
                else getLeaderboardEntriesMessageObject.Send();
                return getLeaderboardEntriesMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

		/// <summary>
		/// Asks for the sizes of several leaderboards in one request: one list of names produces
		/// one message, not one per name.
		/// </summary>
		public override GetLeaderboardsSizeMessage GetLeaderboardsSize(List<string> leaderboardNames, GetLeaderboardsSizeMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var getLeaderboardsSizeMessageObject = new GetLeaderboardsSizeMessage(leaderboardNames);
                if (timeoutInSeconds.HasValue && deleg != null) getLeaderboardsSizeMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) getLeaderboardsSizeMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) getLeaderboardsSizeMessageObject.Send(deleg);
                else getLeaderboardsSizeMessageObject.Send();
                return getLeaderboardsSizeMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }
        
        /// <summary>
        /// Same shape as GetLeaderboardsSize, but builds a TTL query. Both methods take only a list
        /// of leaderboard names.
        /// </summary>
        public override GetLeaderboardsTTLMessage GetLeaderboardsTTL(List<string> leaderboardNames, GetLeaderboardsTTLMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var getLeaderboardsTTLMessageObject = new GetLeaderboardsTTLMessage(leaderboardNames);
                if (timeoutInSeconds.HasValue && deleg != null) getLeaderboardsTTLMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) getLeaderboardsTTLMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) getLeaderboardsTTLMessageObject.Send(deleg);
                else getLeaderboardsTTLMessageObject.Send();
                return getLeaderboardsTTLMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

		/// <summary>
		/// Removes one owner's entry from the named leaderboard. A null return only means building
		/// or sending threw on this side; it says nothing about whether the entry existed.
		/// </summary>
		public override RemoveLeaderboardEntryMessage RemoveLeaderboardEntry(string leaderboardName, string ownerId, RemoveLeaderboardEntryMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var removeLeaderboardEntryMessageObject = new RemoveLeaderboardEntryMessage(leaderboardName, ownerId);
                if (timeoutInSeconds.HasValue && deleg != null) removeLeaderboardEntryMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) removeLeaderboardEntryMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) removeLeaderboardEntryMessageObject.Send(deleg);
                else removeLeaderboardEntryMessageObject.Send();
                return removeLeaderboardEntryMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

		/// <summary>
		/// Batch form of SetLeaderboardEntry: the whole entries list goes into one request. One
		/// exception during construction or sending therefore loses the whole batch, and the method
		/// returns null.
		/// </summary>
		public override SetLeaderboardEntriesMessage SetLeaderboardEntries(List<LeaderboardEntry> entries, SetLeaderboardEntriesMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var setLeaderboardEntriesMessageObject = new SetLeaderboardEntriesMessage(entries);
                if (timeoutInSeconds.HasValue && deleg != null) setLeaderboardEntriesMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) setLeaderboardEntriesMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) setLeaderboardEntriesMessageObject.Send(deleg);
                else setLeaderboardEntriesMessageObject.Send();
                return setLeaderboardEntriesMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// Builds a request that names source owners on one leaderboard and a single target owner
        /// on another. This overload passes four arguments and leaves any expiry to the
        /// four-argument constructor.
        /// </summary>
        public override SetLeaderboardEntryAsAccumulationMessage SetLeaderboardEntryAsAccumulation(string sourceLeaderboardName, List<string> sourceOwnerIds, string targetLeaderboardName, string targetOwnerId, SetLeaderboardEntryAsAccumulationMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var setLeaderboardEntryAsAccumulationMessageObject = new SetLeaderboardEntryAsAccumulationMessage(sourceLeaderboardName, sourceOwnerIds, targetLeaderboardName, targetOwnerId);
                if (timeoutInSeconds.HasValue && deleg != null) setLeaderboardEntryAsAccumulationMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) setLeaderboardEntryAsAccumulationMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) setLeaderboardEntryAsAccumulationMessageObject.Send(deleg);
                else setLeaderboardEntryAsAccumulationMessageObject.Send();
                return setLeaderboardEntryAsAccumulationMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// Same as the overload above, plus expireTargetLeaderboardAt. That value is forwarded as a
        /// raw long with no range check here, and the message type gives it meaning.
        /// </summary>
        public override SetLeaderboardEntryAsAccumulationMessage SetLeaderboardEntryAsAccumulation(string sourceLeaderboardName, List<string> sourceOwnerIds, string targetLeaderboardName, string targetOwnerId, long expireTargetLeaderboardAt, SetLeaderboardEntryAsAccumulationMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var setLeaderboardEntryAsAccumulationMessageObject = new SetLeaderboardEntryAsAccumulationMessage(sourceLeaderboardName, sourceOwnerIds, targetLeaderboardName, targetOwnerId, expireTargetLeaderboardAt);
                if (timeoutInSeconds.HasValue && deleg != null) setLeaderboardEntryAsAccumulationMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) setLeaderboardEntryAsAccumulationMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) setLeaderboardEntryAsAccumulationMessageObject.Send(deleg);
                else setLeaderboardEntryAsAccumulationMessageObject.Send();
                return setLeaderboardEntryAsAccumulationMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// Sends one LeaderboardEntry as its own request. For many entries, SetLeaderboardEntries
        /// puts them all in a single message.
        /// </summary>
        public override SetLeaderboardEntryMessage SetLeaderboardEntry(LeaderboardEntry entry, SetLeaderboardEntryMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var setLeaderboardEntryMessageObject = new SetLeaderboardEntryMessage(entry);
                if (timeoutInSeconds.HasValue && deleg != null) setLeaderboardEntryMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) setLeaderboardEntryMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) setLeaderboardEntryMessageObject.Send(deleg);
                else setLeaderboardEntryMessageObject.Send();
                return setLeaderboardEntryMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

		/// <summary>
		/// Deletes the listed mail ids for a player. Unlike GetMail and GetMailByIds, mailType is
		/// nullable here, so a caller may omit it.
		/// </summary>
		public override DeleteMailMessage DeleteMail(string playerId, List<string> mailIds, MailType? mailType, DeleteMailMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                // The nullable MailType is handed over as is, so the constructor receives the null
                // itself rather than a default enum value.
                var deleteMailMessageObject = new DeleteMailMessage(playerId, mailIds, mailType);
                if (timeoutInSeconds.HasValue && deleg != null) deleteMailMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) deleteMailMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) deleteMailMessageObject.Send(deleg);
                else deleteMailMessageObject.Send();
                return deleteMailMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

		/// <summary>
		/// Fetches a player's mail. lastMailId, tag and unreadOnly are forwarded together with a
		/// required mailType. No defaults are filled in here, so null strings pass through as
		/// given.
		/// </summary>
		public override GetMailMessage GetMail(string playerId, string lastMailId, string tag, bool unreadOnly, MailType mailType, GetMailMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var getMailMessageObject = new GetMailMessage(playerId, lastMailId, tag, unreadOnly, mailType);
                if (timeoutInSeconds.HasValue && deleg != null) getMailMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) getMailMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) getMailMessageObject.Send(deleg);
                else getMailMessageObject.Send();
                return getMailMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

		/// <summary>
		/// Fetches specific mails by id. The argument order here is mailType before mailIds,
		/// matching this constructor rather than DeleteMail's order, so keep the two apart when
		/// editing.
		/// </summary>
		public override GetMailByIdsMessage GetMailByIds(string playerId, MailType mailType, List<string> mailIds, GetMailByIdsMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var getMailByIdsMessageObject = new GetMailByIdsMessage(playerId, mailType, mailIds);
                if (timeoutInSeconds.HasValue && deleg != null) getMailByIdsMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) getMailByIdsMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) getMailByIdsMessageObject.Send(deleg);
                else getMailByIdsMessageObject.Send();
                return getMailByIdsMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

		/// <summary>
		/// Requests an inbox summary for one player, limited to the given tags. The list is passed
		/// as is, with no de-duplication or empty check.
		/// </summary>
		public override GetInboxSummaryMessage GetInboxSummary(string playerId, List<string> tags, GetInboxSummaryMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var getInboxSummaryMessageObject = new GetInboxSummaryMessage(playerId, tags);
                if (timeoutInSeconds.HasValue && deleg != null) getInboxSummaryMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) getInboxSummaryMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) getInboxSummaryMessageObject.Send(deleg);
                else getInboxSummaryMessageObject.Send();
                return getInboxSummaryMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// Appends deleg to the onMailMessage multicast delegate, the state this method shares with
        /// RemoveMailMessageCallback. Adding the same handler twice puts it in the invocation list
        /// twice, so each invocation calls it twice. Adding null leaves the list unchanged.
        /// </summary>
        public override void AddMailMessageCallback(OnMailMessageNotification deleg)
        {
            onMailMessage += deleg;
        }

        /// <summary>
        /// Removes the last matching occurrence of deleg from onMailMessage. Removing a handler
        /// that was never added does nothing, and removing the only handler leaves onMailMessage
        /// null. Neither listener method sends a request or has a try block.
        /// </summary>
        public override void RemoveMailMessageCallback(OnMailMessageNotification deleg)
        {
            onMailMessage -= deleg;
        }

        /// <summary>
        /// Marks several mails as read for one player in a single request. If building or sending
        /// throws, the exception is logged and null is returned.
        /// </summary>
        public override MarkMailAsReadMessage MarkMailAsRead(string playerId, List<string> mailIds, MarkMailAsReadMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var markMailAsReadMessageObject = new MarkMailAsReadMessage(playerId, mailIds);
                if (timeoutInSeconds.HasValue && deleg != null) markMailAsReadMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) markMailAsReadMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) markMailAsReadMessageObject.Send(deleg);
                else markMailAsReadMessageObject.Send();
                return markMailAsReadMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// Builds a mail from fromPlayerId to toPlayerId with subject, body and tags, then sends
        /// it. There is no try/catch here, so exceptions from the constructor or Send reach the
        /// caller instead of being logged. The result is always the new message, never null.
        /// </summary>
        public override SendMailMessage SendMail(string fromPlayerId, string toPlayerId, string subject, string body, List<string> tags, SendMailMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            var sendMailMessageObject = new SendMailMessage(fromPlayerId, toPlayerId, subject, body, tags);
            // Same timeout-first dispatch as elsewhere; with timeoutInSeconds 3 and no handler,
            // Send(3f) runs.
            if (timeoutInSeconds.HasValue && deleg != null) sendMailMessageObject.Send(deleg, (float)timeoutInSeconds);
            else if (timeoutInSeconds.HasValue) sendMailMessageObject.Send((float)timeoutInSeconds);
            else if (deleg != null) sendMailMessageObject.Send(deleg);
            else sendMailMessageObject.Send();

            return sendMailMessageObject;
        }

		/// <summary>
		/// Sends a batch of MatchmakingScoreDelta values in one request. SetMatchmakingScores is
		/// the counterpart that takes MatchmakingScore values instead of deltas.
		/// </summary>
		public override ApplyDeltaToMatchmakingScoresMessage ApplyDeltaToMatchmakingScores(List<MatchmakingScoreDelta> matchmakingScores, ApplyDeltaToMatchmakingScoresMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var applyDeltaToMatchmakingScoresMessageObject = new ApplyDeltaToMatchmakingScoresMessage(matchmakingScores);
                if (timeoutInSeconds.HasValue && deleg != null) applyDeltaToMatchmakingScoresMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) applyDeltaToMatchmakingScoresMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) applyDeltaToMatchmakingScoresMessageObject.Send(deleg);
                else applyDeltaToMatchmakingScoresMessageObject.Send();
                return applyDeltaToMatchmakingScoresMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

		/// <summary>
		/// Requests numMatches matches from one matchmaking board for the given presence type and
		/// player, between minScore and maxScore. All of these are forwarded unchecked, so a zero
		/// count or reversed bounds are left to the message and the backend.
		/// </summary>
		public override GetMatchesByScoreRangeMessage GetMatchesByScoreRange(string matchmakingId, PresenceType presenceType, string playerId, long minScore, long maxScore, int numMatches, GetMatchesByScoreRangeMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var getMatchesByScoreRangeMessageObject = new GetMatchesByScoreRangeMessage(matchmakingId, presenceType, playerId, minScore, maxScore, numMatches);
                if (timeoutInSeconds.HasValue && deleg != null) getMatchesByScoreRangeMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) getMatchesByScoreRangeMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) getMatchesByScoreRangeMessageObject.Send(deleg);
                else getMatchesByScoreRangeMessageObject.Send();
                return getMatchesByScoreRangeMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

		/// <summary>
		/// One size query for several matchmaking ids, all under a single PresenceType. To ask
		/// about different presence types, make separate calls.
		/// </summary>
		public override GetMatchmakingBoardsSizeMessage GetMatchmakingBoardsSize(List<string> matchmakingIds, PresenceType type, GetMatchmakingBoardsSizeMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var getMatchmakingBoardsSizeMessageObject = new GetMatchmakingBoardsSizeMessage(matchmakingIds, type);
                if (timeoutInSeconds.HasValue && deleg != null) getMatchmakingBoardsSizeMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) getMatchmakingBoardsSizeMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) getMatchmakingBoardsSizeMessageObject.Send(deleg);
                else getMatchmakingBoardsSizeMessageObject.Send();
                return getMatchmakingBoardsSizeMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }
        
        /// <summary>
        /// Pages its results with maxResultsToReturn and firstResult and narrows them to
        /// attributeNames. The count comes before the offset in both the parameters and the
        /// constructor call, so swapping them changes the page silently.
        /// </summary>
        public override GetPlayersWhoLockedMeMessage GetPlayersWhoLockedMe(int maxResultsToReturn, int firstResult, List<string> attributeNames, GetPlayersWhoLockedMeMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var getPlayersWhoLockedMeMessageObject = new GetPlayersWhoLockedMeMessage(maxResultsToReturn, firstResult, attributeNames);
                if (timeoutInSeconds.HasValue && deleg != null) getPlayersWhoLockedMeMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) getPlayersWhoLockedMeMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) getPlayersWhoLockedMeMessageObject.Send(deleg);
                else getPlayersWhoLockedMeMessageObject.Send();
                return getPlayersWhoLockedMeMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

		/// <summary>
		/// Requests attributeNames for playerIds and passes lockDurationSeconds and the
		/// optimisticLocking flag to the constructor. SetAttributesAndUnlock is the matching
		/// write-back call, and this class keeps no state that enforces calling them in order.
		/// </summary>
		public override LockAndGetAttributesMessage LockAndGetAttributes(List<string> attributeNames, int lockDurationSeconds, bool optimisticLocking, List<string> playerIds, LockAndGetAttributesMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var lockAndGetAttributesMessageObject = new LockAndGetAttributesMessage(attributeNames, lockDurationSeconds, optimisticLocking, playerIds);
                if (timeoutInSeconds.HasValue && deleg != null) lockAndGetAttributesMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) lockAndGetAttributesMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) lockAndGetAttributesMessageObject.Send(deleg);
                else lockAndGetAttributesMessageObject.Send();
                return lockAndGetAttributesMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }
        

		/// <summary>
		/// Removes the given MatchmakingEntry items in a single request. An empty list is not
		/// short-circuited here, so it is still built and sent.
		/// </summary>
		public override RemoveMatchmakingEntriesMessage RemoveMatchmakingEntries(List<MatchmakingEntry> matchmakingEntries, RemoveMatchmakingEntriesMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var removeMatchmakingEntriesMessageObject = new RemoveMatchmakingEntriesMessage(matchmakingEntries);
                if (timeoutInSeconds.HasValue && deleg != null) removeMatchmakingEntriesMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) removeMatchmakingEntriesMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) removeMatchmakingEntriesMessageObject.Send(deleg);
                else removeMatchmakingEntriesMessageObject.Send();
                return removeMatchmakingEntriesMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

		/// <summary>
		/// Writes attributes for each PlayerAndAttributes item in one request. Nothing here checks
		/// that LockAndGetAttributes was called first.
		/// </summary>
		public override SetAttributesAndUnlockMessage SetAttributesAndUnlock(List<PlayerAndAttributes> playerAndAttributes, SetAttributesAndUnlockMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var setAttributesAndUnlockMessageObject = new SetAttributesAndUnlockMessage(playerAndAttributes);
                if (timeoutInSeconds.HasValue && deleg != null) setAttributesAndUnlockMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) setAttributesAndUnlockMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) setAttributesAndUnlockMessageObject.Send(deleg);
                else setAttributesAndUnlockMessageObject.Send();
                return setAttributesAndUnlockMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

		/// <summary>
		/// Marks playerIds active on each listed matchmaking board. This overload has no TTL list
		/// and uses the two-argument constructor.
		/// </summary>
		public override SetMatchmakingPlayersActiveMessage SetMatchmakingPlayersActive(List<string> listMatchmakingIds, List<string> playerIds, SetMatchmakingPlayersActiveMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var setMatchmakingPlayersActiveMessageObject = new SetMatchmakingPlayersActiveMessage(listMatchmakingIds, playerIds);
                if (timeoutInSeconds.HasValue && deleg != null) setMatchmakingPlayersActiveMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) setMatchmakingPlayersActiveMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) setMatchmakingPlayersActiveMessageObject.Send(deleg);
                else setMatchmakingPlayersActiveMessageObject.Send();
                return setMatchmakingPlayersActiveMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// Same request with an extra listPlayerAndTTLs, passed as the third constructor argument.
        /// Both overloads return the same message type, so callers handle responses the same way.
        /// </summary>
        public override SetMatchmakingPlayersActiveMessage SetMatchmakingPlayersActive(List<string> listMatchmakingIds, List<string> playerIds, List<PlayerAndTTL> listPlayerAndTTLs, SetMatchmakingPlayersActiveMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var setMatchmakingPlayersActiveMessageObject = new SetMatchmakingPlayersActiveMessage(listMatchmakingIds, playerIds, listPlayerAndTTLs);
                if (timeoutInSeconds.HasValue && deleg != null) setMatchmakingPlayersActiveMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) setMatchmakingPlayersActiveMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) setMatchmakingPlayersActiveMessageObject.Send(deleg);
                else setMatchmakingPlayersActiveMessageObject.Send();
                return setMatchmakingPlayersActiveMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

		/// <summary>
		/// Marks players inactive on the listed boards. Players are given only as PlayerAndTTL
		/// pairs here, with no separate id list as in the active variants.
		/// </summary>
		public override SetMatchmakingPlayersInactiveMessage SetMatchmakingPlayersInactive(List<string> listMatchmakingIds, List<PlayerAndTTL> listPlayersAndTTLs, SetMatchmakingPlayersInactiveMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var setMatchmakingPlayersInactiveMessageObject = new SetMatchmakingPlayersInactiveMessage(listMatchmakingIds, listPlayersAndTTLs);
                if (timeoutInSeconds.HasValue && deleg != null) setMatchmakingPlayersInactiveMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) setMatchmakingPlayersInactiveMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) setMatchmakingPlayersInactiveMessageObject.Send(deleg);
                else setMatchmakingPlayersInactiveMessageObject.Send();
                return setMatchmakingPlayersInactiveMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

		/// <summary>
		/// Sends MatchmakingScore values in one request. ApplyDeltaToMatchmakingScores is the
		/// counterpart that sends deltas.
		/// </summary>
		public override SetMatchmakingScoresMessage SetMatchmakingScores(List<MatchmakingScore> matchmakingScores, SetMatchmakingScoresMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var setMatchmakingScoresMessageObject = new SetMatchmakingScoresMessage(matchmakingScores);
                if (timeoutInSeconds.HasValue && deleg != null) setMatchmakingScoresMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) setMatchmakingScoresMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) setMatchmakingScoresMessageObject.Send(deleg);
                else setMatchmakingScoresMessageObject.Send();
                return setMatchmakingScoresMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// Adds the ids in facebookIds as network friends of playerId. The third constructor
        /// argument is always null here, so callers cannot set it through this method.
        /// </summary>
        public override AddFacebookNetworkFriendsMessage AddFacebookNetworkFriends(string playerId, List<string> facebookIds, AddFacebookNetworkFriendsMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var addFacebookNetworkFriendsMessageObject = new AddFacebookNetworkFriendsMessage(playerId, facebookIds, null);
                if (timeoutInSeconds.HasValue && deleg != null) addFacebookNetworkFriendsMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) addFacebookNetworkFriendsMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) addFacebookNetworkFriendsMessageObject.Send(deleg);
                else addFacebookNetworkFriendsMessageObject.Send();
                return addFacebookNetworkFriendsMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// Adds friendPlayerIds to playerId in one request. Like AddFacebookNetworkFriends, it
        /// always passes null as the constructor's third argument, and it logs exceptions and
        /// returns null.
        /// </summary>
        public override AddFriendsMessage AddFriends(string playerId, List<string> friendPlayerIds, AddFriendsMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            try
            {
                var addFriendsMessageObject = new AddFriendsMessage(playerId, friendPlayerIds, null);
                if (timeoutInSeconds.HasValue && deleg != null) addFriendsMessageObject.Send(deleg, (float)timeoutInSeconds);
                else if (timeoutInSeconds.HasValue) addFriendsMessageObject.Send((float)timeoutInSeconds);
                else if (deleg != null) addFriendsMessageObject.Send(deleg);
                else addFriendsMessageObject.Send();
                return addFriendsMessageObject;
            }
            catch (System.Exception e)
            {
                TelbetoClient.Instance.ExceptionDetailsToErrorLog(e, System.Environment.StackTrace);
            }
            return null;
        }
    }

}
