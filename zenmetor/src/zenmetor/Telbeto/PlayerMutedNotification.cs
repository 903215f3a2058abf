namespace zenmetor.Telbeto
{
	/// <summary>
    /// This notification is received when a player has been muted.
    /// </summary>
    public class PlayerMutedNotification : AbstractTelbetoResponseMessage
	{
        public PlayerMutedNotification()
            : base()
        { 
        }

		public PlayerInfo playerInfo
        {
            get;  
            set;
        }

        public override string ToString()
        {
            string str = "PlayerMutedNotification: \n" + 
                "  playerInfo: " + playerInfo + "\n" +
                "  " + StatusToString();
            return str;
        }
	}
}
