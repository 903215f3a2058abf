/*
 * Message carrying a player id and an edge server address string, set by constructor or property;
 * it defines no ToString of its own.
 */
using System;

namespace zenmetor.Telbeto
{
    public class PlayerAuthorized : AbstractTelbetoMessage
    {
        public PlayerAuthorized( String playerId, String edgeServerAddress )
        {
            this.playerId = playerId;
            this.edgeServerAddress = edgeServerAddress;
        }
        
        public PlayerAuthorized()
        {
        }

        public String playerId { get; set; }

        public String edgeServerAddress { get; set; }
    }
}
