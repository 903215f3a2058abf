using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	/// <summary>
	/// Represents an SDK Telbeto response message for 
	/// GetLeaderboardEntries API call.
	/// </summary>
	public class GetLeaderboardEntriesByScoreRangeResponse : AbstractTelbetoResponseMessage
	{
		public GetLeaderboardEntriesByScoreRangeResponse()
		{
		}

		/// <summary>
		/// The name of the leaderboard to get entries from.
		/// </summary>
		public string leaderboardName {
			get; set;
		}

		/// <summary>
		/// List of leaderboard entries.
		/// </summary>
		public List<RankedLeaderboardEntry> entries {
			get; set;
		}
		
		/// <summary>
		/// The requested page Number
		/// </summary>
		public int page {
			get; set;
		}
		
		/// <summary>
		/// The page size.
		/// </summary>
		public int pageSize {
			get; set;
		}
		
		/// <summary>
		/// The total number of pages.
		/// </summary>
		public int totalPages {
			get; set;
		}
		
		/// <summary>
		/// The total number of entries in the leaderboard.
		/// </summary>
		public long totalEntries {
			get; set;
		}
		
		/// <summary>
		/// Return a human-readable string of the response
		/// </summary>
		public override string ToString()
		{
			string entriesStr = string.Empty;
			if (entries != null)
			{
				foreach (RankedLeaderboardEntry entry in entries)
				{
					entriesStr += (entry + "\n");
				}
			}
			string debugStr = "GetLeaderboardEntriesByScoreRangeResponse: " + "\n  leaderboardName: " + leaderboardName + "\n  entries: " + "\n" + entriesStr + "  page: " + page + "\n"
				+ "  pageSize: " + pageSize + "\n  totalPages: " + totalPages + "\n  totalEntries: " + totalEntries + "\n  " + StatusToString();
			return debugStr;
		}
	}
}
