namespace zenmetor.Telbeto
{
    /// <summary>
    /// The response message for a CustomGameServerMessageRequest.
    ///
    /// This response is simply a UDP response to the CustomGameServerMessageRequest message is an error occurred.
    /// The response does not mean that a message was successfully delivered to the
    /// target CGS. That is not guaranteed by Telbeto (because UDP is inherently lossy).
    /// Clients will simply be expecting responses from the CGS in the form of a
    /// a CustomGameServerNotification.
    ///
    /// Signature: `CustomGameServerMessageResponse : (CGSConstant.payload) -> Unit`.  
    ///
    /// `payload` is any JSON serializable type that will be forwarded to the CGS.  
    ///  
    /// **Preconditions:**  
    ///  
    ///  * player is authenticated  
    ///  
    /// **Postconditions:**  
    ///  
    ///  * if successful, JSON message is forwarded to the CGS  
    ///  * if failure, `InvalidPayloadTypeReceived`, `PayloadDeserializationError`, or `PlayerNotAuthenticated` error  
    ///  
    /// **Returns:**  
    ///  
    ///  * `[success]`: if sent successfully  
    ///  * `[failure]`: if an error occurred  
    ///    
    /// **Listeners:**  
    ///  
    ///  *`[Result]`: receives the `[success]` and `[failure]` responses  
    /// </summary>
    public class CustomGameServerMessageResponse : AbstractTelbetoResponseMessage
    {
        /// <summary>
        /// Create a response to a CustomGameServerMessageRequest.  This is a UDP response to the request message.
        /// 
        /// Note that a response does not mean that the message was delivered to the
        /// CGS, just that the message was successfully placed on the Internet.
        /// </summary>
        public CustomGameServerMessageResponse()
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
            string str = "CustomGameServerMessageResponse: \n" +
            "  payload: \n" + payload + "\n" +
            "  " + StatusToString();
            return str;
        }
    }
}
