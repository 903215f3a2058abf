/*
 * Response carrying a DateTime; ToString formats it with the current culture's default DateTime
 * format before the status text.
 */
using System;

namespace zenmetor.Telbeto
{
    public class GetCurrentUTCTimeResponse : AbstractTelbetoResponseMessage
    {
        public GetCurrentUTCTimeResponse( )
        {
        }

        public DateTime time{ get; set; }

        public override String ToString()
        {
            String returnString = "GetCurrentUTCTimeResponse: \n  time: " + time + "\n  " + StatusToString();
            return returnString;
        }
    }
}
