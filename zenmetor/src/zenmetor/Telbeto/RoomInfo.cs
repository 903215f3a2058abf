/*
 * Pairs a room name with two player counts, online and overall, and prints them as indented lines
 * for nesting in GetRoomInfoResponse.
 */
namespace zenmetor.Telbeto
{
    /// <summary>
    /// Holds room information (name, number of onlinePlayers, and overallPlayers)
    /// </summary>
    public class RoomInfo
    {
        public RoomInfo(string room, int onlinePlayers, int overallPlayers)
        {
            this.room = room;
            this.onlinePlayers = onlinePlayers;
            this.overallPlayers = overallPlayers;
        }

        public RoomInfo()
        {
        }

        public string room
        {
            get;
            set;
        }

        /// <summary>
        /// Nothing in this class relates the two counts; both are stored exactly as given by the
        /// constructor or setter.
        /// </summary>
        public int onlinePlayers
        {
            get;
            set;
        }

        public int overallPlayers
        {
            get;
            set;
        }

        public override string ToString()
        {
            string str = "    room: " + room + "\n"
                + "    onlinePlayers: " + onlinePlayers + "\n"
                + "    overallPlayers: " + overallPlayers;
            return str;
        }
    }
}
