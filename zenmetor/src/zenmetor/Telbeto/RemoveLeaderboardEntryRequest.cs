namespace zenmetor.Telbeto
{
	/// <summary>
	/// Represents an SDK Telbeto request message for 
	/// RemoveLeaderboardEntry API call.
	/// </summary>
	public class RemoveLeaderboardEntryRequest : AbstractTelbetoMessage
	{
		public RemoveLeaderboardEntryRequest(string leaderboardName, string ownerId)
        {
			this.leaderboardName = leaderboardName;
			this.ownerId = ownerId;
			this.passthrough = null;
		}

		public RemoveLeaderboardEntryRequest(string leaderboardName, string ownerId, string passthrough)
        {
			this.leaderboardName = leaderboardName;
			this.ownerId = ownerId;
			this.passthrough = passthrough;
		}
		
		/// <summary>
		/// Get the name of the leaderboard to remove the entry from
		/// </summary>
		/// <returns>
		/// Leaderboard name
		/// </returns>
		public string leaderboardName	{
			get; set;
		}
		
		/// <summary>
		/// Get the id of the entity associated with the entry to remove.
		/// </summary>
		/// <returns>
		/// Id of the entity
		/// </returns>
		public string ownerId {
			get; set;
		}
		
		/// <summary>
		/// Return a human-readable string of the request
		/// </summary>
		public override string ToString()
        {
			string debugStr = "RemoveLeaderboardEntryRequest: " + "\n  leaderboardName: " + leaderboardName + "\n  ownerId: " + ownerId + "\n  passthrough: " + passthrough;
			return debugStr;
		}
	}
}
