namespace zenmetor.Telbeto
{
    public class PlayerInfo
    {
        public PlayerInfo()
        {
        }

        /// <summary>
        /// NOTE: BriroRex's should only set playerId at this time.
        /// Provide basic information about a Telbeto player.
        /// </summary>
        /// <param name='playerId'>
        /// Unique identifier for a player.
        /// </param>
        public PlayerInfo(string playerId)
        {
            this.playerId = playerId;
        }

        /// <summary>
        /// NOTE: BriroRex's should only set playerId at this time.
        /// Provide basic information about a Telbeto player.
        /// </summary>
        /// <param name='playerId'>
        /// Unique identifier for a player.
        /// </param>
        /// <param name='nickName'>
        /// Player's nickname.
        /// </param>
        public PlayerInfo( string playerId, string nickName)
        {
            this.playerId = playerId;
            this.nickName = nickName;
        }

        /// <summary>
        /// Unique identifier for a player.
        /// </summary>
        public string playerId { get; set; }

        /// <summary>
        /// Player's nickname.
        /// </summary>
        public string nickName { get; set; }

        /// <summary>
        /// The type of the player.  The enumeration List is represented by a string.
        /// - guest  
        /// This player is guest account and has no social networks attached to its account.  The list of guest players
        /// are associated to a device, so if you are not getting your account after deleting and reinstalling the game, check that 
        /// guest login is actually enabled for game.  The playerID match the ZenmetorId in this case.
        /// - username
        /// - simple
        /// - simpleFriend
        /// - adhoc
        /// - explicit
        /// - direct
        /// - friends
        /// - facebook
        /// - sinaWeibo
        /// - twitter
        /// - gameCenter
        /// - clan
        /// </summary>
        public string playerType { get; set; }

        public override bool Equals(object o)
        {
            if (o == null)
            {
                return false;
            }

            if (o is PlayerInfo)
            {
                return this.playerId != null && this.playerId.Equals(((PlayerInfo)o).playerId);
            }
            
            return this.playerId != null && this.playerId.Equals(o.ToString());
        }
        
        public override int GetHashCode()
        {
            return 0;
        }
        
        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string result = "    playerId: " + this.playerId + "\n    nickName: " + this.nickName + "\n    playerType: " + this.playerType;
            return result;
        }
    }
}
