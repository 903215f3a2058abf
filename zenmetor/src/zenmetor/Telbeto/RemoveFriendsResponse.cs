namespace zenmetor.Telbeto
{
    public class RemoveFriendsResponse : AbstractTelbetoResponseMessage
    {
        /// <summary>
        /// Remove friends.
        /// </summary>
        public RemoveFriendsResponse()
        {
        }

        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string result = "RemoveFriendsResponse: \n  " + this.StatusToString();
            return result;
        }
    }
}
