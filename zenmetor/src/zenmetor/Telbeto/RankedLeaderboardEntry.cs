namespace zenmetor.Telbeto
{
	/// <summary>
	/// Represents a leaderboard entry.
	/// </summary>
	public class RankedLeaderboardEntry : LeaderboardEntry
	{
		public RankedLeaderboardEntry()
		{
		}

		/// <summary>
		/// Get the rank of entry value within the leaderboard
		/// </summary>
		public long entryValueRank {
			get; set;
		}
		
		/// <summary>
		/// Return a human-readable string of the leaderboard entry
		/// </summary>
		public override string ToString()
        {
			string entryStr = base.ToString() + "\n    entryValueRank: " + entryValueRank;
			return entryStr;
		}
	}
}
