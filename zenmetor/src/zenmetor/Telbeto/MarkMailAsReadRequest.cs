using System.Collections.Generic;

namespace zenmetor.Telbeto
{	
	/// <summary>
	/// Represents an SDK Telbeto request message for 
	/// MarkMailAsRead API call
	/// </summary>
	public class MarkMailAsReadRequest : AbstractTelbetoMessage
	{
		public MarkMailAsReadRequest(string playerId, List<string> mailIds)
        {
			this.playerId = playerId;
			this.mailIds = mailIds;
			this.passthrough = null;
		}

		public MarkMailAsReadRequest(string playerId, List<string> mailIds, string passthrough)
        {
			this.playerId = playerId;
			this.mailIds = mailIds;
			this.passthrough = passthrough;
		}

		/// <summary>
		/// Get the player's id
		/// </summary>
		/// <returns>
		/// Player Id
		/// </returns>
		public string playerId {
			get; set;
		}
		
		/// <summary>
		/// Get the list of mail ids to be marked as read.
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

			string debugStr = "MarkMailAsReadRequest: " + "\n  playerId: " + playerId + "\n  mailIds: " + mailIdsToStr + "\n  passthrough: " + passthrough;
			return debugStr;
		}
	}
}
