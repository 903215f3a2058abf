/*
 * Response to a forgotten email password request; it adds no fields, so ToString shows only a
 * header and the inherited status.
 */
namespace zenmetor.Telbeto
{
	public class ForgotEmailPasswordResponse : AbstractTelbetoResponseMessage
	{
        public ForgotEmailPasswordResponse() 
		{
		}

		/// <summary>
		/// Readable representation of this instance.
		/// </summary>
		public override string ToString()
		{
			string result = "ForgotEmailPasswordResponse: \n  " + this.StatusToString();
			return result;
		}
	}
}
