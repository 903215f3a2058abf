using System;

namespace zenmetor.Telbeto
{    
	/// <summary>
    /// Receive a chat message from another player.
	/// 
	/// **Preconditions:**  
	/// 
	/// * player is authenticated 
	/// 
	/// **Postconditions:**  
	/// 
	/// * if &lt;notification has more than 100 messages&gt; then remove the oldest message  
	/// 
	/// **Listeners:** 
	/// 
	/// * `[Notification]`: receives the notification
	/// </summary>
	public class ReceivePrivateMessageNotification : AbstractTelbetoMessage
	{
        public ReceivePrivateMessageNotification()
        {
        }

		public PlayerInfo fromPlayerInfo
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
                "ReceivePrivateMessageNotification: \n" + 
                "  fromPlayerInfo: " + fromPlayerInfo + "\n" + 
                "  message: " + message + "\n" + 
                "  timestamp: " + timestamp;
            return str;
        }
	}
}
