/*
 * Requests TTL data for leaderboards. One constructor takes a list of names and a parameterless
 * one builds a default request; both end in the request constructor. Send stores the callback that
 * CompleteRequest invokes.
 */
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetLeaderboardsTTLMessage : TelbetoMessage<GetLeaderboardsTTLRequest, GetLeaderboardsTTLResponse>
    {
        public delegate void OnResponse(GetLeaderboardsTTLMessage getLeaderboardsTTLMessage);

        public GetLeaderboardsTTLMessage.OnResponse onResponse;

        public GetLeaderboardsTTLMessage(List<string> leaderboardNames) : this(new GetLeaderboardsTTLRequest(leaderboardNames))
        {
        }

        /// <summary>
        /// Whatever default request this builds must still carry a non-null leaderboardNames to
        /// pass ValidateRequest.
        /// </summary>
        public GetLeaderboardsTTLMessage() : this(new GetLeaderboardsTTLRequest())
        {
        }

        public GetLeaderboardsTTLMessage(GetLeaderboardsTTLRequest req) : base(req)
        {
        }

        public void Send(GetLeaderboardsTTLMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetLeaderboardsTTLMessage.OnResponse deleg, float timeout)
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
        /// The only check is that leaderboardNames is not null; an empty list passes.
        /// </summary>
        protected override bool ValidateRequest()
        {
            if (this.request.leaderboardNames == null)
            {
                return false;
            }
            return true;
        }
    }
}
