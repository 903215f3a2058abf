using System.Collections.Generic;

namespace zenmetor.Telbeto
{	
	/// <summary>
	/// Represents an SDK Telbeto request message for  
	/// GetInboxCount API call
	/// </summary>
	public class GetInboxSummaryRequest : AbstractTelbetoMessage
	{
		public GetInboxSummaryRequest(string playerId, List<string> tags)
        {
			this.playerId = playerId;
			this.tags = tags;
		}

		public GetInboxSummaryRequest(string playerId, List<string> tags, string passthrough)
        {
			this.playerId = playerId;
			this.tags = tags;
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
		/// Get the tags to filter the user's inbox.
		/// </summary>
		public List<string> tags	{
			get; set;
		}

		public override string ToString()
		{
			string	tagsToStr = string.Empty;
			if (tags != null)
			{
				tagsToStr = string.Join(", ", tags.ToArray());
			}

			string debugStr = "GetInboxSummaryRequest: " + "\n  playerId: " + playerId + "\n  tags: " + tagsToStr + "\n  passthrough: " + passthrough;
			return debugStr;
		}
	}
}
