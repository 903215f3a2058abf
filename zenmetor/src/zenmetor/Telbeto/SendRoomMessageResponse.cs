/*
 * Carries the reply to a room message send; it adds no fields, so its text is the type name and
 * inherited status.
 */
namespace zenmetor.Telbeto
{
	/// <summary>
    /// Response to the SendRoomMessageRequest message.
    /// </summary>
    public class SendRoomMessageResponse : AbstractTelbetoResponseMessage
    {
        public SendRoomMessageResponse()
            : base()
        {
        }

        public override string ToString()
        {
            string str = "SendRoomMessageResponse: \n" +
            "  " + StatusToString();
            return str;
        }
    }
}
