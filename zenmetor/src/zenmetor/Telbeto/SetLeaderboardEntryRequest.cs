namespace zenmetor.Telbeto
{
	/// <summary>
	/// Represents an SDK Telbeto request message for 
	/// SetLeaderboardEntry API call.
	/// </summary>
	public class SetLeaderboardEntryRequest : AbstractTelbetoMessage
	{
		public SetLeaderboardEntryRequest(LeaderboardEntry entry)
        {
			this.entry = entry;
			this.passthrough = null;
		}

		public SetLeaderboardEntryRequest(LeaderboardEntry entry, string passthrough)
        {
			this.entry = entry;
			this.passthrough = passthrough;
		}
		
		/// <summary>
		/// Get the leaderboard entry.
		/// </summary>
		/// <returns>
		/// Leaderboard entry
		/// </returns>
		public LeaderboardEntry entry	{
			get; set;
		}

		/// <summary>
		/// Return a human-readable string of the request
		/// </summary>
		public override string ToString()
        {
			string debugStr = "SetLeaderboardEntryRequest: " + "\n  entry: " + "\n" + entry + "\n  passthrough: " + passthrough;
			return debugStr;
		}
	}
}
