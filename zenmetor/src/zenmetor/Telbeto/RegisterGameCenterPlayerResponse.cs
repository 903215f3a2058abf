/*
 * Result of registering a Game Center player, returning the Game Center id, platform and store
 * along with zenmetorId, loginId, session and expireTime, printed with the inherited status.
 */
using System;

namespace zenmetor.Telbeto
{
	public class RegisterGameCenterPlayerResponse : AbstractTelbetoResponseMessage
	{
        public RegisterGameCenterPlayerResponse() 
		{
		}
	 
		public string zenmetorId { get; set; }
		public string loginId { get; set; }
		public PlayerInfo playerInfo { get; set; }
		public string session { get; set; }
		public string gameCenterId { get; set; }
		/// <summary>
		/// Unlike the request's platform this is not nullable, so an unset value prints the enum's
		/// zero value.
		/// </summary>
		public PlatformType platform { get; set; }
		public string store { get; set; }
		public DateTime expireTime { get; set; }
        
        public override string ToString()
        {
            // Fields here use a one-space indent, unlike the two-space indent of the other
            // registration responses.
            string result = "RegisterGameCenterPlayerResponse: \n zenmetorId: " + this.zenmetorId + 
                            "\n loginId: " + this.loginId +
                            "\n playerInfo: " + this.playerInfo +
                            "\n session: " + this.session +
                            "\n gameCenterId: " + this.gameCenterId +
                            "\n platform: " + this.platform + 
                            "\n store: " + this.store +
                            "\n expireTime: " + this.expireTime +
                            "\n  " + this.StatusToString();
            return result;
        }
	}
}
