/*
 * Carries paging values, maxResultsToReturn and firstResult, and the attribute names to include,
 * with the inherited passthrough string. The two constructors differ only in whether passthrough
 * is given.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	[System.Serializable]
    public class GetPlayersWhoLockedMeRequest : AbstractTelbetoMessage
	{
        /// <summary>
        /// Stores all values unchecked, so zero or negative counts and a null attribute list are
        /// kept exactly as passed.
        /// </summary>
        public GetPlayersWhoLockedMeRequest(Int32 maxResultsToReturn, Int32 firstResult, List<string> attributeNames)
		{
			this.maxResultsToReturn = maxResultsToReturn;
			this.firstResult = firstResult;
			this.attributeNames = attributeNames;
			this.passthrough = null;
		}
		
		public GetPlayersWhoLockedMeRequest(Int32 maxResultsToReturn, Int32 firstResult, List<string> attributeNames, string passthrough)
		{
			this.maxResultsToReturn = maxResultsToReturn;
			this.firstResult = firstResult;
			this.attributeNames = attributeNames;
			this.passthrough = passthrough;
		}
		
		public Int32 maxResultsToReturn
		{ 
			get; 
			set; 
		}
		
		public Int32 firstResult
		{ 
			get; 
			set; 
		}
		
		public List<string> attributeNames
		{ 
			get; 
			set; 
		}
		

		public override string ToString ()
		{
			string attributeNamesString = string.Empty;
			// A null attribute list prints as an empty value.
			if(this.attributeNames != null)
			{
				foreach(string s in this.attributeNames)
				{
					// Names are joined by single spaces, so ["hp","xp"] prints as "hp xp " with a
					// trailing space.
					attributeNamesString = attributeNamesString + s + " ";
				}
			}
			string ret = "GetPlayersWhoLockedMeRequest: " + "\n" +
			"  maxResultsToReturn: " + maxResultsToReturn + "\n" +
			"  firstResult: " + firstResult + "\n" +
			"  attributeNames: " + attributeNamesString + "\n" +
			"  passthrough: " + passthrough

			;
			return ret;
		}
	}
}
