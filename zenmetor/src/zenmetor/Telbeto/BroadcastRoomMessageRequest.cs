using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    /// <summary>
    /// Broadcast a message to the given rooms without joining them.
    /// 
    /// **Preconditions:**  
    ///  
    /// * player is authenticated  
    /// 
    /// **Postconditions:**  
    /// 
    /// * if success, all players in the rooms receive the message (only once if a players's in multiple rooms)  
    /// 
    /// **Returns:**  
    /// 
    /// * `[failure]`: if an error occurred attempting to send the message  
    /// * `[success]`: if the message has been sent successfully  
    /// 
    /// **Listeners:**  
    /// 
    /// * `[Result]`: receives the response  
    /// </summary>
    public class BroadcastRoomMessageRequest : AbstractTelbetoMessage
    {
        public BroadcastRoomMessageRequest(List<string> rooms, string groupBy, string fromPlayerId, string gameId, string message, DateTime timestamp)
        {
            this.rooms = rooms;
            this.groupBy = groupBy;
            this.fromPlayerId = fromPlayerId;
            this.gameId = gameId;
            this.message = message;
            this.timestamp = timestamp;
            this.passthrough = null;
        }

        public BroadcastRoomMessageRequest(List<string> rooms, string groupBy, string fromPlayerId, string gameId, string message, DateTime timestamp, string passthrough)
        {
            this.rooms = rooms;
            this.groupBy = groupBy;
            this.fromPlayerId = fromPlayerId;
            this.gameId = gameId;
            this.message = message;
            this.timestamp = timestamp;
            this.passthrough = passthrough;
        }

        public List<string> rooms
        {
            get;
            set;
        }

        public string groupBy
        {
            get;
            set;
        }

        public string fromPlayerId
        {
            get;
            set;
        }

        public string gameId
        {
            get;
            set;
        }

        public string message
        {
            get;
            set;
        }

        public DateTime timestamp
        {
            get;
            set;
        }

        public override string ToString()
        {
            string list = "[";

            if (rooms != null)
            {
                foreach (string room in rooms)
                {
                    list += " " + room;
                }
            }
            list += " ]";

            string str = "BroadcastRoomMessageRequest: \n" +
                "  rooms: " + list + "\n" +
                "  groupBy: " + groupBy + "\n" +
                "  fromPlayerId: " + fromPlayerId + "\n" +
                "  gameId: " + gameId + "\n" +
                "  message: " + message + "\n" +
                "  timestamp: " + timestamp + "\n" +
                "  passthrough: " + passthrough;
            return str;
        }
    }
}
