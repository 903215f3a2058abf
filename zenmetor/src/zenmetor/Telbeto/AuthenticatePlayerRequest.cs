/*
 * Holds the fields of a request that signs in a player by loginId and password for one game,
 * platform and store. The password is stored exactly as passed, with no call to Common.EncodeMD5,
 * unlike the email request types. Two constructors set the same properties, and only the second
 * accepts a passthrough value, the first leaving it null. ToString gives a labelled dump with the
 * password hidden.
 */
namespace zenmetor.Telbeto
{
   public class AuthenticatePlayerRequest : AbstractTelbetoMessage
   {
      public AuthenticatePlayerRequest(string loginId, 
                                       string password, 
                                       string gameId, 
                                       PlatformType platform, 
                                       string store)
      {
         this.loginId = loginId;
         // Whatever string the caller supplies, already encoded or not, is the value stored and
         // later sent.
         this.password = password;
         this.gameId = gameId;
         this.platform = platform;
         this.store = store;
         // These version values are fixed in both overloads.
         this.protocolVersion = 1;
         this.clientSdkVersion = "2.54";
         this.passthrough = null;
      }

      public AuthenticatePlayerRequest(string loginId, string password, 
                                       string gameId, PlatformType platform, 
                                       string store, string passthrough)
      {
         this.loginId = loginId;
         this.password = password;
         this.gameId = gameId;
         this.platform = platform;
         this.store = store;
         this.protocolVersion = 1;
         this.clientSdkVersion = "2.54";
         this.passthrough = passthrough;
      }

      public string loginId { get; set; }

      public string password { get; set; }

      public string gameId { get; set; }

      public PlatformType platform { get; set; }

      public string store { get; set; }

      public int protocolVersion { get; set; }

      public string clientSdkVersion { get; set; }

      public override string ToString()
      {
         // A non-null password always prints as eight asterisks and a null one as an empty value.
         return "AuthenticatePlayerRequest: " +
            "\n  loginId: "           + this.loginId           +
            "\n  password: "          + (this.password == null ? "" : "********") +
            "\n  gameId: "            + this.gameId            +
            "\n  platform: "          + this.platform          +
            "\n  store: "             + this.store             +
            "\n  protocolVersion: "   + this.protocolVersion   +
            "\n  clientSdkVersion: "  + this.clientSdkVersion  +
            "\n  passthrough: "       + this.passthrough;
      }
   }
}
