/*
 * Carries a request that links one player to a list of friend player IDs, with a transaction ID
 * and the optional passthrough string inherited from AbstractTelbetoMessage. The two constructors
 * differ only in whether passthrough is given, and ToString lists every field.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	[System.Serializable]
    public class AddFriendsRequest : AbstractTelbetoMessage
	{
        /// <summary>
        /// Keeps the caller's list reference rather than a copy, so later edits to it show here.
        /// Passthrough is set to null.
        /// </summary>
        public AddFriendsRequest(string playerId, List<string> friendPlayerIds, string transactionId)
		{
			this.playerId = playerId;
			this.friendPlayerIds = friendPlayerIds;
			this.transactionId = transactionId;
			this.passthrough = null;
		}
		
		public AddFriendsRequest(string playerId, List<string> friendPlayerIds, string transactionId, string passthrough)
		{
			
			this.playerId = playerId;
			this.friendPlayerIds = friendPlayerIds;
			this.transactionId = transactionId;
			this.passthrough = passthrough;
			
		}
		
		public string playerId
		{ 
			get; 
			set; 
		}
		
		public List<string> friendPlayerIds
		{ 
			get; 
			set; 
		}
		
		public string transactionId
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string friendPlayerIdsString = string.Empty;
			// A null friend list prints as an empty value rather than failing.
			if(this.friendPlayerIds != null)
			{
				foreach(string s in this.friendPlayerIds)
				{
					// Each ID ends with a newline, so ["p1","p2"] becomes "p1\np2\n" before the
					// label line's own newline.
					friendPlayerIdsString = friendPlayerIdsString + s + "\n";
				}
			}
			string ret = "AddFriendsRequest: " + "\n" +
			"  playerId: " + playerId + "\n" +
			"  friendPlayerIds: " + friendPlayerIdsString + "\n" +
			"  transactionId: " + transactionId + "\n" +
			"  passthrough: " + passthrough

			;
			return ret;
		}
	}
}
