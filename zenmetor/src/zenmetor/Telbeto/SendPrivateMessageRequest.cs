namespace zenmetor.Telbeto
{
    /// <summary>
    /// Send a message to one other player.
    /// 
    /// Scenario:  
    /// 
    /// * player 42 texts player 24: "What's up doc"  
    /// * player 24 will receive a `ReceivePrivateMessageNotification`  
    /// 
    /// **Preconditions:**  
    /// 
    /// * player is authenticated  
    /// 
    /// **Postconditions:** 
    /// 
    /// * if success, the receiving party will have the text saved for 10 hours.  
    ///      * if failure and reason == TooManyJoins, each player has been muted for 300 second.  
    ///      * if failure and reason == TooManyCreates, sender has been muted for 300 second.  
    /// 
    /// **Returns:**
    /// 
    /// * `[failure]`: if an error occurred sending the message  
    /// * `[success]`: if the message was sent 
    ///  
    /// **Listeners:**  
    /// 
    /// [Result]: receives the response
    /// </summary>
    public class SendPrivateMessageRequest : AbstractTelbetoMessage
    {
        public SendPrivateMessageRequest(string to, string message)
        {
            this.to = to;
            this.message = message;
            this.passthrough = null;
        }

        public SendPrivateMessageRequest(string to, string message, string passthrough)
        {
            this.to = to;
            this.message = message;
            this.passthrough = passthrough;
        }

        public string to
        {
            get;
            set;
        }

        public string message
        {
            get;
            set;
        }

        public override string ToString()
        {
            string str = "SendPrivateMessageRequest: \n" +
                            "  to: " + to + "\n" +
                            "  message: " + message + "\n" +
                            "  passthrough: " + passthrough;
            return str;
        }
    }
}
