namespace zenmetor.Telbeto
{
	/// <summary>
	/// Represents an SDK Telbeto response message for 
	/// SetLeaderboardEntry API call.
	/// </summary>
	public class SetLeaderboardEntryAsAccumulationResponse : AbstractTelbetoResponseMessage
	{
		public SetLeaderboardEntryAsAccumulationResponse()
		{
		}

		/// <summary>
		/// The storage key of the leaderboard that has the accumulated entry.
		/// </summary>
		public string leaderboardName { get; set; }

		/// <summary>
		/// Return a human-readable string of the response
		/// </summary>
		public override string ToString()
		{
			var debugStr = "SetLeaderboardEntryAsAccumulationResponse: " + "\n  leaderboardName: " + leaderboardName + "\n  " + StatusToString();
			return debugStr;
		}
	}
}
