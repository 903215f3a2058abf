namespace zenmetor.Telbeto
{
	/// <summary>
	/// Represents a leaderboard name and its size.
	/// </summary>
	public class LeaderboardNameAndSize
	{
		public LeaderboardNameAndSize(string leaderboardName, long size)
		{
			this.leaderboardName = leaderboardName;
			this.size = size;
		}
		
		public LeaderboardNameAndSize()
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
		/// Get the size of the leaderboard
		/// </summary>
		public long size {
			get; set;
		}
		
		/// <summary>
		/// Return a human-readable string of the leaderboard entry
		/// </summary>
		public override string ToString()
        {
			string entryStr = "    leaderboardName: " + leaderboardName + "\n    size: " + size;
			return entryStr;
		}
	}
}
