/*
 * Request carrying a client SDK version string; only the two-argument constructor assigns
 * passthrough, so with the one-argument form it keeps whatever value the base class gives it.
 */
using System;

namespace zenmetor.Telbeto
{
    public class GetPublicKeyRequest : AbstractTelbetoMessage
    {
        public GetPublicKeyRequest( String clientSdkVersion )
        {
            this.clientSdkVersion = clientSdkVersion;
        }

        public GetPublicKeyRequest( String clientSdkVersion, String passthrough )
        {
            this.clientSdkVersion = clientSdkVersion;
            this.passthrough = passthrough;
        }

        public String clientSdkVersion { get; set; }

        public override String ToString()
        {
            String returnString = "GetPublicKeyRequest: \n  clientSdkVersion: " + clientSdkVersion + "\n  passthrough: " + passthrough;
            return returnString;
        }
    }
}
