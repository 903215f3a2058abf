/*
 * Describes one group member by player info, role and a list of permission strings. ToString
 * separates permissions with a trailing space each, so ["a","b"] renders as "a b " and a null list
 * renders as nothing. The nested player info starts on its own line.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto {
public class MyGroupMember{
    public MyGroupMember(PlayerInfo playerInfo, String role, List<String> permissions)
    {
        this.playerInfo = playerInfo;
        this.role = role;
        this.permissions = permissions;
    }
    
    public MyGroupMember()
    {
    }
	
	public PlayerInfo playerInfo  { get; set;}
	
	public String role { get; set;}
	
	public List<String> permissions { get; set;}
	
	public override String ToString (){
	    
		String permissionString = string.Empty;
	    
		if(null != permissions){
            foreach(String curPermission in permissions){
                permissionString += curPermission + " ";
            }
	    }
	    
		String mString = "    playerInfo: \n" + playerInfo + 
				"\n    role: " + role + 
				"\n    permissions: " + permissionString;
		return mString;
	}
}
}
