namespace zenmetor.Telbeto
{ 
	/// <summary>
	/// Joins the player to the supplied chat room.  If the room is already at capacity,
    /// it will not be joined.
	///  
	/// **Preconditions:**  
	///  
	/// * player is authenticated  
    /// * the room is not at its player capacity
	///  
	/// **Postconditions:**  
	///  
	/// * player has joined given room  
    /// * if the room is at its capacity, player will NOT join the given room
	///  
	/// **Returns:**  
	///  
	/// * `[failure]`: if an error occurred joining the room  
    /// * `[success]`: Does NOT return a success response...NOTIFICATION instead  
	///  
	/// **Listeners:**  
	///  
	/// * `[Result]`: receives the response  
	/// </summary>
	public class JoinRoomRequest : AbstractTelbetoMessage
    {

        public JoinRoomRequest(string roomName)
        {
            this.roomName = roomName;
            this.passthrough = null;
        }

        public JoinRoomRequest(string roomName, string passthrough)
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
            string str = "JoinRoomRequest: \n" +
                "  roomName: " + roomName + "\n" +
                "  passthrough: " + passthrough;
            return str;
        }
	}
}
