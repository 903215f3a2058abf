using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class SendGroupPushNotificationMessage : TelbetoMessage<SendGroupPushNotificationRequest, SendGroupPushNotificationResponse>
    {
        public delegate void OnResponse(SendGroupPushNotificationMessage message);

        public SendGroupPushNotificationMessage.OnResponse onResponse;

        public SendGroupPushNotificationMessage(List<GroupDescriptor> groups, String message, List<String> tags, Dictionary<String,String> customData, List<DateTime> scheduledTime) : this(new SendGroupPushNotificationRequest(groups, message, tags, customData, scheduledTime))
        {
        }

        public SendGroupPushNotificationMessage(List<GroupDescriptor> groups, String message, String localizedViewButtonKey, String localizedMessageKey, String[] localizedMessageKeyArgs, String launchImage, int displayNumber, String soundFileName, List<String> tags, Dictionary<String,String> customData, List<DateTime> scheduledTime) : this(new SendGroupPushNotificationRequest(groups, message, localizedViewButtonKey, localizedMessageKey, localizedMessageKeyArgs, launchImage, displayNumber, soundFileName, tags, customData, scheduledTime))
        {
        }

        public SendGroupPushNotificationMessage(SendGroupPushNotificationRequest req) : base(req)
        {
        }

        public void Send(SendGroupPushNotificationMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(SendGroupPushNotificationMessage.OnResponse deleg, float timeout)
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
            return this.request.groups != null && this.request.message != null;
        }
    }
}
