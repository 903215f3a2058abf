/*
 * Request to register a Game Center player, carrying player, login, Game Center and game
 * identifiers plus the platform and store. Both constructors fix protocolVersion to 1 and
 * clientSdkVersion to "2.54". The inherited passthrough is cleared by the first constructor and
 * taken from the caller by the second. ToString prints every field on its own line for logging.
 */
namespace zenmetor.Telbeto
{
	public class RegisterGameCenterPlayerRequest : AbstractTelbetoMessage
	{
		public RegisterGameCenterPlayerRequest (string playerId,
                                                string loginId,
                                                string gameCenterId,
                                                string gameId,
                                                PlatformType platform,
                                                string store)
		{
			this.playerId = playerId;
			this.loginId = loginId;
			this.gameCenterId = gameCenterId;
			this.gameId = gameId;
			this.platform = platform;
			this.store = store;
            // Both constructors set these two values the same way, so a change to either must be
            // made in both.
            this.protocolVersion = 1;
            this.clientSdkVersion = "2.54";
            this.passthrough = null;
		}

		/// <summary>
		/// Platform comes before gameId here but after it in the first constructor; the differing
		/// types make the compiler reject a call that mixes up the two orders.
		/// </summary>
		public RegisterGameCenterPlayerRequest (string playerId,
                                                string loginId,
                                                string gameCenterId,
                                                PlatformType platform,
                                                string gameId,
                                                string store,
                                                string passthrough)
        {
            this.playerId = playerId;
            this.loginId = loginId;
            this.gameCenterId = gameCenterId;
            this.gameId = gameId;
            this.platform = platform;
            this.store = store;
            this.protocolVersion = 1;
            this.clientSdkVersion = "2.54";
            this.passthrough = passthrough;
        }
		
		public string playerId { get; set; }
		public string loginId { get; set; }
		public string gameCenterId { get; set; }
		public string gameId { get; set; }
		/// <summary>
		/// Declared nullable although both constructors assign a PlatformType; if it is set to
		/// null, ToString prints an empty value for it.
		/// </summary>
		public PlatformType? platform { get; set; }
		public string store { get; set; }
		public int protocolVersion { get; set; }
		public string clientSdkVersion { get; set; }

        public override string ToString()
        {
            string result = "RegisterGameCenterPlayerRequest: \n  playerId: " + this.playerId + 
                            "\n  loginId: " + this.loginId +
                            "\n  gameCenterId: " + this.gameCenterId +
                            "\n  gameId: " + this.gameId +
                            "\n  platform: " + this.platform +
                            "\n  store: " + this.store +
                            "\n  protocolVersion: " + this.protocolVersion +
                            "\n  clientSdkVersion: " + this.clientSdkVersion +
							"\n  passthrough: " + this.passthrough;
            return result;
        }
	}
}
