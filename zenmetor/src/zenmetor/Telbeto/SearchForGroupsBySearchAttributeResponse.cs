/*
 * Returns one page of matching group summaries plus lastSearchedGroupKey, a string key that the
 * matching request type also carries. ToString lists each summary followed by a newline and skips
 * a null list.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto {
public class SearchForGroupsBySearchAttributeResponse : AbstractTelbetoResponseMessage{
    public SearchForGroupsBySearchAttributeResponse() : base() {
    }
    
	public List<GroupSummary> groups { get; set;}
	
	public String lastSearchedGroupKey { get; set;}
	
	
	public override String ToString (){
	    String groupString = string.Empty;
	    
	    if(null != groups){
            foreach(GroupSummary group in groups){
                groupString += group + "\n"; 
            }
	    }
	    
		String mString = "SearchForGroupsBySearchAttributeResponse: " + 
				"\n  groups: \n" + groupString + 
				"\n  lastSearchedGroupKey: " + lastSearchedGroupKey +
				"\n  " + StatusToString();
		return mString;
	}
}
}
