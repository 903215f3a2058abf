namespace zenmetor.Telbeto
{
    /// <summary>
    /// Delete the given room.
    /// 
    /// **Preconditions:** 
    /// 
    /// * player is authenticated 
    /// * player has joined room 
    ///  
    /// **Postconditions:** 
    /// 
    /// * none  
    ///  
    /// **Returns:** 
    /// 
    /// * `[failure]`: if an error occurred attempting to delete the rong 
    /// * `[success]`: if room deleted  
    ///  
    /// **Listeners:**  
    /// 
    /// * `[Result]`: receives the response  
    /// </summary>
    public class DeleteRoomRequest : AbstractTelbetoMessage
    {
        public DeleteRoomRequest(string roomName)
        {
            this.roomName = roomName;
            this.passthrough = null;
        }

        public DeleteRoomRequest(string roomName, string passthrough)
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
            string str = "DeleteRoomRequest: \n" +
                "  roomName: " + roomName + "\n" +
                "  passthrough: " + passthrough;
            return str;
        }
    }
}
