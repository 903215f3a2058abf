using System.Collections.Generic;

namespace zenmetor.Telbeto
{	
	/// <summary>
	/// Represents an SDK Telbeto request message for 
	/// DeleteMail API call
	/// </summary>
	public class DeleteMailRequest : AbstractTelbetoMessage
	{
		public DeleteMailRequest(string playerId, List<string> mailIds, MailType? mailType)
        {
			this.playerId = playerId;
			this.mailIds = mailIds;
			this.mailType = mailType;
			this.passthrough = null;
		}
		
		public DeleteMailRequest(string playerId, List<string> mailIds, MailType mailType, string passthrough)
        {
			this.playerId = playerId;
			this.mailIds = mailIds;
			this.mailType = mailType;
			this.passthrough = passthrough;
		}
		
		/// <summary>
		/// Get the player's id
		/// </summary>
		/// <returns>
		/// Player Id
		/// </returns>
		public string playerId	{
			get; set;
		}

		/// <summary>
		/// Get the list of mail ids to delete.
		/// </summary>
		public List<string> mailIds	{
			get; set;
		}

		/// <summary>
		/// Get the mail type associated with the user's mailbox.
		/// </summary>
		public MailType? mailType	{
			get; set;
		}

		public override string ToString()
		{
			string	mailIdsToStr = string.Empty;
			if (mailIds != null)
			{
				mailIdsToStr = string.Join(", ", mailIds.ToArray());
			}

			string debugStr = "DeleteMailRequest: " + "\n  playerId: " + playerId + "\n  mailIds: " + mailIdsToStr + "\n  mailType: " + mailType + "\n  passthrough: " + passthrough;
			return debugStr;
		}
	}
}
