/*
 * Pairs a player ID with a 64-bit time-to-live in seconds, with an empty constructor for
 * property-by-property filling. ToString prints two indented lines, each ending in a newline.
 */
using System;

namespace zenmetor.Telbeto
{
	[System.Serializable]
        public class PlayerAndTTL
	{
        
		public PlayerAndTTL(string playerId, Int64 timeToLiveInSeconds)
        	{
            		this.playerId = playerId;
            		this.timeToLiveInSeconds = timeToLiveInSeconds;
		}

		public PlayerAndTTL ()
		{
		}

		
		public string playerId
		{ 
			get; 
			set; 
		}
		
		/// <summary>
		/// Seconds as Int64. For example, 3600 stands for one hour.
		/// </summary>
		public Int64 timeToLiveInSeconds
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string ret = "    playerId: " + playerId + "\n" +
			"    timeToLiveInSeconds: " + timeToLiveInSeconds + "\n"

			;
			return ret;
		}
	}
}
