using System;

namespace zenmetor.Telbeto
{
    public class GetDocumentByIdMessage : TelbetoMessage<GetDocumentByIdRequest, GetDocumentByIdResponse>
    {
        public delegate void OnResponse(GetDocumentByIdMessage message);

        public GetDocumentByIdMessage.OnResponse onResponse;

        public GetDocumentByIdMessage(String documentId) : this(new GetDocumentByIdRequest(documentId))
        {
        }

        public GetDocumentByIdMessage(GetDocumentByIdRequest req) : base(req)
        {
        }

        public void Send(GetDocumentByIdMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetDocumentByIdMessage.OnResponse deleg, float timeout)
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
            return this.request.documentId != null;
        }
    }
}
