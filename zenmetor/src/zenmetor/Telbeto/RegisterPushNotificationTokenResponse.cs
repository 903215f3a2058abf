/*
 * Acknowledgement for a push notification token registration; it adds no fields, so ToString shows
 * only a header and the inherited status text.
 */
namespace zenmetor.Telbeto
{
    public class RegisterPushNotificationTokenResponse : AbstractTelbetoResponseMessage
    {
        public RegisterPushNotificationTokenResponse ()
        {
        }

        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string result = "RegisterPushNotificationTokenResponse: \n  " + this.StatusToString();
            return result;
        }
    }
}
