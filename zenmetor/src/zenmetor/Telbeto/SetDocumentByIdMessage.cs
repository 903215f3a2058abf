using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class SetDocumentByIdMessage : TelbetoMessage<SetDocumentByIdRequest, SetDocumentByIdResponse>
    {
        public delegate void OnResponse(SetDocumentByIdMessage message);

        public SetDocumentByIdMessage.OnResponse onResponse;

        public SetDocumentByIdMessage(byte[] document, List<String> tags, String documentId) : this(new SetDocumentByIdRequest(document, tags, documentId))
        {
        }

        public SetDocumentByIdMessage(SetDocumentByIdRequest req) : base(req)
        {
        }

        public void Send(SetDocumentByIdMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(SetDocumentByIdMessage.OnResponse deleg, float timeout)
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
            return this.request.document != null && this.request.documentId != null;
        }
    }
}
