using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class DeleteGroupAttributesMessage : TelbetoMessage<DeleteGroupAttributesRequest, DeleteGroupAttributesResponse>
    {
        public delegate void OnResponse(DeleteGroupAttributesMessage message);

        public DeleteGroupAttributesMessage.OnResponse onResponse;

        public DeleteGroupAttributesMessage(string groupName, string groupType, List<string> attributeNames) : this(new DeleteGroupAttributesRequest(groupName, groupType, attributeNames))
        {
        }

        public DeleteGroupAttributesMessage(DeleteGroupAttributesRequest req) : base(req)
        {
        }

        public void Send(DeleteGroupAttributesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(DeleteGroupAttributesMessage.OnResponse deleg, float timeout)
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
            return this.request.groupName != null && this.request.groupType != null && this.request.attributeNames != null;
        }
    }
}
