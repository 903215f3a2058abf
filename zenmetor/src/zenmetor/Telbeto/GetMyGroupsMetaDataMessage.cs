namespace zenmetor.Telbeto
{
    public class GetMyGroupsMetaDataMessage : TelbetoMessage<GetMyGroupsMetaDataRequest, GetMyGroupsMetaDataResponse>
    {
        public delegate void OnResponse(GetMyGroupsMetaDataMessage message);

        public GetMyGroupsMetaDataMessage.OnResponse onResponse;

        public GetMyGroupsMetaDataMessage(int pageIndex, int pageSize) : this(new GetMyGroupsMetaDataRequest(pageIndex, pageSize))
        {
        }

        public GetMyGroupsMetaDataMessage(GetMyGroupsMetaDataRequest req) : base(req)
        {
        }

        public void Send(GetMyGroupsMetaDataMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetMyGroupsMetaDataMessage.OnResponse deleg, float timeout)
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
