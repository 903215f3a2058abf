using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    /// <summary>
    /// Response to the RemoveMembersFromRoomRequest message.
    /// 
    /// The system will return a SUCCESS response listing the formatted versions of arguments in `players`
    /// that were REMOVED from the the supplied room.
    /// </summary>
    public class RemoveMembersFromRoomResponse : AbstractTelbetoResponseMessage
    {
        public RemoveMembersFromRoomResponse()
            : base()
        {
        }

        public List<string> playerIds
        {
            get;
            set;
        }

        public string roomName
        {
            get;
            set;
        }

        public override string ToString()
        {
            string playerIdsList = string.Empty;
            if (playerIds != null)
            {
                foreach (string playerId in playerIds)
                {
                    playerIdsList += playerId + "\n";
                }
            }

            string str = "RemoveMembersFromRoomResponse: \n" +
                "  roomName: " + roomName + "\n" +
                "  playerIds: " + playerIdsList + "\n" +
                "  " + StatusToString();
            return str;
        }
    }
}
