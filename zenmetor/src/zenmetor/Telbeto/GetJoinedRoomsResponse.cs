/*
 * Lists the names of the rooms the player has joined, together with the inherited status.
 */
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    /// <summary>
    /// Response to the GetJoinedRoomsRequest
    /// </summary>
    public class GetJoinedRoomsResponse : AbstractTelbetoResponseMessage
    {
        public GetJoinedRoomsResponse()
            : base()
        {

        }

        public List<string> rooms
        {
            get;
            set;
        }

        public override string ToString()
        {
            string rs = string.Empty;
            if (rooms != null)
            {
                foreach (string rm in rooms)
                {
                    // Rooms are separated by spaces with a trailing space, so "a" and "b" print as
                    // "a b "; a null list prints nothing instead of throwing.
                    rs += rm + " ";
                }
            }
            string str = "GetJoinedRoomsResponse: \n" +
                "  rooms: " + rs + "\n" +
                "  " + StatusToString();
            return str;
        }
    }
}
