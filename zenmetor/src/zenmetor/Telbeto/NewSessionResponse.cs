/*
 * Response with a DateTime t and two bools e and c, each printed by ToString beside a
 * parenthesized label and followed by the status text.
 */
using System;

namespace zenmetor.Telbeto
{
    public class NewSessionResponse : AbstractTelbetoResponseMessage
    {
        public NewSessionResponse()
        {
        }

        public DateTime t { get; set; }

        public bool e { get; set; }

        public bool c { get; set; }

        public override String ToString()
        {
            String returnString = "NewSessionResponse: \n  t (serverTime): " + t + "\n  e (allowEncryption): " + e + "\n  c (allowCompression): " + c + "\n  " + StatusToString();
            return returnString;
        }
    }
}
