/*
 * Reply to a session check holding a zenmetor id, session, player info, login id and expiry. These
 * are printed in that order with the inherited status last.
 */
using System;

namespace zenmetor.Telbeto
{
	public class AuthenticateSessionResponse : AbstractTelbetoResponseMessage
	{
		public AuthenticateSessionResponse()
		{
		}
		
		public string zenmetorId {
			  get;
			  set;
		}
		
		public string session {
			  get;
			  set;
		}
		
		public PlayerInfo playerInfo {
			  get;
			  set;
		}
		
		public string loginId {
			  get;
			  set;
		}
		
		public DateTime expireTime {
			  get;
			  set;
		}
		


		public override string ToString() {
			// Null strings or a null playerInfo become empty text in the concatenation, leaving
			// bare labels.
			string s = "AuthenticateSessionResponse: \n" +
			       		"  zenmetorId: " + zenmetorId + "\n" +
			       		"  session: " + session + "\n" +
			       		"  playerInfo: " + "\n" + playerInfo  + "\n" +
			       		"  loginId: " + loginId + "\n" +
			       		"  expireTime: " + expireTime + "\n" +
			       		"  " + StatusToString();
			return s;
		}
	}
}
