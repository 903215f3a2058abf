using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetPlayersGroupsMetaDataMessage : TelbetoMessage<GetPlayersGroupsMetaDataRequest, GetPlayersGroupsMetaDataResponse>
    {
        public delegate void OnResponse(GetPlayersGroupsMetaDataMessage message);

        public GetPlayersGroupsMetaDataMessage.OnResponse onResponse;

        public GetPlayersGroupsMetaDataMessage(List<string> playerIds) : this(new GetPlayersGroupsMetaDataRequest(playerIds))
        {
        }

        public GetPlayersGroupsMetaDataMessage(GetPlayersGroupsMetaDataRequest req) : base(req)
        {
        }

        public void Send(GetPlayersGroupsMetaDataMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetPlayersGroupsMetaDataMessage.OnResponse deleg, float timeout)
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
            return this.request.playerIds != null;
        }
    }
}
