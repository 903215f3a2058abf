using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetCurrenciesResponse : AbstractTelbetoResponseMessage
    {
        /// <summary>
        /// Get the currencies supported by this game.
        /// </summary>
        public GetCurrenciesResponse()
		{
		}

        /// <summary>
        /// Gets or sets the requested players info.
        /// </summary>
        public PlayerInfo playerInfo { get; set; }
		
		/// <summary>
		/// Gets or sets the currencies.
		/// </summary>
        public List<Currency> currencies { get; set; }

        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string currencyString = "\n";
            if (this.currencies != null)
            {
      		    foreach(Currency currency in currencies)
                {
                    currencyString += currency + "\n";
                }
            }
            
            string result = "GetCurrenciesResponse: \n  playerInfo: \n" + this.playerInfo + "\n  currencies: " + currencyString + "  " + this.StatusToString();
            return result;
        }
    }
}
