/*
 * Reports the outcome of deleting a room, echoing the room name beside the inherited status, error
 * type, description and action.
 */
namespace zenmetor.Telbeto
{
    /// <summary>
    /// Response to the delete room request.
    /// </summary>
    public class DeleteRoomResponse : AbstractTelbetoResponseMessage
    {
        public DeleteRoomResponse()
            : base()
        {

        }

        public string roomName
        {
            get;
            set;
        }

        /// <summary>
        /// On failure, StatusToString adds indented error lines after the room name.
        /// </summary>
        public override string ToString()
        {
            string str = "DeleteRoomResponse: \n" +
                "  roomName: " + roomName + "\n" +
                "  " + StatusToString();
            return str;
        }
    }
}
