/*
 * Reports the outcome of joining a chat room, naming the room next to the inherited status and
 * error details.
 */
namespace zenmetor.Telbeto
{ 
	/// <summary>
	/// Response to the join room request.
	/// </summary>
	public class JoinRoomResponse : AbstractTelbetoResponseMessage
	{
		public JoinRoomResponse() : base()
		{		
		}

		public string roomName
		{
			get;  
			set;
		}

        public override string ToString()
        {
            string str = "JoinRoomResponse: \n" +
            "  roomName: " + roomName + "\n" +
            "  " + StatusToString();
            return str;
        }
	}
}
