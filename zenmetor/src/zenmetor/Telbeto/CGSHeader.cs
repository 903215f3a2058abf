/*
 * Holds the routing data for a message to a custom game server: a timestamp, a message ID, the
 * player, the game and the message type.
 */
using System;

namespace zenmetor.Telbeto
{
    public class CGSHeader
    {
        public CGSHeader(long utc_timestamp, string messageId,
                string playerId, string gameId, string messageType)
        {
            this.utc_timestamp = utc_timestamp;
            this.messageId = messageId;
            this.playerId = playerId;
            this.gameId = gameId;
            this.messageType = messageType;
        }

        public CGSHeader()
        {
            // DateTime.Ticks counts 100-nanosecond intervals, so this value is not in milliseconds
            // since the Unix epoch like the calendar times elsewhere.
            utc_timestamp = DateTime.UtcNow.Ticks;
            messageId = null;
            // The parameterless constructor reads the current player and game from the Telbeto
            // singleton, so Telbeto.Instance and its playerInfo must be set before it runs;
            // messageId and messageType are left null for the caller to fill.
            playerId = Telbeto.Instance.playerInfo.playerId;
            gameId = Telbeto.Instance.gameId;
            messageType = null;
        }

        public long utc_timestamp { get; set; }
        public string messageId { get; set; }
        public string playerId { get; set; }
        public string gameId { get; set; }
        public string messageType { get; set; }

        public override string ToString()
        {
            string str = "        CGSHeader: \n" +
                            "          utc_timestamp: " + this.utc_timestamp + "\n" +
                            "          messageId: " + this.messageId + "\n" +
                            "          playerId: " + this.playerId + "\n" +
                            "          gameId: " + this.gameId + "\n" +
                            "          messageType: " + this.messageType;
            return str;
        }
    }
}
