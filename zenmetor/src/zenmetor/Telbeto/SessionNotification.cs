/*
 * Message carrying one session string, set through the constructor or the property.
 */
using System;

namespace zenmetor.Telbeto
{
    public class SessionNotification : AbstractTelbetoMessage
    {
        public SessionNotification( String session )
        {
            this.session = session;
        }

        public SessionNotification()
        {
        }

        public String session { get; set; }
    }
}
