using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	/// <summary>
	/// Represents an SDK Telbeto response message for 
	/// SetLeaderboardEntries API call.
	/// </summary>
	public class SetLeaderboardEntriesResponse : AbstractTelbetoResponseMessage
	{
		public SetLeaderboardEntriesResponse()
		{
		}

		/// <summary>
		/// The storage keys of the updated leaderboard entry.
		/// </summary>
		public List<string> leaderboardNames {
			get; set;
		}

		/// <summary>
		/// Return a human-readable string of the response
		/// </summary>
		public override string ToString()
        {
			string valueStr = string.Empty;
			if (leaderboardNames != null)
			{
				foreach (var s in leaderboardNames)
				{
					valueStr += (s + "\n");
				}
			}

			string debugStr = "SetLeaderboardEntriesResponse: " + "\n  leaderboardNames: \n" + valueStr + "  " + StatusToString();
			return debugStr;
		}
	}
}
