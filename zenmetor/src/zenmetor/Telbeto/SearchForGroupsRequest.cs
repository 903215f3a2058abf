/*
 * Requests one page of groups of a given type that match a search string by prefix or by
 * substring. The request carries both a page size and a page index, plus an optional
 * lastSearchedGroupKey of any type. Four constructors cover the combinations of key and
 * passthrough, and each one sets whatever it omits to null.
 */
using System;

namespace zenmetor.Telbeto {
public class SearchForGroupsRequest : AbstractTelbetoMessage{
	/// <summary>
	/// STARTS_WITH is 0 and CONTAINS is 1. This enum is separate from the SearchType in
	/// SearchForGroupsBySearchAttributeRequest, which has EQUALS where this one has CONTAINS.
	/// </summary>
	public enum SearchType {
	    STARTS_WITH,
        CONTAINS
	}
	
	public SearchForGroupsRequest(SearchType searchType, String searchString, String groupType, int pageSize, int pageIndex) : base() {
		this.searchType = searchType;
		this.searchString = searchString;
		this.groupType = groupType;
		this.pageSize = pageSize;
		this.pageIndex = pageIndex;
		this.lastSearchedGroupKey = null;
		this.passthrough = null;
	}

	/// <summary>
	/// The key is typed as object, matching the object-typed lastSearchedGroupKey on
	/// SearchForGroupsResponse.
	/// </summary>
	public SearchForGroupsRequest(SearchType searchType, String searchString, String groupType, int pageSize, int pageIndex, object lastSearchedGroupKey) : base(){
		this.searchType = searchType;
		this.searchString = searchString;
		this.groupType = groupType;
		this.pageSize = pageSize;
		this.pageIndex = pageIndex;
		this.lastSearchedGroupKey = lastSearchedGroupKey;
		this.passthrough = null;
	}

	public SearchForGroupsRequest(SearchType searchType, String searchString, String groupType, int pageSize, int pageIndex, object lastSearchedGroupKey, String passthrough) : base(){
		this.searchType = searchType;
		this.searchString = searchString;
		this.groupType = groupType;
		this.pageSize = pageSize;
		this.pageIndex = pageIndex;
		this.lastSearchedGroupKey = lastSearchedGroupKey;
		this.passthrough = passthrough;
	}

	/// <summary>
	/// This overload and the object-key overload both take six arguments. A string or null sixth
	/// argument binds here as passthrough, because String is more specific than object. To pick the
	/// key overload, cast the argument to object.
	/// </summary>
	public SearchForGroupsRequest(SearchType searchType, String searchString, String groupType, int pageSize, int pageIndex, String passthrough) : base(){
		this.searchType = searchType;
		this.searchString = searchString;
		this.groupType = groupType;
		this.pageSize = pageSize;
		this.pageIndex = pageIndex;
		this.lastSearchedGroupKey = null;
		this.passthrough = passthrough;
	}

	public SearchType searchType { get; set;}

	public String searchString { get; set;}

	public String groupType { get; set;}

	public int pageSize { get; set;}

	public int pageIndex { get; set;}

	public object lastSearchedGroupKey { get; set;}

	public override String ToString (){
		String mString = "SearchForGroupsRequest: " + 
				"\n  searchType: " + searchType + 
				"\n  searchString: " + searchString + 
				"\n  groupType: " + groupType + 
				"\n  pageSize: " + pageSize + 
				"\n  pageIndex: " + pageIndex + 
				"\n  lastSearchedGroupKey: " + lastSearchedGroupKey + 
				"\n  passthrough: " + passthrough;
		return mString;
	}
}
}
