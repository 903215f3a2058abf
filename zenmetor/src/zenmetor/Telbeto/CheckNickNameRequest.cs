/*
 * Holds the fields of a request that checks a nickname for one game. The two constructors differ
 * only in passthrough, which is null unless the caller supplies it; ToString renders the fields as
 * labelled lines.
 */
namespace zenmetor.Telbeto
{
   public class CheckNickNameRequest : AbstractTelbetoMessage
   {
      public CheckNickNameRequest(string nickName, string gameId)
      {
         this.nickName = nickName;
         this.gameId = gameId;
         // The version fields are constants set by both constructors, not caller input.
         this.protocolVersion = 1;
         this.clientSdkVersion = "2.54";
         this.passthrough = null;
      }

      public CheckNickNameRequest(string nickName, string gameId, string passthrough)
      {
         this.nickName = nickName;
         this.gameId = gameId;
         this.protocolVersion = 1;
         this.clientSdkVersion = "2.54";
         this.passthrough = passthrough;
      }

      public string nickName { get; set; }

      public string gameId { get; set; }

      public int protocolVersion { get; set; }

      public string clientSdkVersion { get; set; }

      public override string ToString()
      {
         // A null nickName or gameId prints as an empty value.
         return "CheckNickNameRequest: " +
            "\n  nickName: "          + this.nickName          +
            "\n  gameId: "            + this.gameId            +
            "\n  protocolVersion: "   + this.protocolVersion   +
            "\n  clientSdkVersion: "  + this.clientSdkVersion  +
            "\n  passthrough: "       + this.passthrough;
      }
   }
}
