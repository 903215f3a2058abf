/*
 * Holds the fields of a request that authenticates an existing session, identified by loginId,
 * sessionId and gameId, with no platform or store. One constructor leaves passthrough null, and
 * the other sets it from its fourth argument. ToString lists the fields as labelled lines.
 */
namespace zenmetor.Telbeto
{
   public class AuthenticateSessionRequest : AbstractTelbetoMessage
   {
      public AuthenticateSessionRequest(string loginId, string sessionId, string gameId)
      {
         this.loginId = loginId;
         this.sessionId = sessionId;
         this.gameId = gameId;
         // Protocol version 1 and SDK version "2.54" are set here and repeated in the other
         // overload.
         this.protocolVersion = 1;
         this.clientSdkVersion = "2.54";
         this.passthrough = null;
      }

      public AuthenticateSessionRequest(string loginId, string sessionId, 
                                        string gameId, string passthrough)
      {
         this.loginId = loginId;
         this.sessionId = sessionId;
         this.gameId = gameId;
         this.protocolVersion = 1;
         this.clientSdkVersion = "2.54";
         this.passthrough = passthrough;
      }

      public string loginId { get; set; }

      public string sessionId { get; set; }

      public string gameId { get; set; }

      public int protocolVersion { get; set; }

      public string clientSdkVersion { get; set; }

      public override string ToString()
      {
         // Null fields, including a null sessionId, appear as an empty value after their label.
         return "AuthenticateSessionRequest: " +
            "\n  loginId: "           + this.loginId           +
            "\n  sessionId: "         + this.sessionId         +
            "\n  gameId: "            + this.gameId            +
            "\n  protocolVersion: "   + this.protocolVersion   +
            "\n  clientSdkVersion: "  + this.clientSdkVersion  +
            "\n  passthrough: "       + this.passthrough;
      }
   }
}
