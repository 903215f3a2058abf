namespace zenmetor.Telbeto
{
    public class AssociateGameCenterToAdditionalPlayerMessage : TelbetoMessage<AssociateGameCenterToAdditionalPlayerRequest, AssociateGameCenterToAdditionalPlayerResponse>
    {
        public delegate void OnResponse(AssociateGameCenterToAdditionalPlayerMessage message);

        public AssociateGameCenterToAdditionalPlayerMessage.OnResponse onResponse;

        public AssociateGameCenterToAdditionalPlayerMessage(string playerId, string loginId, string gameCenterId, string gameId, PlatformType platform, string store) : this(new AssociateGameCenterToAdditionalPlayerRequest(playerId, loginId, gameCenterId, gameId, platform, store))
        {
        }

        public AssociateGameCenterToAdditionalPlayerMessage(AssociateGameCenterToAdditionalPlayerRequest req) : base(req)
        {
        }

        public void Send(AssociateGameCenterToAdditionalPlayerMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(AssociateGameCenterToAdditionalPlayerMessage.OnResponse deleg, float timeout)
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
            return this.request.playerId != null && this.request.loginId != null && this.request.gameCenterId != null && this.request.gameId != null;
        }
    }
}
