/*
 * Holds the fields of a request that links an email and password to the player named by loginId,
 * for one game, platform and store. Both constructors fill every property and differ only in
 * whether passthrough comes from the caller or is left null. The password property receives the
 * result of Common.EncodeMD5, not the text the caller passed. ToString renders the request as
 * labelled lines for logging.
 */
namespace zenmetor.Telbeto
{
   public class AssociateEmailToAdditionalPlayerRequest : AbstractTelbetoMessage
   {
      public AssociateEmailToAdditionalPlayerRequest(string loginId, string email, 
                                                     string password, string gameId, 
                                                     PlatformType platform, string store)
      {
         this.loginId = loginId;
         this.email = email;
         // Encoding happens only here; a value assigned later through the password setter is kept
         // exactly as given.
         this.password = Common.EncodeMD5(password);
         this.gameId = gameId;
         this.platform = platform;
         this.store = store;
         // protocolVersion and clientSdkVersion are fixed by both overloads rather than passed in,
         // so a change must be made in both.
         this.protocolVersion = 1;
         this.clientSdkVersion = "2.54";
         this.passthrough = null;
      }

      public AssociateEmailToAdditionalPlayerRequest(string loginId, string email, 
                                                     string password, string gameId, 
                                                     PlatformType platform, string store, 
                                                     string passthrough)
      {
         this.loginId = loginId;
         this.email = email;
         this.password = Common.EncodeMD5(password);
         this.gameId = gameId;
         this.platform = platform;
         this.store = store;
         this.protocolVersion = 1;
         this.clientSdkVersion = "2.54";
         this.passthrough = passthrough;
      }

      public string loginId { get; set; }

      public string email { get; set; }

      public string password { get; set; }

      public PlatformType platform { get; set; }

      public string store { get; set; }

      public string gameId { get; set; }

      public int protocolVersion { get; set; }

      public string clientSdkVersion { get; set; }

      public override string ToString()
      {
         // A null field contributes nothing after its label; the password appears as eight
         // asterisks whenever it is non-null, whatever its length, and as nothing when null.
         return "AssociateEmailToAdditionalPlayerRequest: " +
            "\n  loginId: "           + this.loginId           +
            "\n  email: "             + this.email             +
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
