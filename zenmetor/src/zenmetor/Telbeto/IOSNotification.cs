namespace zenmetor.Telbeto
{
	public class IOSNotification
	{
		public IOSNotification (string message, string localizedViewButtonKey, string localizedMessageKey, string[] localizedMessageKeyArgs, string launchImage)
		{
			this.message = message;
			this.localizedViewButtonKey = localizedViewButtonKey;
			this.localizedMessageKey = localizedMessageKey;
			this.localizedMessageKeyArgs = localizedMessageKeyArgs;
			this.launchImage = launchImage;
		}

		public IOSNotification ()
		{
		}

        /// <summary>
        /// This is the message that will be displayed in the notification.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        public string message { get; set; }

        /// <summary>
        /// This is the text that is displayed on the button that is presented to the user to view the notification.
        /// </summary>
        /// <value>
        /// The localized view button key.
        /// </value>
        public string localizedViewButtonKey { get; set; }

        /// <summary>
        /// This is the key in the telbeto.strings file on the client to localize the display of the notification.  If this is not
        /// set, the notification will be in the language that the message is sent it.
        /// </summary>
        /// <value>
        /// The localized message key.
        /// </value>
        public string localizedMessageKey { get; set; }

        /// <summary>
        /// These are the arguments that will be strings substituted into replacement strings in the telbeto.strings file on the client.
        /// See Apple Notification Documentation for more infornmation http://developer.apple.com/library/ios/#DOCUMENTATION/NetworkingInternet/Conceptual/RemoteNotificationsPG/Chapters/ApplePushService.html for examples.
        /// </summary>
        /// <value>
        /// The localized message key arguments.
        /// </value>
        public string[] localizedMessageKeyArgs { get; set; }

        /// <summary>
        /// This is the image from the app bundle of your app that will be displayed in the notification.
        /// </summary>
        /// <value>
        /// The launch image.
        /// </value>
        public string launchImage { get; set; }

        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string result = "    message: " + this.message + "\n    localizedViewButtonKey: " + this.localizedViewButtonKey + "\n    localizedMessageKey: " +
                this.localizedMessageKey + "\n    localizedMessageKeyArgs: " + (this.localizedMessageKeyArgs == null ? "" : string.Join(", ", this.localizedMessageKeyArgs)) + "\n    launchImage: " + this.launchImage;
            return result;
        }
    }
}
