using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetFriendsAndAttributesMessage : TelbetoMessage<GetFriendsAndAttributesRequest, GetFriendsAndAttributesResponse>
    {
        public delegate void OnResponse(GetFriendsAndAttributesMessage message);

        public GetFriendsAndAttributesMessage.OnResponse onResponse;

        public GetFriendsAndAttributesMessage(string playerId, List<string> attributeNames, int pageSize, string lastReadFriend, string transactionId) : this(new GetFriendsAndAttributesRequest(playerId, attributeNames, pageSize, lastReadFriend, transactionId))
        {
        }

        public GetFriendsAndAttributesMessage(GetFriendsAndAttributesRequest req) : base(req)
        {
        }

        public void Send(GetFriendsAndAttributesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetFriendsAndAttributesMessage.OnResponse deleg, float timeout)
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
            return this.request.playerId != null && this.request.attributeNames != null;
        }
    }
}
