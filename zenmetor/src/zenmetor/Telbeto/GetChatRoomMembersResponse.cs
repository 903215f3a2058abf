using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    /// <summary>
    /// Response to the GetChatRoomMembersRequest
    /// </summary>
    public class GetChatRoomMembersResponse : AbstractTelbetoResponseMessage
    {
        public GetChatRoomMembersResponse()
            : base()
        {
        }

        /// <summary>
        /// the name of the room that was queried
        /// </summary>
        public string roomName
        {
            get;
            set;
        }

        /// <summary>
        /// the last member joined
        /// </summary>
        public string lastId
        {
            get;
            set;
        }

        /// <summary>
        /// the profiles of the players joined to the room starting at the given index
        /// </summary>
        public List<PlayerInfo> players
        {
            get;
            set;
        }

        public override string ToString()
        {
            string keys = string.Empty;
            if (players != null)
            {
                foreach (PlayerInfo player in players)
                {
                    keys += player + "\n";
                }
            }
            string str = "GetChatRoomMembersResponse: \n" +
                "  roomName: " + roomName + "\n" +
                "  lastId: " + lastId + "\n" +
                "  players: " + keys + "\n" +
                "  " + StatusToString();
            return str;
        }
    }
}
