/*
 * Requests one page of groups within a group type whose search attribute starts with or equals a
 * search string. pageSize sets the page, and lastSearchedGroupKey is a string with the same name
 * and type as the field that SearchForGroupsBySearchAttributeResponse returns.
 */
using System;

namespace zenmetor.Telbeto {
public class SearchForGroupsBySearchAttributeRequest : AbstractTelbetoMessage{
	/// <summary>
	/// Member order fixes the numeric values: STARTS_WITH is 0 and EQUALS is 1. So
	/// default(SearchType) is STARTS_WITH.
	/// </summary>
	public enum SearchType {
        STARTS_WITH,
        EQUALS
	}
	
	/// <summary>
	/// The five-argument form sets passthrough to null, while the six-argument form stores it as
	/// given.
	/// </summary>
	public SearchForGroupsBySearchAttributeRequest(SearchType searchType, String searchString, String groupType, int pageSize,
	        String lastSearchedGroupKey) : base(){
		this.searchType = searchType;
		this.searchString = searchString;
		this.groupType = groupType;
		this.pageSize = pageSize;
		this.lastSearchedGroupKey = lastSearchedGroupKey;
		this.passthrough = null;
	}

	public SearchForGroupsBySearchAttributeRequest(SearchType searchType, String searchString, String groupType, int pageSize,
	        String lastSearchedGroupKey, String passthrough) : base(){
		this.searchType = searchType;
		this.searchString = searchString;
		this.groupType = groupType;
		this.pageSize = pageSize;
		this.lastSearchedGroupKey = lastSearchedGroupKey;
		this.passthrough = passthrough;
	}
	
	public SearchType searchType { get; set;}
	
	public String searchString { get; set;}
	
	public String groupType { get; set;}
	
	public int pageSize { get; set;}

	public String lastSearchedGroupKey { get; set;}
	
	public override String ToString (){
		String mString = "SearchForGroupsBySearchAttributeRequest: " + 
				"\n  searchType: " + searchType + 
				"\n  searchString: " + searchString + 
				"\n  groupType: " + groupType + 
				"\n  pageSize: " + pageSize + 
				"\n  lastSearchedGroupKey: " + lastSearchedGroupKey + 
				"\n  passthrough: " + passthrough;
		return mString;
	}
}
}
