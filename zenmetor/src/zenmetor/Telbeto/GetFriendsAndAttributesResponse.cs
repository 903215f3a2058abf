using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	public class GetFriendsAndAttributesResponse : AbstractTelbetoResponseMessage
	{
		public GetFriendsAndAttributesResponse ()
		{
		}
		
		/// <summary>
		/// Gets or sets the friend and attributes list.
		/// </summary>
		public List<PlayerAndAttributes> friendAndAttributesList { get; set; }
		
		/// <summary>
		/// Gets or sets the transaction identifier.
		/// </summary>
		public string transactionId { get; set; }

        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string friendString = string.Empty;
            if(this.friendAndAttributesList != null)
            {
                foreach(PlayerAndAttributes friend in this.friendAndAttributesList)
                {
                    friendString += friend.ToString() + "\n";
                }
            }

            string result = "GetFriendsAndAttributesResponse: \n  friendAndAttributesList: " + friendString + "\n  transactionId: " + this.transactionId + "\n  " + this.StatusToString();
            return result;
        }
	}
}
