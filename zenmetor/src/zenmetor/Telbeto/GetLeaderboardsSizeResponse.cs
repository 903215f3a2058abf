using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	/// <summary>
	/// Represents an SDK Telbeto response message for 
	/// GetLeaderboardsSize API call.
	/// </summary>
	public class GetLeaderboardsSizeResponse : AbstractTelbetoResponseMessage
	{
		public GetLeaderboardsSizeResponse()
		{
		}

		/// <summary>
		/// The requested leaderboard names with the matching entries size.
		/// </summary>
		/// <returns>
		/// List of leaderboard names and sizes
		/// </returns>
		public List<LeaderboardNameAndSize> leaderboardNamesAndSize {
			get; set;
		}

		/// <summary>
		/// Return a human-readable string of the response
		/// </summary>
		public override string ToString()
        {
			string leaderboardNamesAndSizeStr = string.Empty;
			if (leaderboardNamesAndSize != null)
			{
				foreach (LeaderboardNameAndSize leaderboardNameAndSize in leaderboardNamesAndSize)
				{
					leaderboardNamesAndSizeStr += (leaderboardNameAndSize + "\n");
				}
			}
			string debugStr = "GetLeaderboardsSizeResponse: " + "\n  leaderboardNamesAndSize: " + "\n" + leaderboardNamesAndSizeStr + "  " + StatusToString();
			return debugStr;
		}
	}
}
