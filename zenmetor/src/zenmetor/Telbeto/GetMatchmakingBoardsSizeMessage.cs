/*
 * Queries the sizes of several matchmaking boards for one PresenceType, and calls a stored
 * callback after the base completes the request.
 */
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetMatchmakingBoardsSizeMessage : TelbetoMessage<GetMatchmakingBoardsSizeRequest, GetMatchmakingBoardsSizeResponse>
    {
        public delegate void OnResponse(GetMatchmakingBoardsSizeMessage getMatchmakingBoardsSizeMessage);

        public GetMatchmakingBoardsSizeMessage.OnResponse onResponse;

        /// <summary>
        /// All board ids travel in one request, sharing a single presence type.
        /// </summary>
        public GetMatchmakingBoardsSizeMessage(List<string> matchmakingIds, PresenceType type) : this(new GetMatchmakingBoardsSizeRequest(matchmakingIds, type))
        {
        }

        public GetMatchmakingBoardsSizeMessage(GetMatchmakingBoardsSizeRequest req) : base(req)
        {
        }

        public void Send(GetMatchmakingBoardsSizeMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        /// <summary>
        /// Stores the callback, then forwards the timeout unchanged to the base Send.
        /// </summary>
        public void Send(GetMatchmakingBoardsSizeMessage.OnResponse deleg, float timeout)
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
        /// Only a null matchmakingIds list fails; an empty list passes, and the presence type is
        /// not checked.
        /// </summary>
        protected override bool ValidateRequest()
        {
            if (this.request.matchmakingIds == null)
            {
                return false;
            }
            return true;
        }
    }
}
