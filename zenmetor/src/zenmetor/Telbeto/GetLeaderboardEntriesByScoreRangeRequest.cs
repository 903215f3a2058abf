namespace zenmetor.Telbeto
{
	/// <summary>
	/// Represents an SDK Telbeto request message for 
	/// GetLeaderboardEntries API call.
	/// </summary>
	public class GetLeaderboardEntriesByScoreRangeRequest : AbstractTelbetoMessage
	{
		public GetLeaderboardEntriesByScoreRangeRequest(string leaderboardName, long minScore, long maxScore, int page, int pageSize, EntityType type)
        {
			this.leaderboardName = leaderboardName;
			this.minScore = minScore;
			this.maxScore = maxScore;
			this.page = page;
			this.pageSize = pageSize;
			this.type = type;
			this.passthrough = null;
		}
		
		public GetLeaderboardEntriesByScoreRangeRequest(string leaderboardName, long minScore, long maxScore, int page, int pageSize, string passthrough, EntityType type)
        {
			this.leaderboardName = leaderboardName;
			this.minScore = minScore;
			this.maxScore = maxScore;
			this.page = page;
			this.pageSize = pageSize;
			this.type = type;
			this.passthrough = passthrough;
		}

		public GetLeaderboardEntriesByScoreRangeRequest(string leaderboardName, long minScore, long maxScore, int page, int pageSize, EntityType type, LeaderboardSortingOrder sortOrder)
		{
			this.leaderboardName = leaderboardName;
			this.minScore = minScore;
			this.maxScore = maxScore;
			this.page = page;
			this.pageSize = pageSize;
			this.type = type;
			this.sortOrder = sortOrder;
			this.passthrough = null;
		}

		public GetLeaderboardEntriesByScoreRangeRequest(string leaderboardName, long minScore, long maxScore, int page, int pageSize, string passthrough, EntityType type, LeaderboardSortingOrder sortOrder)
		{
			this.leaderboardName = leaderboardName;
			this.minScore = minScore;
			this.maxScore = maxScore;
			this.page = page;
			this.pageSize = pageSize;
			this.type = type;
			this.sortOrder = sortOrder;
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
		/// Get the minimum score
		/// </summary>
		public long minScore	{
			get; set;
		}
		
		/// <summary>
		/// Get the maximum score
		/// </summary>
		public long maxScore	{
			get; set;
		}
		
		/// <summary>
		/// Get the page number
		/// </summary>
		public int page {
			get; set;
		}
		
		/// <summary>
		/// Get the page size
		/// </summary>
		public int pageSize {
			get; set;
		}
		
		public EntityType type {get; set;}

		/// <summary>
		/// Get the order for sorting entries within their rank.
		/// </summary>
		public LeaderboardSortingOrder sortOrder { get; set; }

		/// <summary>
		/// Return a human-readable string of the request
		/// </summary>
		public override string ToString()
		{
			string debugStr = "GetLeaderboardEntriesByScoreRangeRequest: " + "\n  leaderboardName: " + leaderboardName + "\n  minScore: " + minScore + "\n  maxScore: " + maxScore 
				+ "\n  page: " + page +  "\n  pageSize: " + pageSize + "\n  type: " + type + "\n  sortOrder: " + sortOrder + "\n  passthrough: " + passthrough;
			return debugStr;
		}
	}
}
