namespace zenmetor.Telbeto
{
    public class GetCurrenciesRequest : AbstractTelbetoMessage
    {
        /// <summary>
        /// Get the currencies supported by this game.
        /// </summary>
        public GetCurrenciesRequest()
		{
            this.passthrough = null;
		}

        /// <summary>
        /// Get the currencies supported by this game.
        /// </summary>
        /// <param name='passthrough'>
        /// Passthrough when doing bulk requests in order to match responses to requests.
        /// </param>
        public GetCurrenciesRequest(string passthrough)
        {
            this.passthrough = passthrough;
        }

        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string result = "GetCurrenciesRequest: \n  passthrough: " + this.passthrough;
            return result;
        }
    }
}
