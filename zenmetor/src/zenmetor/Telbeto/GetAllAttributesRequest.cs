namespace zenmetor.Telbeto
{
    public class GetAllAttributesRequest : AbstractTelbetoMessage
    {
        /// <summary>
        /// Get all a players attributes.
        /// </summary>
        /// <param name='playerId'>
        /// Get all attributes for this player.
        /// </param>
        public GetAllAttributesRequest (string playerId)
		{
			this.playerId = playerId;
            this.passthrough = null;
		}

        /// <summary>
        /// Get all a players attributes.
        /// </summary>
        /// <param name='playerId'>
        /// Get all attributes for this player.
        /// </param>
        /// <param name='passthrough'>
        /// Arbitrary data returned in the response. Useful for matching responses to requests.
        /// </param>
        public GetAllAttributesRequest (string playerId, string passthrough)
		{
			this.playerId = playerId;
            this.passthrough = passthrough;
		}
		
		/// <summary>
		/// The Telbeto playerId.
		/// </summary>
		public string playerId { get; set; }

        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string result = "GetAllAttributesRequest: \n  playerId: " + this.playerId + "\n  passthrough: " + this.passthrough;
            return result;
        }
    }
}
