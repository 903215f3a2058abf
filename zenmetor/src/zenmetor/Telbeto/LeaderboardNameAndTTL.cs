namespace zenmetor.Telbeto
{
	/// <summary>
	/// Represents a leaderboard name and its TTL.
	/// </summary>
	public class LeaderboardNameAndTTL
	{
		public LeaderboardNameAndTTL(string leaderboardName, long ttl)
		{
			this.leaderboardName = leaderboardName;
			this.ttl = ttl;
		}
		
		public LeaderboardNameAndTTL()
		{
		}

		/// <summary>
		/// Get the name of the leaderboard
		/// </summary>
		/// <returns>
		/// Name of the leaderboard
		/// </returns>
		public string leaderboardName {
			get; set;
		}

		/// <summary>
		/// Get the TTL of the leaderboard. If the leaderboard does not expire, it will be 0, else time in Milliseconds until the leaderboard expires.
		/// </summary>
		public long ttl {
			get; set;
		}
		
		/// <summary>
		/// Return a human-readable string of the leaderboard entry
		/// </summary>
		public override string ToString()
        {
			string entryStr = "    leaderboardName: " + leaderboardName + "\n    ttl: " + ttl;
			return entryStr;
		}
	}
}
