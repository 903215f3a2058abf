// Stand-in for the customer support service under the game's ACustomerSupport facade (HelpShift):
// it keeps the player's id and details, has no support screen to open on this machine and no
// agent replies, so the unread count is always 0.
using System.Collections.Generic;

namespace SupportDesk
{
    public static class SupportService
    {
        public static string UserId;
        public static readonly Dictionary<string, string> UserData = new Dictionary<string, string>();

        public static bool Open()
        {
            return false;
        }

        public static int UnreadCount(string userId)
        {
            return 0;
        }
    }
}
