/*
 * Header with a signature string, an int message type and two flags for encryption and
 * compression; it is built empty or all at once, and ToString prints each value on a labeled line.
 */
using System;

namespace zenmetor.Telbeto
{
    public class TelbetoHeader
    {
        public TelbetoHeader()
        {
        }
        
        public TelbetoHeader( String signature, int messageType, bool encrypted, bool compressed )
        {
            this.signature = signature;
            this.messageType = messageType;
            this.encrypted = encrypted;
            this.compressed = compressed;
        }

        public String signature { get; set; }

        /// <summary>
        /// An int code here, unlike the string messageType in MessageHeader.
        /// </summary>
        public int messageType { get; set; }

        public bool encrypted { get; set; }

        public bool compressed { get; set; }

        public override String ToString()
        {
            String returnString = "TelbetoHeader: \n  signature: " + signature + "\n  messageType: " + messageType + "\n  encrypted: " + encrypted + "\n  compressed: " + compressed;
            return returnString;
        }
    }
}
