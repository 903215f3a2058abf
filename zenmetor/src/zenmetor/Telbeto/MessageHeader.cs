/*
 * Header data for a Message: a timestamp held as a long, plus message id, player id, game id and
 * message type as strings. ToString prints each on an indented line, the timestamp as its plain
 * integer value.
 */
using System;

namespace zenmetor.Telbeto
{
    public class MessageHeader
    {
        public MessageHeader( long utc_timestamp, String messageId, String playerId, String gameId, String messageType )
        {
            this.utc_timestamp = utc_timestamp;
            this.messageId = messageId;
            this.playerId = playerId;
            this.gameId = gameId;
            this.messageType = messageType;
        }

        public MessageHeader()
        {
        }

        /// <summary>
        /// Stored as a raw long with no unit conversion in this class.
        /// </summary>
        public long utc_timestamp { get; set; }

        public String messageId { get; set; }

        public String playerId { get; set; }

        public String gameId { get; set; }

        public String messageType { get; set; }

        public override String ToString()
        {
            String returnString = "    utc_timestamp: " + utc_timestamp.ToString() +
                "\n    messageId: " + messageId +
                    "\n    playerId: " + playerId +
                    "\n    gameId: " + gameId +
                    "\n    messageType: " + messageType;
            return returnString;
        }
    }
}
