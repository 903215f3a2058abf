/*
 * Notification pairing an EdgeGroup with a player id; four constructors set neither, either or
 * both, and any value not given stays null and prints as empty text.
 */
using System;

namespace zenmetor.Telbeto
{
    public class JoinEdgeUserGroupNotification : AbstractTelbetoMessage
    {
        public JoinEdgeUserGroupNotification()
        {
        }

        public JoinEdgeUserGroupNotification (EdgeGroup edgeGroup)
        {
            this.edgeGroup = edgeGroup;
        }
    
        /// <summary>
        /// A string argument binds here rather than to the EdgeGroup overload, but a bare null
        /// literal would be ambiguous between the two.
        /// </summary>
        public JoinEdgeUserGroupNotification (String playerId)
        {
            this.playerId = playerId;
        }

        public JoinEdgeUserGroupNotification( EdgeGroup edgeGroup, String playerId )
        {
            this.edgeGroup = edgeGroup;
            this.playerId = playerId;
        }
        
        public EdgeGroup edgeGroup { get; set; }
        
        public String playerId { get; set; }
    
        public override String ToString()
        {
            String returnString = "JoinEdgeUserGroupNotification: \n  edgeGroup: " + edgeGroup + "\n  playerId: " + playerId;   
            return returnString;
        }
    }
}
