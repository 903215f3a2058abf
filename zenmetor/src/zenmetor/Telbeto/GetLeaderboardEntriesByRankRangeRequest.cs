namespace zenmetor.Telbeto
{
	/// <summary>
	/// Represents an SDK Telbeto request message for 
	/// GetLeaderboardEntries API call.
	/// </summary>
	public class GetLeaderboardEntriesByRankRangeRequest : AbstractTelbetoMessage
	{
		public GetLeaderboardEntriesByRankRangeRequest(string leaderboardName, long minRank, long maxRank, EntityType type)
        {
			this.leaderboardName = leaderboardName;
			this.minRank = minRank;
			this.maxRank = maxRank;
			this.type = type;
			this.passthrough = null;
		}
		
		public GetLeaderboardEntriesByRankRangeRequest(string leaderboardName, long minRank, long maxRank, string passthrough, EntityType type)
        {
			this.leaderboardName = leaderboardName;
			this.minRank = minRank;
			this.maxRank = maxRank;
			this.type = type;
			this.passthrough = passthrough;
		}
		
		/// <summary>
		/// Get the name of the leaderboard to get the entries from
		/// </summary>
		/// <returns>
		/// Leaderboard name
		/// </returns>
		public string leaderboardName	{
			get; set;
		}
		
		/// <summary>
		/// Get the minimum rank
		/// </summary>
		public long minRank	{
			get; set;
		}
		
		/// <summary>
		/// Get the maximum rank
		/// </summary>
		public long maxRank	{
			get; set;
		}

		public EntityType type { get; set; }

		/// <summary>
		/// Return a human-readable string of the request
		/// </summary>
		public override string ToString()
		{
			string debugStr = "GetLeaderboardEntriesByRankRangeRequest: " + "\n  leaderboardName: " + leaderboardName + "\n  minRank: " + minRank + "\n  maxRank: " + maxRank + "\n  type: " + type + "\n  passthrough: " + passthrough;
			return debugStr;
		}
	}
}
