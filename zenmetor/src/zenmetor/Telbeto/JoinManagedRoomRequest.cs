namespace zenmetor.Telbeto
{ 
	/// <summary>
	///  Join a player to a managed room group.
	///  
	///  **Preconditions:**  
	///  
	///  * player is authenticated  
	///  
	///  **Postconditions:**  
	///  
	///  * if success, the player has joined an open managed room and returns reference
	///  * if failure, the player has NOT been added to any managed room  
	///  
	///  **Returns:**  
	///  
	///  * `[failure]`: if an error occurred joining a managed room 
	///  * `[success]`: if successfully joined  
	///  
	///  **Listeners:**  
	///  
	///  * `[Result]`: receives the response  
	/// </summary>  
		public class JoinManagedRoomRequest : AbstractTelbetoMessage
		 {
            public JoinManagedRoomRequest(string playerId, string groupBy)
			{
				this.playerId = playerId;
				this.groupBy = groupBy;
                this.passthrough = null;
			}

            public JoinManagedRoomRequest(string playerId, string groupBy, string passthrough)
			{
				this.playerId = playerId;
				this.groupBy = groupBy;
                this.passthrough = passthrough;
			}

			public string playerId
			{
				get; 
				set;
			}

			public string groupBy
			{
				get;  
				set;
			}

            public override string ToString()
            {
                string str = "JoinManagedRoomRequest: \n" +
                    "  playerId: " + playerId + "\n" +
                    "  groupBy: " + groupBy + "\n" +
                    "  passthrough: " + passthrough;
                return str;
            }
		}
}
