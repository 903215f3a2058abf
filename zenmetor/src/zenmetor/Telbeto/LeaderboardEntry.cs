namespace zenmetor.Telbeto
{
	/// <summary>
	/// Represents a leaderboard entry.
	/// </summary>
	public class LeaderboardEntry
	{
		public LeaderboardEntry(string leaderboardName, string ownerId, long value)
		{
			this.leaderboardName = leaderboardName;
			this.ownerId = ownerId;
			this.value = value;
		}

		public LeaderboardEntry(string leaderboardName, string ownerId, long value, long requestedExpireAt)
		{
			this.leaderboardName = leaderboardName;
			this.ownerId = ownerId;
			this.value = value;
			this.requestedExpireAt = requestedExpireAt;
		}
		
		public LeaderboardEntry()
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
		/// Get the user Id
		/// </summary>
		/// <returns>
		/// User Id
		/// </returns>
		public string ownerId {
			get; set;
		}
		
		/// <summary>
		/// Get the value of the entry
		/// </summary>
		public long value {
			get; set;
		}
		
		/// <summary>
		/// Get the extra info associated with the entry
		/// </summary>
		public string extraInfo {
			get; set;
		}

		/// <summary>
		/// Get the timestamp in epoch in millisecond of when the leaderboard entry should expire.
		/// </summary>
		public long requestedExpireAt {
			get; set;
		}

		/// <summary>
		/// Return a human-readable string of the leaderboard entry
		/// </summary>
		public override string ToString()
        {
			string entryStr = "    leaderboardName: " + leaderboardName + "\n    ownerId: " + ownerId + "\n    value: " + value + "\n    extraInfo: " + extraInfo + "\n    requestedExpireAt: " + requestedExpireAt;
			return entryStr;
		}
	}
}
