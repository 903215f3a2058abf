using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    /// <summary>
    /// Receive a chat message from the given rooms.
    /// 
    /// Players will receive a tampered ReceiveRoomMessageNotification titled BulkReceiveRoomMessageNotification with all the current ReceiveRoomMessageNotification juggled. 
    /// This should be very rare and is done for bandwitdh reduction during a mass retrieveal of messages after a player has reconnected.  
    /// 
    /// **Preconditions:**  
    ///  
    /// * player is authenticated  
    /// 
    /// **Postconditions:** 
    /// 
    /// * none  
    /// 
    /// **Listeners:** 
    /// 
    /// * `[Notification]`: receives the notification 
    /// </summary>
    public class BulkReceiveRoomMessageNotification : AbstractTelbetoMessage
    {
        public BulkReceiveRoomMessageNotification()
        {

        }

        public List<ReceiveRoomMessageNotification> messages
        {
            get;
            set;
        }

        public override string ToString()
        {
            string messagesList = string.Empty;
            if (messages != null)
            {
                foreach (ReceiveRoomMessageNotification receiveRoomMessage in messages)
                {
                    messagesList += receiveRoomMessage + "\n";
                }
            }
            string str = "BulkReceiveRoomMessageNotification: \n" +
                "  messages: " + messagesList;
            return str;
        }
    }
}
