// The group notifications the server pushes to players who subscribed to a group.
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GroupAttributesModifiedNotification : AbstractTelbetoMessage
    {
        public string groupName { get; set; }
        public string groupType { get; set; }
        public List<ModifiedGroupAttribute> attributes { get; set; }
        public PlayerInfo modifiedBy { get; set; }
    }

    public class GroupInviteNotification : AbstractTelbetoMessage
    {
        public ReceivedGroupInvite invite { get; set; }
    }

    public class GroupMembershipModifiedNotification : AbstractTelbetoMessage
    {
        public enum ModificationType
        {
            MEMBER_JOINED,
            MEMBER_LEFT,
            MEMBER_REMOVED
        }

        public string groupName { get; set; }
        public string groupType { get; set; }
        public PlayerInfo member { get; set; }
        public ModificationType modificationType { get; set; }
    }
}
