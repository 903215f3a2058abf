/*
 * Pairs an attribute name with a value of any type. ToString prints the value through its own
 * ToString, and a null value prints as empty text.
 */
using System;

namespace zenmetor.Telbeto {
public class ModifiedGroupAttribute{
	
	public ModifiedGroupAttribute(String name, object value) {
		this.name = name;
		this.value = value;
	}
	
	public ModifiedGroupAttribute(){
	}
	
	
	public String name { get; set;}
	
	public object value { get; set;}
	
	public override String ToString (){
		String mString = "      name: " + name +
						  "\n      value: " + value;
		return mString;
	}
}
}
