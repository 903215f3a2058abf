using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	/// <summary>
	/// Represents an SDK Telbeto request message for 
	/// SetLeaderboardEntry API call.
	/// </summary>
	public class SetLeaderboardEntryAsAccumulationRequest : AbstractTelbetoMessage
	{
		public SetLeaderboardEntryAsAccumulationRequest(string sourceLeaderboardName, List<string> sourceOwnerIds, string targetLeaderboardName, string targetOwnerId)
		{
			this.sourceLeaderboardName = sourceLeaderboardName;
			this.sourceOwnerIds = sourceOwnerIds;
			this.targetLeaderboardName = targetLeaderboardName;
			this.targetOwnerId = targetOwnerId;
			this.passthrough = null;
		}

		public SetLeaderboardEntryAsAccumulationRequest(string sourceLeaderboardName, List<string> sourceOwnerIds, string targetLeaderboardName, string targetOwnerId, long expireTargetLeaderboardAt)
		{
			this.sourceLeaderboardName = sourceLeaderboardName;
			this.sourceOwnerIds = sourceOwnerIds;
			this.targetLeaderboardName = targetLeaderboardName;
			this.targetOwnerId = targetOwnerId;
			this.expireTargetLeaderboardAt = expireTargetLeaderboardAt;
			this.passthrough = null;
		}

		/// <summary>
		/// The name of the leaderboard that have all source owner id entries.
		/// </summary>
		public string sourceLeaderboardName { get; set; }

		/// <summary>
		/// List of owner ids whose entries will be added to the target leaderboard.
		/// </summary>
		public List<string> sourceOwnerIds { get; set; }

		/// <summary>
		/// The target leaderboard to add entries to.
		/// </summary>
		public string targetLeaderboardName { get; set; }

		/// <summary>
		/// The owner id of the target leaderboard.
		/// </summary>
		public string targetOwnerId { get; set; }

		/// <summary>
		/// Get the timestamp in epoch in millisecond of when the leaderboards should expire.
		/// </summary>
		public long expireTargetLeaderboardAt { get; set; }
		
		/// <summary>
		/// Return a human-readable string of the request
		/// </summary>
		public override string ToString()
		{
			string valueStr = string.Empty;
			if (sourceOwnerIds != null)
			{
				foreach (string id in sourceOwnerIds)
				{
					valueStr += (id + "  ");
				}
			}

			string debugStr = "SetLeaderboardEntryAsAccumulationRequest: " 
			                  + "\n  sourceLeaderboardName: " + sourceLeaderboardName 
			                  + "\n  sourceOwnerIds: " + valueStr 
			                  + "\n  targetLeaderboardName: " + targetLeaderboardName 
			                  + "\n  targetOwnerId: " + targetOwnerId 
			                  + "\n  expireTargetLeaderboardAt: " + expireTargetLeaderboardAt 
			                  + "\n  passthrough: " + passthrough;
			return debugStr;
		}
	}
}
