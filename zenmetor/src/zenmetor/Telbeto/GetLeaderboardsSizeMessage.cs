/*
 * Queries the sizes of several leaderboards named in one list, and reports back through a stored
 * callback after the base completion step.
 */
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetLeaderboardsSizeMessage : TelbetoMessage<GetLeaderboardsSizeRequest, GetLeaderboardsSizeResponse>
    {
        public delegate void OnResponse(GetLeaderboardsSizeMessage getLeaderboardsSizeMessage);

        public GetLeaderboardsSizeMessage.OnResponse onResponse;

        /// <summary>
        /// All names travel in a single request.
        /// </summary>
        public GetLeaderboardsSizeMessage(List<string> leaderboardNames) : this(new GetLeaderboardsSizeRequest(leaderboardNames))
        {
        }

        public GetLeaderboardsSizeMessage(GetLeaderboardsSizeRequest req) : base(req)
        {
        }

        public void Send(GetLeaderboardsSizeMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        /// <summary>
        /// timeout is passed unchanged to the base; no default is chosen in this class.
        /// </summary>
        public void Send(GetLeaderboardsSizeMessage.OnResponse deleg, float timeout)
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
        /// A null leaderboardNames list fails; an empty list, or null entries inside it, are not
        /// caught here.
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
