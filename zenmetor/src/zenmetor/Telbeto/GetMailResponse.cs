using System.Collections.Generic;

namespace zenmetor.Telbeto
{	
	/// <summary>
	/// Represents an SDK Telbeto response message for 
	/// GetMail API call
	/// </summary>
	public class GetMailResponse : AbstractTelbetoResponseMessage
	{
		public GetMailResponse()
		{
		}

		/// <summary>
		/// The player’s id.
		/// </summary>
		public string playerId {
			get; set;
		}

		/// <summary>
		/// The mail type of the requested mail.
		/// </summary>
		public MailType mailType {
			get; set;
		}
		
		/// <summary>
		/// Flag indicating whether only unread messages were requested.
		/// </summary>
		public bool unreadOnly {
			get;
			set;
		}
		
		/// <summary>
		/// The player’s mail messages.
		/// </summary>
		public List<MailMessage> messages {
			get; set;
		}
		
		/// <summary>
		/// The mail id of the last message received. Can be used to page through the user’s mailbox in conjunction with total.
		/// </summary>
		public string lastMailId {
			get; set;
		}

		public override string ToString()
		{
			string messagesStr = string.Empty;
			if (messages != null)
			{
				foreach (MailMessage message in messages)
				{
					messagesStr += (message + "\n");
				}

			}
			string debugStr = "GetMailResponse: " + "\n  playerId: " + playerId + "\n  mailType: " + mailType + "\n  unreadOnly: " + unreadOnly 
					+ "\n  messages: " + messagesStr  + "\n lastMailId: " + lastMailId + "\n" + StatusToString();
			return debugStr;
		}
	}
}
