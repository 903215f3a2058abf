using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class SubscribeToGroupNotificationsMessage : TelbetoMessage<SubscribeToGroupNotificationsRequest, SubscribeToGroupNotificationsResponse>
    {
        public delegate void OnResponse(SubscribeToGroupNotificationsMessage message);

        public SubscribeToGroupNotificationsMessage.OnResponse onResponse;

        public SubscribeToGroupNotificationsMessage(List<GroupDescriptor> groups) : this(new SubscribeToGroupNotificationsRequest(groups))
        {
        }

        public SubscribeToGroupNotificationsMessage(SubscribeToGroupNotificationsRequest req) : base(req)
        {
        }

        public void Send(SubscribeToGroupNotificationsMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(SubscribeToGroupNotificationsMessage.OnResponse deleg, float timeout)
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
