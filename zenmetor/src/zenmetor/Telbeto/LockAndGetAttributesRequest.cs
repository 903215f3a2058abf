/*
 * Combines the attribute names to read, a lock duration in seconds, an optimistic-locking flag and
 * the player IDs to act on, with the inherited passthrough. The two constructors differ only in
 * passthrough, and ToString prints both lists space-joined on their own lines.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	[System.Serializable]
    public class LockAndGetAttributesRequest : AbstractTelbetoMessage
	{
        /// <summary>
        /// Both List&lt;string&gt; parameters have the same type, so swapping attributeNames and
        /// playerIds still compiles. Callers must keep attribute names first and player IDs last.
        /// </summary>
        public LockAndGetAttributesRequest(List<string> attributeNames, Int32 lockDurationSeconds, bool optimisticLocking, List<string> playerIds)
		{
			this.attributeNames = attributeNames;
			this.lockDurationSeconds = lockDurationSeconds;
			this.optimisticLocking = optimisticLocking;
			this.playerIds = playerIds;
			this.passthrough = null;
		}
		
		public LockAndGetAttributesRequest(List<string> attributeNames, Int32 lockDurationSeconds, bool optimisticLocking, List<string> playerIds, string passthrough)
		{
			this.attributeNames = attributeNames;
			this.lockDurationSeconds = lockDurationSeconds;
			this.optimisticLocking = optimisticLocking;
			this.playerIds = playerIds;
			this.passthrough = passthrough;
		}
		
		public List<string> attributeNames
		{ 
			get; 
			set; 
		}
		
		/// <summary>
		/// A 32-bit count of seconds, stored without checks. For example, 300 stands for five
		/// minutes.
		/// </summary>
		public Int32 lockDurationSeconds
		{ 
			get; 
			set; 
		}
		
		public bool optimisticLocking
		{ 
			get; 
			set; 
		}
		
		public List<string> playerIds
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string attributeNamesString = string.Empty;
			string playerIdsString = string.Empty;
			// Each null list is skipped on its own, so either list can be absent without affecting
			// the other.
			if(this.attributeNames != null)
			{
				foreach(string s in this.attributeNames)
				{
					attributeNamesString = attributeNamesString + s + " ";
				}
			}
			if(this.playerIds != null)
			{
				foreach(string s in this.playerIds)
				{
					// IDs are space-joined, so ["a","b"] renders as "a b ".
					playerIdsString = playerIdsString + s + " ";
				}
			}
			string ret = "LockAndGetAttributesRequest: " + "\n" +
			"  attributeNames: " + attributeNamesString + "\n" +
			"  lockDurationSeconds: " + lockDurationSeconds + "\n" +
			"  optimisticLocking: " + optimisticLocking + "\n" +
			"  playerIds: " + playerIdsString + "\n" +
			"  passthrough: " + passthrough

			;
			return ret;
		}
	}
}
