using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class DeleteDocumentsMessage : TelbetoMessage<DeleteDocumentsRequest, DeleteDocumentsResponse>
    {
        public delegate void OnResponse(DeleteDocumentsMessage message);

        public DeleteDocumentsMessage.OnResponse onResponse;

        public DeleteDocumentsMessage(List<String> tags) : this(new DeleteDocumentsRequest(tags))
        {
        }

        public DeleteDocumentsMessage(DeleteDocumentsRequest req) : base(req)
        {
        }

        public void Send(DeleteDocumentsMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(DeleteDocumentsMessage.OnResponse deleg, float timeout)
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
    }
}
