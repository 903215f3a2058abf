/*
 * Reports the outcome of leaving a chat room, naming the room alongside the inherited status and
 * any error type, description and action.
 */
namespace zenmetor.Telbeto
{ 
	/// <summary>
	/// Response to the LeaveRoomRequest.
	/// </summary>
	public class LeaveRoomResponse : AbstractTelbetoResponseMessage
	{
		public LeaveRoomResponse() : base()
		{		
		}

		public string roomName
		{
			get;  
			set;
		}

        public override string ToString()
        {
            string str = "LeaveRoomResponse: \n" +
                "  roomName: " + roomName + "\n" +
                "  " + StatusToString();
            return str;
        }
	}
}
