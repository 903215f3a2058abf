namespace zenmetor.Telbeto
{
    /// <summary>
    /// Retrieve the list of members joined to a particular chat room.
    ///  
    /// **Preconditions:**  
    ///  
    /// * player is authenticated  
    ///  
    /// **Postconditions:**  
    ///  
    /// * `&lt;if Success&gt;`: receive a list of up to 20 players currently joined. This means that if this room contained 123 joined profiles, this request would be needed 7 times to receive the full list.  
    /// * `&lt;if Failure&gt;`: receive `RoomNotFound` error  
    ///  
    /// **Returns:**  
    ///  
    /// * `[failure]`: if an error occurred attempting to gather the members  
    /// * `[success]`: the query completed successfully  
    ///  
    /// **Listeners:**  
    ///  
    /// * `[Result]`: receives the response  
    /// </summary>
    public class GetChatRoomMembersRequest : AbstractTelbetoMessage
    {
        public GetChatRoomMembersRequest(string roomName, string lastId)
        {
            this.roomName = roomName;
            this.lastId = lastId;
            this.passthrough = null;
        }

        public GetChatRoomMembersRequest(string roomName, string lastId, string passthrough)
        {
            this.roomName = roomName;
            this.lastId = lastId;
            this.passthrough = passthrough;
        }
            

        public string roomName
        {
            get;
            set;
        }

        public string lastId
        {
            get;
            set;
        }

        public override string ToString()
        {
            string str = "GetChatRoomMembersRequest: \n" +
                "  roomName: " + roomName + "\n" +
                "  lastId: " + lastId + "\n" +
                "  passthrough: " + passthrough;
            return str;
        }
    }
}
