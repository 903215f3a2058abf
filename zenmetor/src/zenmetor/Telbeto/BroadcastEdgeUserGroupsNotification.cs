/*
 * Notification pairing an EdgeGroup with a nested Message, both set through properties after the
 * parameterless constructor; ToString shows each via its own ToString.
 */
using System;

namespace zenmetor.Telbeto
{
    public class BroadcastEdgeUserGroupsNotification : AbstractTelbetoMessage
    {
        public BroadcastEdgeUserGroupsNotification()
        {
        }
    
        public EdgeGroup edgeGroup { get; set; }
        public Message message { get; set; }
    
        public override String ToString()
        {
            String returnString = "BroadcastEdgeUserGroupsNotification: \n  edgeGroup: " + edgeGroup + "\n  message: " + message;   
            return returnString;
        }    
    }
}
