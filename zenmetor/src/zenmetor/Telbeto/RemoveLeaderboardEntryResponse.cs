namespace zenmetor.Telbeto
{
	/// <summary>
	/// Represents an SDK Telbeto response message for 
	/// RemoveLeaderboardEntry API call.
	/// </summary>
	public class RemoveLeaderboardEntryResponse : AbstractTelbetoResponseMessage
	{
		public RemoveLeaderboardEntryResponse()
		{
		}

		/// <summary>
		/// The name of the leaderboard that the entry was removed from.
		/// </summary>
		public string leaderboardName {
			get; set;
		}
		
		/// <summary>
		/// Return a human-readable string of the response
		/// </summary>
		public override string ToString()
        {
			string debugStr = "RemoveLeaderboardEntryResponse: " + "\n  leaderboardName: " + leaderboardName + "\n  " + StatusToString();
			return debugStr;
		}
	}
}
