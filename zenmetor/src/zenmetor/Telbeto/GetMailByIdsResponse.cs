using System.Collections.Generic;

namespace zenmetor.Telbeto
{	
	/// <summary>
	/// Represents an SDK Telbeto response message for 
	/// GetMailByIds API call
	/// </summary>
	public class GetMailByIdsResponse : AbstractTelbetoResponseMessage
	{
		public GetMailByIdsResponse()
		{
		}

		/// <summary>
		/// The player’s id.
		/// </summary>
		public string playerId {
			get; 
			set;
		}
		
		/// <summary>
		/// The mail type of the requested mail.
		/// </summary>
		public MailType mailType {
			get; 
			set;
		}
		
		/// <summary>
		/// The player’s previous mail messages.
		/// </summary>
		public List<MailMessage> messages {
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
			string debugStr = "GetMailByIdsResponse: " + "\n  playerId: " + playerId + "\n  mailType: " + mailType + "\n  messages: " + messagesStr + "\n  " + StatusToString();
			return debugStr;
		}
	}
}
