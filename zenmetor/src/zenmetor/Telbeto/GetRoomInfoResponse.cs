/*
 * Returns a RoomInfo entry for each queried room plus the inherited status.
 */
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    /// <summary>
    /// Response to the GetRoomInfoRequest
    /// </summary>
    public class GetRoomInfoResponse : AbstractTelbetoResponseMessage
    {
        public GetRoomInfoResponse()
            : base()
        {

        }

        public List<RoomInfo> roomInfos
        {
            get;
            set;
        }

        public override string ToString()
        {
            string rs = string.Empty;
            if (roomInfos != null)
            {
                foreach (RoomInfo rm in roomInfos)
                {
                    // Each RoomInfo indents its own lines and a newline separates entries; with a
                    // null list the roomInfos line stays empty.
                    rs += rm + "\n";
                }
            }
            string str = "GetRoomInfoResponse: \n" +
                "  roomInfos: " + rs + "\n" +
                "  " + StatusToString();
            return str;
        }
    }
}
