/*
 * Envelope holding an int protocol version, a MessageHeader and an untyped body; ToString shows
 * the header through its own ToString and the body through whatever ToString its runtime type
 * provides.
 */
using System;

namespace zenmetor.Telbeto
{
    public class Message
    {
        public Message( int protocolVersion, MessageHeader header, System.Object body )
        {
            this.protocolVersion = protocolVersion;
            this.header = header;
            this.body = body;
        }

        public Message()
        {
        }

        public int protocolVersion { get; set; }

        public MessageHeader header { get; set; }

        public System.Object body { get; set; }


        public override String ToString()
        {
            String returnString = "    protocolVersion: " + protocolVersion + "\n    header: " + header + "\n    body: " + body;
            return returnString;
        }
    }
}
