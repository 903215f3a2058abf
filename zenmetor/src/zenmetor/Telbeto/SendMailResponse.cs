/*
 * Holds the mail ID returned for a send, plus the base status appended by ToString.
 */
using System;

namespace zenmetor.Telbeto
{
	[System.Serializable]
        public class SendMailResponse : AbstractTelbetoResponseMessage
	{
        public SendMailResponse() : base()
		{
		}

		
		public string mailId
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string ret = "SendMailResponse: " + "\n" +
			"  mailId: " + mailId + "\n" +
			"  " + this.StatusToString()

			;
			return ret;
		}
	}
}
