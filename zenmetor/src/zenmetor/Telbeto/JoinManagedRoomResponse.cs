namespace zenmetor.Telbeto
{ 
	/// <summary>
	/// Response to the JoinManagedRoomRequest
	/// </summary>
	public class JoinManagedRoomResponse : AbstractTelbetoResponseMessage
	{
		public JoinManagedRoomResponse() : base()
		{
		}

		/// <summary>
		/// The formatted version of the player ID that was joined (if the id given was already present, the updated version is returned here).
		/// </summary>
		public string playerId 
		{
			get;  
			set;
		}

		/// <summary>
		/// The truncated room name of the room the player has joined.
		/// </summary>
		public string roomName 
		{
			get;  
			set;
		}

		/// <summary>
		/// The truncated key used to put the player in the room named 'roomName'
		/// </summary>
		public string groupBy 
		{
			get;  
			set;
		}

        public override string ToString()
        {
            string str = "JoinManagedRoomResponse: \n" +
                "  playerId: " + playerId + "\n" +
                "  roomName: " + roomName + "\n" +
                "  groupBy: " + groupBy + "\n" +
                "  " + StatusToString();
            return str;
        }
	}
}
