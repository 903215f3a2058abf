using System.Collections.Generic;

namespace zenmetor.Telbeto
{	
	/// <summary>
	/// Represents an SDK Telbeto response message for 
	/// GetInboxCount API call
	/// </summary>
	public class GetInboxSummaryResponse : AbstractTelbetoResponseMessage
	{
		public GetInboxSummaryResponse()
		{
		}

		/// <summary>
		/// The player’s id.
		/// </summary>
		public string playerId {
			get; set;
		}

		/// <summary>
		/// The total number of mail messages of the player.
		/// </summary>
		public long total {
			get; set;
		}

		/// <summary>
		/// The number of unread mail messages of the player.
		/// </summary>
		public long unread {
			get; set;
		}

		/// <summary>
		/// The summary of mail messages of the player on the specified tags.
		/// </summary>
		public List<TagSummary> tagSummary {
			get; set;
		}

		public override string ToString()
		{
			string summaryStr = string.Empty;
			if (tagSummary != null)
			{
				foreach (TagSummary tag in tagSummary)
				{
					summaryStr += (tag + "\n");
				}
			}
			string debugStr = "GetInboxSummaryResponse: " + "\n  playerId: " + playerId + "\n  total: " + total + "\n  unread: "
				+ unread + "\n  tagSummary: " + summaryStr + "  " + StatusToString();
			return debugStr;
		}
	}
}
