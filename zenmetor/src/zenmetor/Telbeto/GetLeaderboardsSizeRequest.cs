using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	/// <summary>
	/// Represents an SDK Telbeto request message for 
	/// GetLeaderboardsSize API call.
	/// </summary>
	public class GetLeaderboardsSizeRequest : AbstractTelbetoMessage
	{
		public GetLeaderboardsSizeRequest(List<string> leaderboardNames)
        {
			this.leaderboardNames = leaderboardNames;
			this.passthrough = null;
		}

		public GetLeaderboardsSizeRequest(List<string> leaderboardNames, string passthrough)
        {
			this.leaderboardNames = leaderboardNames;
			this.passthrough = passthrough;
		}
		
		/// <summary>
		/// Get the names of the leaderboards to get the size of.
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
			string leaderboardNamesStr = string.Empty;
			if (leaderboardNames != null)
			{
				foreach (string leaderboardName in leaderboardNames)
				{
					leaderboardNamesStr += (leaderboardName + "  ");
				}
			}
			string debugStr = "GetLeaderboardsSizeRequest: " + "\n  leaderboardNames: " + leaderboardNamesStr + "\n  passthrough: " + passthrough;
			return debugStr;
		}
	}
}
