using System;

namespace zenmetor.Telbeto
{ 
	/// <summary>
	/// Receive a chat message from the given rooms.  
	/// 
	/// Scenario:  
	/// 
	/// * player 42 joined room A and B  
	/// * player 24 sends a message to room A and B  
	/// * player 42 only receives ONE notification...so that they don't receive two messages yet see it in two rooms  
	/// 
	/// **Preconditions:**  
	/// 
	/// * player is authenticated  
	/// 
	/// **Postconditions:**  
	/// 
	/// * if Success: save the message to memory 10 hours or until there are > 100 messages in that room 
	/// 
	/// **Listeners:**  
	/// 
	/// * [Notification]: receives the notification
	/// </summary>
	public class ReceiveRoomMessageNotification : AbstractTelbetoMessage
	{
		public ReceiveRoomMessageNotification()
		{
		}

		public PlayerInfo fromPlayerInfo
		{
			get;  
			set;
		}

		public string room
		{
			get;  
			set;
		}

		public string message 
		{
			get;  
			set;
		}

		public DateTime timestamp 
		{
			get;  
			set;
		}

        public override string ToString()
        {
            string str =
                "ReceiveRoomMessageNotification: \n" +
                "  fromPlayerInfo: " + fromPlayerInfo + "\n" +
                "  room: " + room + "\n" +
                "  message: " + message + "\n" +
                "  timestamp: " + timestamp;
            return str;
        }
	}
}
