/*
 * Message that carries a single reason string, settable through the constructor or the property
 * afterwards.
 */
using System;

namespace zenmetor.Telbeto
{
    public class DisconnectionNotification : AbstractTelbetoMessage
    {
        public DisconnectionNotification( String reason )
        {
            this.reason = reason;
        }

        public DisconnectionNotification()
        {
        }

        public String reason { get; set; }
    }
}
