/*
 * Reply to linking Game Center to an additional player. It returns the Game Center id, platform
 * and store alongside login ids, session, player info and expiry.
 */
using System;

namespace zenmetor.Telbeto
{
	public class AssociateGameCenterToAdditionalPlayerResponse : AbstractTelbetoResponseMessage
	{
		public AssociateGameCenterToAdditionalPlayerResponse()
		{
		}
		
		public string zenmetorId {
			  get;
			  set;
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
		
		public string gameCenterId {
			  get;
			  set;
		}
		
		/// <summary>
		/// Non-nullable here, unlike the request, so an unset value prints the enum's default
		/// (zero) value rather than nothing.
		/// </summary>
		public PlatformType platform {
			  get;
			  set;
		}
		
		public string store {
			  get;
			  set;
		}
		
		public DateTime expireTime {
			  get;
			  set;
		}
		
		public override string ToString() {

			// Field lines use a one-space indent while the status line keeps two. playerInfo
			// follows its label on the same line.
			string s = 	"AssociateGameCenterToAdditionalPlayerResponse: \n" +
			       		" zenmetorId: " + zenmetorId + "\n" +
			       		" loginId: " + loginId + "\n" +
			       		" playerInfo: " + playerInfo + "\n" +
			       		" session: " + session + "\n" +
			       		" gameCenterId: " + gameCenterId + "\n" +
			       		" platform: " + platform + "\n" +
			       		" store: " + store + "\n" +
			       		" expireTime: " + expireTime + "\n" +
			       		"  " + StatusToString();
			return s;
			
		}
		
	}
}
