/*
 * Carries the reply to a private message send; it adds no fields, so its text is the type name
 * followed by the inherited status.
 */
namespace zenmetor.Telbeto
{
    /// <summary>
    /// Response to the SendPrivateMessageRequest message.
    /// </summary>
    public class SendPrivateMessageResponse : AbstractTelbetoResponseMessage
    {
        public SendPrivateMessageResponse()
            : base()
        {
        }

        public override string ToString()
        {
            string str = "SendPrivateMessageResponse: \n" +
            "  " + StatusToString();
            return str;
        }
    }
}
