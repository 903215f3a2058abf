namespace zenmetor.Telbeto
{
    /// <summary>
    /// A message to be forwarded to a custom game server (CGS).
    /// 
    /// This message can be sent anytime a player is authenticated, even if not in
    /// a matchmaking session.
    /// </summary>
    public class CustomGameServerMessageRequest : AbstractTelbetoMessage
    {
        /// <summary>
        /// Creates a message to forward to a custom game server.
        /// </summary>
        ///
        /// <param name="payload">the message to forward to the CGS, which is a JsonSerializable type</param>
        /// <param name="cgsId">the ID of the CGS to send the message to</param>
        public CustomGameServerMessageRequest(object payload, string cgsId)
        {
            this.payload = payload;
            this.cgsId = cgsId;
            this.passthrough = null;
        }

        public CustomGameServerMessageRequest(object payload, string cgsId, string passthrough)
        {
            this.payload = payload;
            this.cgsId = cgsId;
            this.passthrough = passthrough;
        }

        public object payload
        {
            get;
            set;
        }

        public string cgsId
        {
            get;
            set;
        }

        public override string ToString()
        {
            string str = "CustomGameServerMessageRequest: \n" +
              "  payload: \n" + payload + "\n" +
              "  cgsId: " + cgsId + "\n" +
              "  passthrough: " + passthrough;
            return str;
        }
    }
}
