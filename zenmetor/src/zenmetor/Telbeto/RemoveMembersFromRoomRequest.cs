using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    /// <summary>
    /// Removes members from the given room.
    /// 
    /// **Preconditions:**  
    /// 
    /// * player is authenticated  
    /// * player has joined room  
    /// 
    /// **Postconditions:**  
    /// 
    /// * `&lt;if Success&gt;`: members have been removed from the given chatroom  
    /// * `&lt;if Failure&gt;`: receive `IncompleteAcknowledgement` (some players were removed but not all given), `InvalidMemberProfile` (at least 1 of the member strings given are not valid profiles), or `NonManagedRoom` (room cannot have members removed from it).
    /// 
    /// **Returns:**  
    /// 
    /// * `[failure]`: if an error occurred attempting to remove the members  
    /// * `[success]`: if the members have been removed from the room  
    /// 
    /// **Listeners:** 
    /// 
    /// * `[Result]`: receives the response  
    /// </summary>
    public class RemoveMembersFromRoomRequest : AbstractTelbetoMessage
    {

        public RemoveMembersFromRoomRequest(List<string> playerIds, string roomName)
        {
            this.playerIds = playerIds;
            this.roomName = roomName;
            this.passthrough = null;
        }

        public RemoveMembersFromRoomRequest(List<string> playerIds, string roomName, string passthrough)
        {
            this.playerIds = playerIds;
            this.roomName = roomName;
            this.passthrough = passthrough;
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

            string str = "RemoveMembersFromRoomRequest: \n" +
                "  roomName: " + roomName + "\n" +
                "  playerIds: " + playerIdsList;
            return str;
        }
    }
}
