using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class UnsubscribeFromGroupNotificationsMessage : TelbetoMessage<UnsubscribeFromGroupNotificationsRequest, UnsubscribeFromGroupNotificationsResponse>
    {
        public delegate void OnResponse(UnsubscribeFromGroupNotificationsMessage message);

        public UnsubscribeFromGroupNotificationsMessage.OnResponse onResponse;

        public UnsubscribeFromGroupNotificationsMessage(List<GroupDescriptor> groups) : this(new UnsubscribeFromGroupNotificationsRequest(groups))
        {
        }

        public UnsubscribeFromGroupNotificationsMessage(UnsubscribeFromGroupNotificationsRequest req) : base(req)
        {
        }

        public void Send(UnsubscribeFromGroupNotificationsMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(UnsubscribeFromGroupNotificationsMessage.OnResponse deleg, float timeout)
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
