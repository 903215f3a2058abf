using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    /// <summary>
    /// Get information about the state and membership of the given chat rooms.
    ///  
    /// **Preconditions:**  
    ///  
    /// * player is authenticated  
    ///  
    /// **Postconditions:** 
    ///  
    /// * `&lt;if Success&gt;`: receive list of given rooms and their size  
    /// * `&lt;if Failure&gt;`: receive `RoomNotFound` error  
    ///   
    /// **Returns:** 
    ///  
    /// * `[failure]`: if an error occurred attempting to gather the room information  
    /// * `[success]`: the query completed successfully  
    ///  
    /// **Listeners:**  
    ///  
    /// * `[Result]`: receives the response  
    /// </summary>
    ///
    public class GetRoomInfoRequest : AbstractTelbetoMessage
    {
        public GetRoomInfoRequest(List<string> rooms)
        {
            this.rooms = rooms;
            this.passthrough = null;
        }

        public GetRoomInfoRequest(List<string> rooms, string passthrough)
        {
            this.rooms = rooms;
            this.passthrough = passthrough;
        }

        public List<string> rooms
        {
            get;
            set;
        }

        public override string ToString()
        {
            string rs = string.Empty;
            if (rooms != null)
            {
                foreach (string rm in rooms)
                {
                    rs += rm + "\n";
                }
            }
            string str = "GetRoomInfoRequest: \n" +
                "  rooms: " + rs + "\n" +
                "  passthrough: " + passthrough;
            return str;
        }
    }
}
