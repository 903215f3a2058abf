using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class RegisterPushNotificationTokenRequest : AbstractTelbetoMessage
    {
        public RegisterPushNotificationTokenRequest ( string deviceUDID, string pushNotificationDeviceToken, List<string> tags)
        {
            this.deviceUDID = deviceUDID;
            this.pushNotificationDeviceToken = pushNotificationDeviceToken;
            this.tags = tags;
            this.passthrough = null;
        }

        public RegisterPushNotificationTokenRequest ( string deviceUDID, string pushNotificationDeviceToken, List<string> tags, string passthrough)
        {
            this.deviceUDID = deviceUDID;
            this.pushNotificationDeviceToken = pushNotificationDeviceToken;
            this.tags = tags;
            this.passthrough = passthrough;
        }

        /// <summary>
        /// Gets or sets the device UDID.  For iOS, this is the device UDID.  For Android, this is a hash of the androidId, the serial number, and the imei if available.
        /// </summary>
        public string deviceUDID { get; set; }

        /// <summary>
        /// Gets or sets the push notification device token.  For iOS this is the APNS device token.  For Android this is the c2dm registration id.
        /// </summary>
        public string pushNotificationDeviceToken { get; set; }

        /// <summary>
        /// Gets or sets the tags.  Tags that are going to be associated with this device token for the client.
        /// </summary>
        public List<string> tags { get; set; }

        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string tagString = string.Empty;
            if (this.tags != null)
            {
                foreach(string s in tags)
                {
                    tagString += s + "  ";
                }
            }

            string result = "RegisterPushNotificationTokenRequest: \n  deviceUDID: " + this.deviceUDID + 
                            "\n  pushNotificationDeviceToken: " + this.pushNotificationDeviceToken + 
                            "\n  tags: " + tagString + 
                            "\n  passthrough: " + this.passthrough;
            return result;
        }
    }
}
