/*
 * Carries the server's reply to a room broadcast; it adds no fields, so its text form is the type
 * name followed by the inherited status lines.
 */
namespace zenmetor.Telbeto
{
    /// <summary>
    /// Response to a BroadcastRoomMessageReqeust.
    /// </summary>
    public class BroadcastRoomMessageResponse : AbstractTelbetoResponseMessage
    {
        public BroadcastRoomMessageResponse()
            : base()
        {

        }

        public override string ToString()
        {
            string str = "BroadcastRoomMessageResponse: \n" +
            "  " + StatusToString();
            return str;
        }
    }
}
