/*
 * Applies a list of MatchmakingScoreDelta values in one request, and hands the completed message
 * to the callback stored by Send after the base completion step.
 */
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class ApplyDeltaToMatchmakingScoresMessage : TelbetoMessage<ApplyDeltaToMatchmakingScoresRequest, ApplyDeltaToMatchmakingScoresResponse>
    {
        public delegate void OnResponse(ApplyDeltaToMatchmakingScoresMessage applyDeltaToMatchmakingScoresMessage);

        public ApplyDeltaToMatchmakingScoresMessage.OnResponse onResponse;

        /// <summary>
        /// The deltas are batched into a single request; their contents are not inspected.
        /// </summary>
        public ApplyDeltaToMatchmakingScoresMessage(List<MatchmakingScoreDelta> matchmakingScores) : this(new ApplyDeltaToMatchmakingScoresRequest(matchmakingScores))
        {
        }

        public ApplyDeltaToMatchmakingScoresMessage(ApplyDeltaToMatchmakingScoresRequest req) : base(req)
        {
        }

        public void Send(ApplyDeltaToMatchmakingScoresMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        /// <summary>
        /// Overwrites the callback from any earlier Send, then forwards the timeout.
        /// </summary>
        public void Send(ApplyDeltaToMatchmakingScoresMessage.OnResponse deleg, float timeout)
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
        /// Only a null matchmakingScores list fails; an empty list and null elements pass.
        /// </summary>
        protected override bool ValidateRequest()
        {
            if (this.request.matchmakingScores == null)
            {
                return false;
            }
            return true;
        }
    }
}
