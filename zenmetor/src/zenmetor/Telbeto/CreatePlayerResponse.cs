/*
 * Reply to player creation carrying a session, player info and expiry time. These are formatted as
 * labelled lines followed by the inherited status.
 */
using System;

namespace zenmetor.Telbeto
{
	public class CreatePlayerResponse : AbstractTelbetoResponseMessage
	{
		public CreatePlayerResponse()
		{
		}
		
		public string session {
			  get;
			  set;
		}
		
		public PlayerInfo playerInfo {
			  get;
			  set;
		}
		
		/// <summary>
		/// Stays DateTime.MinValue unless set.
		/// </summary>
		public DateTime expireTime {
			  get;
			  set;
		}
		
		public override string ToString() {
			string s = "CreatePlayerResponse: \n" +
						"  session: " + session + "\n" +
						"  playerInfo: " + "\n" + playerInfo + "\n" +
						"  expireTime: " + expireTime + "\n" +
						"  " + StatusToString(); 
			return s;
		}
	}
}
