using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class SetMatchmakingScoresMessage : TelbetoMessage<SetMatchmakingScoresRequest, SetMatchmakingScoresResponse>
    {
        public delegate void OnResponse(SetMatchmakingScoresMessage message);

        public SetMatchmakingScoresMessage.OnResponse onResponse;

        public SetMatchmakingScoresMessage(List<MatchmakingScore> matchmakingScores) : this(new SetMatchmakingScoresRequest(matchmakingScores))
        {
        }

        public SetMatchmakingScoresMessage(SetMatchmakingScoresRequest req) : base(req)
        {
        }

        public void Send(SetMatchmakingScoresMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(SetMatchmakingScoresMessage.OnResponse deleg, float timeout)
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

        protected override bool ValidateRequest()
        {
            return this.request.matchmakingScores != null;
        }
    }
}
