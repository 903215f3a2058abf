using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class DeleteAttributesMessage : TelbetoMessage<DeleteAttributesRequest, DeleteAttributesResponse>
    {
        public delegate void OnResponse(DeleteAttributesMessage message);

        public DeleteAttributesMessage.OnResponse onResponse;

        public DeleteAttributesMessage(string playerId, List<string> attributeNames) : this(new DeleteAttributesRequest(playerId, attributeNames))
        {
        }

        public DeleteAttributesMessage(DeleteAttributesRequest req) : base(req)
        {
        }

        public void Send(DeleteAttributesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(DeleteAttributesMessage.OnResponse deleg, float timeout)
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
