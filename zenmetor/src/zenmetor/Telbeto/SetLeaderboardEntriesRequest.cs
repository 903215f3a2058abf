using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	/// <summary>
	/// Represents an SDK Telbeto request message for 
	/// SetLeaderboardEntries API call.
	/// </summary>
	public class SetLeaderboardEntriesRequest : AbstractTelbetoMessage
	{
		public SetLeaderboardEntriesRequest(List<LeaderboardEntry> entries)
        {
			this.entries = entries;
			this.passthrough = null;
		}

		public SetLeaderboardEntriesRequest(List<LeaderboardEntry> entries, string passthrough)
        {
			this.entries = entries;
			this.passthrough = passthrough;
		}
		
		/// <summary>
		/// Get the list of Leaderboard entries.
		/// </summary>
		/// <returns>
		/// List of Leaderboard entries
		/// </returns>
		public List<LeaderboardEntry> entries {
			get; set;
		}

		/// <summary>
		/// Return a human-readable string of the request
		/// </summary>
		public override string ToString()
        {
			string valueStr = string.Empty;
			if (entries != null)
			{
				foreach (LeaderboardEntry entry in entries)
				{
					valueStr += (entry + "  ");
				}
			}
			string debugStr = "SetLeaderboardEntriesRequest: " + "\n  entries: " + valueStr + "\n  passthrough: " + passthrough;
			return debugStr;
		}
	}
}
