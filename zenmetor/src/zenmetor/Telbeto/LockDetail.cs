/*
 * Describes one lock record: a PlayerInfo, when the lock was taken, the attributes modified at
 * that time, the locker's attributes and a reverse lock time. A full constructor and an empty one
 * exist. ToString uses four-space indentation so the record nests under the two-space labels of
 * GetPlayersWhoLockedMeResponse.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	[System.Serializable]
        public class LockDetail
	{
        
		/// <summary>
		/// The parameters list lockerAttributes before reverseLockTime, while the assignments run
		/// in a different order; all five properties are set either way.
		/// </summary>
		public LockDetail(PlayerInfo playerInfo, DateTime whenLocked, List<PlayerAttribute> attributesModifiedWhenLocked, List<PlayerAttribute> lockerAttributes, DateTime reverseLockTime)
        	{
            		this.playerInfo = playerInfo;
            		this.whenLocked = whenLocked;
            		this.attributesModifiedWhenLocked = attributesModifiedWhenLocked;
			this.reverseLockTime = reverseLockTime;
			this.lockerAttributes = lockerAttributes;
        	}


		/// <summary>
		/// Leaves playerInfo and both lists null and both DateTime values at DateTime.MinValue
		/// until set through the properties.
		/// </summary>
		public LockDetail ()
		{
		}

		
		public PlayerInfo playerInfo
		{ 
			get; 
			set; 
		}
		
		public DateTime whenLocked
		{ 
			get; 
			set; 
		}
		
		public List<PlayerAttribute> attributesModifiedWhenLocked
		{ 
			get; 
			set; 
		}
		
		public List<PlayerAttribute> lockerAttributes
		{ 
			get; 
			set; 
		}
		
		public DateTime reverseLockTime
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string attributesModifiedWhenLockedString = string.Empty;
			string lockerAttributesString = string.Empty;
			if(this.attributesModifiedWhenLocked != null)
			{
				foreach(PlayerAttribute s in this.attributesModifiedWhenLocked)
				{
					attributesModifiedWhenLockedString = attributesModifiedWhenLockedString + s + "\n";
				}
			}
			if(this.lockerAttributes != null)
			{
				foreach(PlayerAttribute s in this.lockerAttributes)
				{
					lockerAttributesString = lockerAttributesString + s + "\n";
				}
			}
			// DateTimes are concatenated through their default ToString, so the text follows the
			// current culture's format. Every line, including the last, ends in a newline.
			string ret = "    playerInfo: " + playerInfo + "\n" +
			"    whenLocked: " + whenLocked + "\n" +
			"    attributesModifiedWhenLocked: " + attributesModifiedWhenLockedString + "\n" +
			"    lockerAttributes: " + lockerAttributesString + "\n" +
			"    reverseLockTime: " + reverseLockTime + "\n"

			;
			return ret;
		}
	}
}
