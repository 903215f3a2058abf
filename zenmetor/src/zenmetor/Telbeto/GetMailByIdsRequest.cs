using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{	
	/// <summary>
	/// Represents an SDK Telbeto request message for 
	/// GetMailByIds API call
	/// </summary>
	public class GetMailByIdsRequest : AbstractTelbetoMessage
	{
		public GetMailByIdsRequest(string playerId, MailType mailType, List<string> mailIds)
        {
			this.playerId = playerId;
			this.mailType = mailType;
			this.mailIds = mailIds;
			this.passthrough = null;
		}

		public GetMailByIdsRequest(string playerId, MailType mailType, List<string> mailId, string passthrough)
        {
			this.playerId = playerId;
			this.mailType = mailType;
			this.mailIds = mailId;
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
		/// Get the user's mail Type
		/// </summary>
		public MailType? mailType	{
			get; set;
		}

		/// <summary>
		/// Get the list of mail ids for which to return associated mail messages.
		/// </summary>
		public List<string> mailIds	{
			get; set;
		}

		public override string ToString()
		{
			string	mailIdsToStr = string.Empty;
			if (mailIds != null)
			{
				mailIdsToStr = string.Join(", ", mailIds.ToArray());
			}

			string debugStr = "GetMailByIdsRequest: " + "\n  playerId: " + playerId + "\n  mailType: " + mailType + "\n  mailIds: " + mailIdsToStr + "\n  passthrough: " + passthrough;
			return debugStr;
		}
	}
}
