namespace zenmetor.Telbeto
{
	/// <summary>
	/// Represents an SDK Telbeto response message for 
	/// SetLeaderboardEntry API call.
	/// </summary>
	public class SetLeaderboardEntryResponse : AbstractTelbetoResponseMessage
	{
		public SetLeaderboardEntryResponse()
		{
		}

		/// <summary>
		/// The storage key of the updated leaderboard entry.
		/// </summary>
		public string leaderboardName {
			get; set;
		}

		/// <summary>
		/// Return a human-readable string of the response
		/// </summary>
		public override string ToString()
        {
			string debugStr = "SetLeaderboardEntryResponse: " + "\n  leaderboardName: " + leaderboardName + "\n  " + StatusToString();
			return debugStr;
		}
	}
}
