using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetGroupsMetaDataMessage : TelbetoMessage<GetGroupsMetaDataRequest, GetGroupsMetaDataResponse>
    {
        public delegate void OnResponse(GetGroupsMetaDataMessage message);

        public GetGroupsMetaDataMessage.OnResponse onResponse;

        public GetGroupsMetaDataMessage(List<GroupDescriptor> groups) : this(new GetGroupsMetaDataRequest(groups))
        {
        }

        public GetGroupsMetaDataMessage(GetGroupsMetaDataRequest req) : base(req)
        {
        }

        public void Send(GetGroupsMetaDataMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetGroupsMetaDataMessage.OnResponse deleg, float timeout)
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
            return this.request.groups != null;
        }
    }
}
