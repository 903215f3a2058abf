/*
 * Result of registering an email player: zenmetorId, session, player info, loginId and expireTime,
 * printed together with the inherited status.
 */
using UnityEngine;
using System;

namespace zenmetor.Telbeto
{
	public class RegisterEmailPlayerResponse : AbstractTelbetoResponseMessage
	{
        public RegisterEmailPlayerResponse() 
		{
		}
	
		public string zenmetorId { get; set; }
		public string session { get; set; }
		public PlayerInfo playerInfo { get; set; }
		public string loginId { get; set; }
		/// <summary>
		/// DateTime is a value type, so an unset expireTime prints as DateTime's default value
		/// rather than blank.
		/// </summary>
		public DateTime expireTime { get; set; }

        public override string ToString()
        {
            string result = "RegisterEmailPlayerResponse: \n  zenmetorId: " + this.zenmetorId + 
                            "\n  session: " + this.session +
                            "\n  playerInfo: \n" + this.playerInfo +
                            "\n  loginId: " + this.loginId +
                            "\n  expireTime: " + this.expireTime +
                            "\n  " + this.StatusToString();
            return result;
        }
	}
}
