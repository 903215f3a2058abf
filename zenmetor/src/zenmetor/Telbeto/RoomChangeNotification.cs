using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class RoomChangeNotification : AbstractTelbetoMessage
    {
        public RoomChangeNotification()
            : base()
        {
        }

        public string roomName
        {
            get;
            set;
        }

        public List<PlayerInfo> players
        {
            get;
            set;
        }

        /// <summary>
        /// The name of the event associated with this room change, if the room is tied to a CGS. 
        /// This will be 'joinedAsPlayer' or 'joinedAsAdmin' if a CGS admin is joining the room for the first time.
        /// </summary>
        public string eventName
        {
            get;
            set;
        }

        public override string ToString()
        {
            string playerList = string.Empty;

            if (players != null)
            {
                foreach (PlayerInfo playerInfo in players)
                {
                    playerList += playerInfo + "\n";
                }
            }

            string str = "RoomChangeNotification: \n" +
                            "  roomName: \n" + this.roomName + "\n" +
                            "  players: \n" + playerList + "\n" +
                            "  eventName: \n" + this.eventName;
            return str;
        }
    }
}
