/*
 * Holds a list of LockDetail records beside the base response status. ToString renders each detail
 * under the lockDetails label and then appends StatusToString.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	[System.Serializable]
        public class GetPlayersWhoLockedMeResponse : AbstractTelbetoResponseMessage
	{
        public GetPlayersWhoLockedMeResponse() : base()
		{
		}

		
		public List<LockDetail> lockDetails
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string lockDetailsString = string.Empty;
			if(this.lockDetails != null)
			{
				foreach(LockDetail s in this.lockDetails)
				{
					// A LockDetail string already ends in a newline, so this extra newline leaves
					// a blank line between entries.
					lockDetailsString = lockDetailsString + s + "\n";
				}
			}
			string ret = "GetPlayersWhoLockedMeResponse: " + "\n" +
			"  lockDetails: " + lockDetailsString + "\n" +
			"  " + this.StatusToString()

			;
			return ret;
		}
	}
}
