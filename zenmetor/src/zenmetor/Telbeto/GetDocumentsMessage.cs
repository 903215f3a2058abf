using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetDocumentsMessage : TelbetoMessage<GetDocumentsRequest, GetDocumentsResponse>
    {
        public delegate void OnResponse(GetDocumentsMessage message);

        public GetDocumentsMessage.OnResponse onResponse;

        public GetDocumentsMessage(DocumentOwnerType ownerType, String ownerId, List<String> tags) : this(new GetDocumentsRequest(ownerType, ownerId, tags))
        {
        }

        public GetDocumentsMessage(GetDocumentsRequest req) : base(req)
        {
        }

        public void Send(GetDocumentsMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetDocumentsMessage.OnResponse deleg, float timeout)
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
            return this.request.ownerId != null;
        }
    }
}
