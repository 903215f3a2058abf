using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	/// <summary>
	/// Represents an SDK Telbeto request message for 
	/// GetLeaderboardsTTL API call.
	/// </summary>
	public class GetLeaderboardsTTLRequest : AbstractTelbetoMessage
	{
		public GetLeaderboardsTTLRequest(List<string> leaderboardNames)
        {
			this.leaderboardNames = leaderboardNames;
			this.passthrough = null;
		}

		public GetLeaderboardsTTLRequest()
        {
        }
		
		/// <summary>
		/// Get the names of the leaderboards to check their remaining TTL.
		/// </summary>
		/// <returns>
		/// List of leaderboard names
		/// </returns>
		public List<string> leaderboardNames {
			get; set;
		}

		/// <summary>
		/// Return a human-readable string of the request
		/// </summary>
		public override string ToString()
        {
			string userIdStr = string.Empty;
			if (leaderboardNames != null)
			{
				foreach (string leaderboardName in leaderboardNames)
				{
					userIdStr += (leaderboardName + "  ");
				}
			}
			string debugStr = "GetLeaderboardsTTLRequest: " + "\n  leaderboardNames: " + userIdStr + "\n  passthrough: " + passthrough;
			return debugStr;
		}
	}
}
