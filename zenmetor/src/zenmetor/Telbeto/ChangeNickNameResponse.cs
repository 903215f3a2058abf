/*
 * Reply to a rename carrying a list of suggested names, which ToString joins ahead of the
 * inherited status.
 */
using System;
using System.Collections.Generic;


namespace zenmetor.Telbeto
{
	public class ChangeNickNameResponse : AbstractTelbetoResponseMessage
	{
		public ChangeNickNameResponse()
		{
		}
		
		public List<string> suggestedNames {
			  get;
			  set;
		}

		public override string ToString() 
		{
			// Each name is followed by two spaces, so ["ann", "bo"] gives "ann  bo  ". A null list
			// gives an empty section.
			string suggestedNamesToString = String.Empty;
			if (suggestedNames != null) {
				foreach (string suggestedName in suggestedNames) {
					suggestedNamesToString += suggestedName + "  ";
				}
			}

			string s = "ChangeNickNameResponse: \n" +
						"  suggestedNames: " + suggestedNamesToString + "\n" +
						"  " + StatusToString(); 
			return s;
		}
	}
}
