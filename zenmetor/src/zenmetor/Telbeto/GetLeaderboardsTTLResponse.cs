using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	/// <summary>
	/// Represents an SDK Telbeto response message for 
	/// GetLeaderboardsTTL API call.
	/// </summary>
	public class GetLeaderboardsTTLResponse : AbstractTelbetoResponseMessage
	{
		public GetLeaderboardsTTLResponse()
		{
		}

		/// <summary>
		/// The requested leaderboard names with their remaining TTL.
		/// </summary>
		public List<LeaderboardNameAndTTL> leaderboardNamesAndTTL {
			get; set;
		}

		/// <summary>
		/// Return a human-readable string of the response
		/// </summary>
		public override string ToString()
        {
			string leaderboardNamesAndTTLStr = string.Empty;
			if (leaderboardNamesAndTTL != null)
			{
				foreach (LeaderboardNameAndTTL leaderboardNameAndTTL in leaderboardNamesAndTTL)
				{
					leaderboardNamesAndTTLStr += (leaderboardNameAndTTL + "\n");
				}
			}
			string debugStr = "GetLeaderboardsTTLResponse: " + "\n  leaderboardNamesAndTTL: " + "\n" + leaderboardNamesAndTTLStr + "  " + StatusToString();
			return debugStr;
		}
	}
}
