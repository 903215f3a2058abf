namespace zenmetor.Telbeto
{
    /// <summary>
    /// Get the rooms the player has joined.
    /// 
    /// **Preconditions:**  
    ///  
    /// * player is authenticated  
    ///  
    /// **Postconditions:**  
    ///  
    /// * none  
    ///  
    /// **Returns:**  
    ///  
    /// * `[failure]`: if an error occurred attempting to gather the rooms  
    /// * `[success]`: the rooms the player has joined  
    ///  
    /// **Listeners:** 
    ///  
    /// * `[Result]`: receives the response  
    /// </summary>
    public class GetJoinedRoomsRequest : AbstractTelbetoMessage
    {
        public GetJoinedRoomsRequest()
        {
            this.passthrough = null;
        }

        public GetJoinedRoomsRequest(string passthrough)
        {
            this.passthrough = passthrough;
        }

        public override string ToString()
        {
            string str = "GetJoinedRoomsRequest: \n" +
                            "  passthrough: " + passthrough;
            return str;
        }
    }
}
