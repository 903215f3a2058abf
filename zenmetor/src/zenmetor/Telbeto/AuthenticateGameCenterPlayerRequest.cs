/*
 * Request to log in with a Game Center identity, mirroring the associate request's fields. Each
 * constructor fills the protocol and client SDK versions itself and leaves passthrough null unless
 * the longer overload supplies one.
 */
namespace zenmetor.Telbeto
{
	public class AuthenticateGameCenterPlayerRequest : AbstractTelbetoMessage
	{
		public AuthenticateGameCenterPlayerRequest(string playerId, string loginId, string gameCenterId, string gameId, PlatformType platform, string store)
		{
			this.playerId		= playerId;
			this.loginId		= loginId;
			this.gameCenterId	= gameCenterId;
			this.gameId			= gameId;
			this.platform		= platform;
			this.store			= store;
			// These are fixed values rather than parameters. Every instance starts with protocol
			// version 1 and the same SDK string, which callers may still overwrite through the
			// public setters.
			this.protocolVersion	= 1;
			this.clientSdkVersion	= "2.54";
			this.passthrough		= null;
		}

		public AuthenticateGameCenterPlayerRequest(string playerId, string loginId, string gameCenterId, string gameId, PlatformType platform, string store, string passthrough)
		{
			this.playerId		= playerId;
			this.loginId		= loginId;
			this.gameCenterId	= gameCenterId;
			this.gameId			= gameId;
			this.platform		= platform;
			this.store			= store;
			this.protocolVersion	= 1;
			this.clientSdkVersion	= "2.54";
			this.passthrough		= passthrough;
		}

		public string playerId {
			  get;
			  set;
		}

		public string loginId {
			  get;
			  set;
		}

		public string gameCenterId {
			  get;
			  set;
		}

		public string gameId {
			  get;
			  set;
		}

		/// <summary>
		/// Declared nullable, yet both constructors assign a concrete PlatformType, so null here
		/// means a caller cleared it after construction. It then prints as empty.
		/// </summary>
		public PlatformType? platform {
			  get;
			  set;
		}

		public string store {
			  get;
			  set;
		}

		public int protocolVersion {
			  get;
			  set;
		}

		public string clientSdkVersion {
			  get;
			  set;
		}

		public override string ToString() {
			string s = 	"AuthenticateGameCenterPlayerRequest: \n" +
						"  playerId: " + playerId + "\n" +
						"  loginId: " + loginId + "\n" +
						"  gameCenterId: " + gameCenterId + "\n" +
						"  gameId: " + gameId + "\n" +
						"  platform: " + platform + "\n" +
						"  store: " + store + "\n" +
						"  protocolVersion: " + protocolVersion + "\n" +
						"  clientSdkVersion: " + clientSdkVersion + "\n" +
						"  passthrough: " + passthrough;
			return s;
		}
	}
}
