/*
 * Asks to join the group named by name and type, passing a maxGroupSize number, an optional expiry
 * in milliseconds, optional extra text and an optional passthrough string. The shorter
 * constructors store null for an omitted expiry and passthrough. Only the two longest overloads
 * set extraInfo.
 */
using System;

namespace zenmetor.Telbeto {
public class SendJoinGroupRequestRequest : AbstractTelbetoMessage{
    
    public SendJoinGroupRequestRequest(String groupName, String groupType, int maxGroupSize) : base(){
        this.groupName = groupName;
        this.groupType = groupType;
        this.maxGroupSize = maxGroupSize;
        this.expirationInMillis = null;
        this.passthrough = null;
    }

    /// <summary>
    /// Matches the three-argument form, except that passthrough is stored as given.
    /// </summary>
    public SendJoinGroupRequestRequest(String groupName, String groupType, int maxGroupSize, String passthrough) : base()
    {
        this.groupName = groupName;
        this.groupType = groupType;
        this.maxGroupSize = maxGroupSize;
        this.expirationInMillis = null;
        this.passthrough = passthrough;
    }
    
    /// <summary>
    /// The expiry is stored in the nullable property, so passing 0 gives a value of 0, not null.
    /// </summary>
    public SendJoinGroupRequestRequest(String groupName, String groupType, int maxGroupSize, long expirationInMillis) : base(){
        this.groupName = groupName;
        this.groupType = groupType;
        this.maxGroupSize = maxGroupSize;
        this.expirationInMillis = expirationInMillis;
        this.passthrough = null;
    }
    
    public SendJoinGroupRequestRequest(String groupName, String groupType, int maxGroupSize, long expirationInMillis, String extraInfo) : base(){
        this.groupName = groupName;
        this.groupType = groupType;
        this.maxGroupSize = maxGroupSize;
        this.expirationInMillis = expirationInMillis;
        this.extraInfo = extraInfo;
        this.passthrough = passthrough;
    }

    /// <summary>
    /// This is the only overload that takes every optional field at once.
    /// </summary>
    public SendJoinGroupRequestRequest(String groupName, String groupType, int maxGroupSize, long expirationInMillis, String extraInfo, String passthrough) : base(){
        this.groupName = groupName;
        this.groupType = groupType;
        this.maxGroupSize = maxGroupSize;
        this.expirationInMillis = expirationInMillis;
        this.extraInfo = extraInfo;
        this.passthrough = passthrough;
    }
    
	public String groupName { get; set;}
	
	public String groupType { get; set;}
	
	/// <summary>
	/// Stored as given, with no range check in this class.
	/// </summary>
	public int maxGroupSize { get; set;}
	
	public long? expirationInMillis { get; set;}

	public String extraInfo { get; set;}
	
	/// <summary>
	/// A null expiry or extraInfo prints as empty text after its label.
	/// </summary>
	public override String ToString (){
		String mString = "SendJoinGroupRequestRequest: " + 
				"\n  groupName: " + groupName + 
				"\n  groupType: " + groupType + 
				"\n  maxGroupSize: " + maxGroupSize +
				"\n  expirationInMillis: " + expirationInMillis + 
				"\n  extraInfo: " + extraInfo + 
				"\n  passthrough: " + passthrough;
		return mString;
	}
}
}
