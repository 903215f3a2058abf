/*
 * Holds the fields of a request that links a Facebook login, given as an access token plus a
 * client id and client secret, to the player named by loginId for one game, platform and store.
 * Both constructors set every property; the seven-argument form leaves passthrough null, while the
 * eight-argument form takes it from the caller. All strings are stored exactly as passed, with no
 * encoding step. ToString produces a labelled, multi-line dump of the request.
 */
namespace zenmetor.Telbeto
{
   public class AssociateFacebookToAdditionalPlayerRequest : AbstractTelbetoMessage
   {
      public AssociateFacebookToAdditionalPlayerRequest(string loginId,     string accessToken,
                                                        string   clientId,  string clientSecret,
                                                        string     gameId,  PlatformType platform,
                                                        string      store)
      {
         this.loginId      = loginId;
         this.accessToken  = accessToken;
         this.clientId     = clientId;
         this.clientSecret = clientSecret;
         this.gameId       = gameId;
         this.platform     = platform;
         this.store        = store;
         // Both overloads hard-code protocol version 1 and SDK version "2.54", so these two lines
         // must be kept identical in both places.
         this.protocolVersion = 1;
         this.clientSdkVersion = "2.54";
         this.passthrough = null;
      }

      public AssociateFacebookToAdditionalPlayerRequest(string loginId,     string accessToken,
                                                        string   clientId,  string clientSecret,
                                                        string     gameId,  PlatformType platform,
                                                        string      store,  string passthrough)
      {
         this.loginId      = loginId;
         this.accessToken  = accessToken;
         this.clientId     = clientId;
         this.clientSecret = clientSecret;
         this.gameId      = gameId;
         this.platform    = platform;
         this.store       = store;
         this.protocolVersion = 1;
         this.clientSdkVersion = "2.54";
         // passthrough is not declared in this class; it is inherited from AbstractTelbetoMessage,
         // and this is the only overload that sets it to a caller value.
         this.passthrough = passthrough;
      }

      public string loginId { get; set; }
      public string accessToken { get; set; }
      public string clientId { get; set; }
      public string clientSecret { get; set; }
      public PlatformType platform { get; set; }
      public string store { get; set; }
      public string gameId { get; set; }
      public int protocolVersion { get; set; }
      public string clientSdkVersion { get; set; }

      public override string ToString()
      {
         // Every field is appended as it is stored, including accessToken and clientSecret, which
         // are not masked; null strings print as an empty value after the label and platform
         // prints through the enum's own ToString.
         return "AssociateFacebookToAdditionalPlayerRequest: " +
                "\n  loginId: " + this.loginId +
                "\n  accessToken: " + this.accessToken +
                "\n  clientId: " + this.clientId +
                "\n  clientSecret: " + this.clientSecret +
                "\n  gameId: " + this.gameId +
                "\n  platform: " + this.platform +
                "\n  store: " + this.store +
                "\n  protocolVersion: " + this.protocolVersion +
                "\n  clientSdkVersion: " + this.clientSdkVersion +
                "\n  passthrough: " + this.passthrough;
      }
   }
}
