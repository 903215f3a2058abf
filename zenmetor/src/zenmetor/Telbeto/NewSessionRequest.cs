/*
 * Request carrying a client SDK version and a string s; only the three-argument constructor sets
 * passthrough, so the two-argument form keeps whatever value the base class gives it. ToString
 * prints s beside a parenthesized label.
 */
using System;

namespace zenmetor.Telbeto
{
    public class NewSessionRequest : AbstractTelbetoMessage
    {
        public NewSessionRequest( String clientSdkVersion, String s )
        {
            this.clientSdkVersion = clientSdkVersion;
            this.s = s;
        }

        public NewSessionRequest( String clientSdkVersion, String s, String passthrough )
        {
            this.clientSdkVersion = clientSdkVersion;
            this.s = s;
            this.passthrough = passthrough;
        }

        public String clientSdkVersion { get; set; }

        public String s { get; set; }

        public override String ToString()
        {
            String returnString = "NewSessionRequest: \n  clientSdkVersion: " + clientSdkVersion + "\n  s (sessionKey): " + s + "\n  passthrough: " + passthrough;
            return returnString;
        }
    }
}
