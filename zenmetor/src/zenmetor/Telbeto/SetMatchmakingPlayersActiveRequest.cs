/*
 * Names matchmaking IDs and player IDs to mark active, with an optional list of PlayerAndTTL
 * entries and the inherited passthrough. Four constructors cover every mix of TTL list and
 * passthrough, and any argument not given is set to null. ToString shows all three lists, each in
 * its own separator style.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	[System.Serializable]
    public class SetMatchmakingPlayersActiveRequest : AbstractTelbetoMessage
	{
        /// <summary>
        /// Passing a literal null as the third argument fails to compile, because both this
        /// overload's string and the next overload's List&lt;PlayerAndTTL&gt; accept it. A cast
        /// such as (string)null picks one.
        /// </summary>
        public SetMatchmakingPlayersActiveRequest(List<string> listMatchmakingIds, List<string> playerIds, string passthrough)
		{
			this.listMatchmakingIds = listMatchmakingIds;
			this.playerIds = playerIds;
			this.passthrough = passthrough;
			this.listPlayersAndTTLs = null;
		}

		/// <summary>
		/// Passthrough comes last here, after the TTL list.
		/// </summary>
		public SetMatchmakingPlayersActiveRequest(List<string> listMatchmakingIds, List<string> playerIds, List<PlayerAndTTL> listPlayerAndTTLs, string passthrough)
		{
			this.listMatchmakingIds = listMatchmakingIds;
			this.playerIds = playerIds;
			this.passthrough = passthrough;
			this.listPlayersAndTTLs = listPlayerAndTTLs;
		}
		
		public SetMatchmakingPlayersActiveRequest(List<string> listMatchmakingIds, List<string> playerIds)
		{
			this.listMatchmakingIds = listMatchmakingIds;
			this.playerIds = playerIds;
			this.passthrough = null;
			this.listPlayersAndTTLs = null;
		}

		public SetMatchmakingPlayersActiveRequest(List<string> listMatchmakingIds, List<string> playerIds, List<PlayerAndTTL> listPlayerAndTTLs)
		{
			this.listMatchmakingIds = listMatchmakingIds;
			this.playerIds = playerIds;
			this.passthrough = null;
			this.listPlayersAndTTLs = listPlayerAndTTLs;
		}
		
		public List<string> listMatchmakingIds
		{ 
			get; 
			set; 
		}
		
		public List<string> playerIds
		{ 
			get; 
			set; 
		}
		
		/// <summary>
		/// Null unless a constructor taking a TTL list was used or the property is set.
		/// </summary>
		public List<PlayerAndTTL> listPlayersAndTTLs
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string playerIdsString = string.Empty;
			string listMatchmakingIdsString = string.Empty;
			string listPlayersAndTTLsString = string.Empty;
			if(this.listMatchmakingIds != null)
			{
				foreach(string s in this.listMatchmakingIds)
				{
					// Matchmaking IDs are newline-separated under their label, while player IDs
					// below are space-joined.
					listMatchmakingIdsString = listMatchmakingIdsString + s + "\n";
				}
			}
			if(this.playerIds != null)
			{
				foreach(string s in this.playerIds)
				{
					playerIdsString = playerIdsString + s + " ";
				}
			}
			if(this.listPlayersAndTTLs != null)
			{
				foreach(PlayerAndTTL s in this.listPlayersAndTTLs)
				{
					// PlayerAndTTL text ends in a newline, so the added space starts the next
					// entry. For example, two entries give "    playerId: a\n
					// timeToLiveInSeconds: 5\n     playerId: b...".
					listPlayersAndTTLsString = listPlayersAndTTLsString + s + " ";
				}
			}
			string ret = "SetMatchmakingPlayerActiveRequest: " + "\n" +
			"  listMatchmakingIds: " + "\n" + listMatchmakingIdsString+ 
			"  playerIds: " + playerIdsString + "\n" +
			"  listPlayersAndTTLs: " + listPlayersAndTTLsString + "\n" +
			"  passthrough: " + passthrough

			;
			return ret;
		}
	}
}
