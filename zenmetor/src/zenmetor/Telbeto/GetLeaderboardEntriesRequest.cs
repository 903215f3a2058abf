using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	/// <summary>
	/// Represents an SDK Telbeto request message for 
	/// GetLeaderboardEntries API call.
	/// </summary>
	public class GetLeaderboardEntriesRequest : AbstractTelbetoMessage
	{
		public GetLeaderboardEntriesRequest(string leaderboardName, List<string> ownerIds, EntityType type)
        {
			this.leaderboardName = leaderboardName;
			this.ownerIds = ownerIds;
			this.type = type;
			this.passthrough = null;
		}

		public GetLeaderboardEntriesRequest(string leaderboardName, List<string> ownerIds, string passthrough, EntityType type)
        {
			this.leaderboardName = leaderboardName;
			this.ownerIds = ownerIds;
			this.type = type;
			this.passthrough = passthrough;
		}
		
		/// <summary>
		/// Get the name of the leaderboard to get the entries from
		/// </summary>
		/// <returns>
		/// Leaderboard name
		/// </returns>
		public string leaderboardName	{
			get; set;
		}
		
		/// <summary>
		/// Get the ids of the entities to get the leaderboard entry from.
		/// </summary>
		/// <returns>
		/// List of ids
		/// </returns>
		public List<string> ownerIds {
			get; set;
		}
		
		public EntityType type {get; set;}

		/// <summary>
		/// Return a human-readable string of the request
		/// </summary>
		public override string ToString()
		{
			string ownerIdsStr = string.Empty;
			if (ownerIds != null)
			{
				foreach (string ownerId in ownerIds)
				{
					ownerIdsStr += (ownerId + "  ");
				}
			}
			string debugStr = "GetLeaderboardEntriesRequest: " + "\n  leaderboardName: " + leaderboardName + "\n  ownerIds: " + ownerIdsStr + "\n  type: " + type + "\n  passthrough: " + passthrough;
			return debugStr;
		}
	}
}
