namespace zenmetor.Telbeto
{
    /// <summary>
    /// A response from a custom game server (CGS) that is guaranteed to be delivered between 1-24 hours.
    ///
    /// Signature: `CustomGameServerNotification : (Any) -> Unit`.  
    ///
    /// `payload` is any JSON serializable type that was sent from the CGS.  
    ///  
    /// **Preconditions:**  
    ///  
    ///  * player is authenticated  
    ///  
    /// **Postconditions:**  
    ///  
    ///  * execute the notification listeners  
    ///  
    /// **Listeners:**  
    ///  
    ///  * [Notification]: receives the CGS message  
    /// </summary>
    public class CustomGameServerNotification : AbstractTelbetoResponseMessage
    {
        public CustomGameServerNotification()
            : base()
        {

        }

        public object payload
        {
            get;
            set;
        }

        public override string ToString()
        {
            string str = "CustomGameServerNotification: \n" +
                "  payload: " + payload + "\n" +
                "  " + StatusToString();
            return str;
        }
    }
}
