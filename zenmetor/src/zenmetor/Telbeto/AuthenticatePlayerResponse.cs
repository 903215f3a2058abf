/*
 * Reply to a plain player login carrying login id, player info, session and expiry. Unlike the
 * email and Facebook variants, it has no zenmetorId field.
 */
using System;

namespace zenmetor.Telbeto
{
	public class AuthenticatePlayerResponse : AbstractTelbetoResponseMessage
	{
		public AuthenticatePlayerResponse()
		{
		}

		public string loginId {
			  get;
			  set;
		}
		
		public PlayerInfo playerInfo {
			  get;
			  set;
		}
		
		public string session {
			  get;
			  set;
		}
		
		/// <summary>
		/// Unset, this remains DateTime.MinValue.
		/// </summary>
		public DateTime expireTime {
			  get;
			  set;
		}
		
		
		public override string ToString() {
			string s = "AuthenticatePlayerResponse: \n" +
						"  loginId: " + loginId + "\n" +
						"  playerInfo: " + "\n" + playerInfo + "\n" +
						"  session: " + session + "\n" +
						"  expireTime: " + expireTime + "\n" +
						"  " + StatusToString(); 
			return s;
		}
	}
}
