/*
 * Returns one page of group summaries, the total number of matches as a long, and an object-typed
 * lastSearchedGroupKey. ToString prints each summary on its own line, then the count, the key and
 * the inherited status.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto {
public class SearchForGroupsResponse : AbstractTelbetoResponseMessage{
    public SearchForGroupsResponse() : base() {
    }
    
	public List<GroupSummary> groups { get; set;}

	public long totalGroupsFound { get; set;}

	public object lastSearchedGroupKey { get; set;}
	
	public override String ToString (){
	    String groupString = string.Empty;
	    
	    if(null != groups){
            foreach(GroupSummary group in groups){
                groupString += group + "\n"; 
            }
	    }
	    
		String mString = "SearchForGroupsResponse: " + 
				"\n  groups: \n" + groupString + 
				"\n  totalGroupsFound: " + totalGroupsFound + 
				"\n  lastSearchedGroupKey: " + lastSearchedGroupKey + 
				"\n  " + StatusToString();
		return mString;
	}
}
}
