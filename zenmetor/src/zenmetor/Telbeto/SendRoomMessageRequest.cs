namespace zenmetor.Telbeto
{ 
	/// <summary>
	/// Send a chat message to the given room.
	/// 
	/// **Preconditions:**  
	/// 
	/// * player is authenticated 
	/// * player has joined given room 
	/// 
	/// **Postconditions:** 
	/// 
	/// * `&lt;if Success&gt;`: every other player in the same room will have the text saved for 10 hours.  
    /// * `&lt;if Failure&gt;`: each player has been muted for a specified amount of time
    /// 
	/// **Returns:** 
	/// 
	/// * `[failure]`: if an error occurred sending the message 
	/// * `[success]`: if the message was sent 
	/// 
	/// **Listeners:** 
	/// 
	///  * `[Result]`: receives the response
	/// </summary>
	public class SendRoomMessageRequest : AbstractTelbetoMessage
    {

        public SendRoomMessageRequest(string room, string message)
        {
            this.room = room;
            this.message = message;
            this.passthrough = null;
        }

        public SendRoomMessageRequest(string room, string message, string passthrough)
        {
            this.room = room;
            this.message = message;
            this.passthrough = passthrough;
        }

		public string room 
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
            string str = "SendRoomMessageRequest: \n" +
                            "  room: " + room + "\n" +
                            "  message: " + message + "\n" +
                            "  passthrough: " + passthrough;
            return str;
        }
	}
}
