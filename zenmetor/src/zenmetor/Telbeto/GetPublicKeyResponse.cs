/*
 * Response with a single string property p; ToString prints it beside a parenthesized label, then
 * the base status text.
 */
using System;

namespace zenmetor.Telbeto
{
    public class GetPublicKeyResponse : AbstractTelbetoResponseMessage
    {
        public GetPublicKeyResponse()
        {
        }

        public String p { get; set; }

        public override String ToString()
        {
            String returnString = "GetPublicKeyResponse: \n  p (publicKey): " + p + "\n  " + StatusToString();
            return returnString;
        }
    }
}
