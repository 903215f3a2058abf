namespace zenmetor.Telbeto
{
    public class DeleteAttributesResponse : AbstractTelbetoResponseMessage
    {
        /// <summary>
        /// Delete attributes for a player.
        /// </summary>
        public DeleteAttributesResponse()
        {
        }
        
        /// <summary>
        /// Gets or sets the requested players info.
        /// </summary>
        public PlayerInfo playerInfo { get; set; }

        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string result = "DeleteAttributesResponse: \n  playerInfo: \n" + this.playerInfo + "\n  " + this.StatusToString();
            return result;
        }
    }
}
