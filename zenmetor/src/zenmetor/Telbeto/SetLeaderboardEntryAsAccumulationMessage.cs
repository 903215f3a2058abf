/*
 * Sets a target leaderboard entry from the entries of several source owners on a source
 * leaderboard. Two constructors differ only by an optional expireTargetLeaderboardAt long, and
 * both build a request and pass it on. Send records the callback, and CompleteRequest invokes it
 * after the base completion step.
 */
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class SetLeaderboardEntryAsAccumulationMessage : TelbetoMessage<SetLeaderboardEntryAsAccumulationRequest, SetLeaderboardEntryAsAccumulationResponse>
    {
        public delegate void OnResponse(SetLeaderboardEntryAsAccumulationMessage setLeaderboardEntryAsAccumulationMessage);

        public SetLeaderboardEntryAsAccumulationMessage.OnResponse onResponse;

        public SetLeaderboardEntryAsAccumulationMessage(string sourceLeaderboardName, List<string> sourceOwnerIds, string targetLeaderboardName, string targetOwnerId) : this(new SetLeaderboardEntryAsAccumulationRequest(sourceLeaderboardName, sourceOwnerIds, targetLeaderboardName, targetOwnerId))
        {
        }

        /// <summary>
        /// expireTargetLeaderboardAt has no range check, so zero or a negative value passes
        /// validation.
        /// </summary>
        public SetLeaderboardEntryAsAccumulationMessage(string sourceLeaderboardName, List<string> sourceOwnerIds, string targetLeaderboardName, string targetOwnerId, long expireTargetLeaderboardAt) : this(new SetLeaderboardEntryAsAccumulationRequest(sourceLeaderboardName, sourceOwnerIds, targetLeaderboardName, targetOwnerId, expireTargetLeaderboardAt))
        {
        }

        public SetLeaderboardEntryAsAccumulationMessage(SetLeaderboardEntryAsAccumulationRequest req) : base(req)
        {
        }

        public void Send(SetLeaderboardEntryAsAccumulationMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        /// <summary>
        /// The callback is stored before the timed send so it is in place for completion.
        /// </summary>
        public void Send(SetLeaderboardEntryAsAccumulationMessage.OnResponse deleg, float timeout)
        {
            this.onResponse = deleg;
            base.Send(timeout);
        }

        protected override void CompleteRequest()
        {
            base.CompleteRequest();
            if (this.onResponse != null)
            {
                this.onResponse(this);
            }
        }

        /// <summary>
        /// Checks four required fields in order: source name, source owner list, target name,
        /// target owner. The first null returns false, and an empty sourceOwnerIds list passes.
        /// </summary>
        protected override bool ValidateRequest()
        {
            if (this.request.sourceLeaderboardName == null)
            {
                return false;
            }
            if (this.request.sourceOwnerIds == null)
            {
                return false;
            }
            if (this.request.targetLeaderboardName == null)
            {
                return false;
            }
            if (this.request.targetOwnerId == null)
            {
                return false;
            }
            return true;
        }
    }
}
