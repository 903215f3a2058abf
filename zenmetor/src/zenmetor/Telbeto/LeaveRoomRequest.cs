namespace zenmetor.Telbeto
{ 
	/// <summary>
	/// Removes the player from the supplied chat room.
	///  
	/// **Preconditions:** 
	///  
	/// * player is authenticated
	///  
	/// **Postconditions:** 
	///  
	/// * &lt;if Success&gt;: player is removed from the specified room 
	/// * &lt;if Failure&gt;: receive `ChatRoomDoesNotExist` (no room exists with the given name) or `PlayerNotJoined` (the player is not currently joined to this room) error
	///  
	/// **Returns:**  
	/// 
	/// * `[failure]`: if an error occurred leaving the room
	/// * `[success]`: if the room was left 
	///  
	/// **Listeners:** 
	///  
	/// * `[Result]`: receives the response
	/// </summary>
		public class LeaveRoomRequest : AbstractTelbetoMessage
        {

            public LeaveRoomRequest(string roomName)
            {
                this.roomName = roomName;
                this.passthrough = null;
            }

            public LeaveRoomRequest(string roomName, string passthrough)
            {
                this.roomName = roomName;
                this.passthrough = passthrough;
            }

			public string roomName
			{
				get;  
				set;
			}

            public override string ToString()
            {
                string str = "LeaveRoomRequest: \n" +
                    "  roomName: " + roomName + "\n" +
                    "  passthrough: " + passthrough;
                return str;
            }
		}
}
