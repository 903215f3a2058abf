/*
 * Builds a password-change request that holds an email, a game id, a fixed protocol version of 1
 * and an SDK version string, with both passwords stored only as the output of Common.EncodeMD5;
 * ToString prints the fields but masks the passwords.
 */
namespace zenmetor.Telbeto
{
    public class UpdateEmailPasswordRequest : AbstractTelbetoMessage
    {
        public UpdateEmailPasswordRequest(string email, string oldPassword, string newPassword, string gameId)
        {
            this.email = email;
            this.oldPassword = Common.EncodeMD5(oldPassword);
            this.newPassword = Common.EncodeMD5(newPassword);
            this.gameId = gameId;
            this.protocolVersion = 1;
            this.clientSdkVersion = "2.54";
            this.passthrough = null;
        }
        /// <summary>
        /// Same as the first constructor, except that passthrough comes from the argument instead
        /// of being null.
        /// </summary>
        public UpdateEmailPasswordRequest(string email, string oldPassword, string newPassword, string gameId, string passthrough)
        {
            this.email = email;
            this.oldPassword = Common.EncodeMD5(oldPassword);
            this.newPassword = Common.EncodeMD5(newPassword);
            this.gameId = gameId;
            this.protocolVersion = 1;
            this.clientSdkVersion = "2.54";
            this.passthrough = passthrough;
        }

        public string email { get; set; }
        public string oldPassword { get; set; }
        public string newPassword { get; set; }
        public string gameId { get; set; }
        public int protocolVersion { get; set; }
        public string clientSdkVersion { get; set; }

        public override string ToString()
        {
            // Each password shows as asterisks when set and as empty when null, so the encoded
            // values never appear in this text; email and passthrough print as they are.
            string result = "UpdateEmailPasswordRequest: \n  email: " + email + "\n  oldPassword: " + (oldPassword == null ? "" : "********") + "\n  newPassword: " + (newPassword == null ? "" : "********") + "\n  gameId: " + gameId + "\n  protocolVersion: " + protocolVersion + "\n  clientSdkVersion: " + clientSdkVersion + "\n  passthrough: " + passthrough;
            return result;
        }
    }
}
