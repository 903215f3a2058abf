/*
 * Describes a push notification to send to a list of groups. It holds the message, optional
 * localization keys and arguments, a launch image, a display number, a sound file, tags, custom
 * key-value data and a list of scheduled times. The short constructor sets every localization and
 * presentation field to null and displayNumber to 0, and the long one takes them all. Both
 * constructors set passthrough to null.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto {
public class SendGroupPushNotificationRequest : AbstractTelbetoMessage{
	
	public SendGroupPushNotificationRequest(List<GroupDescriptor> groups, String message, 
	        List<String> tags, Dictionary<String, String> customData, 
	        List<DateTime> scheduledTime) : base() {
        this.groups = groups;
        this.message = message;
        this.localizedViewButtonKey = null;
        this.localizedMessageKey = null;
        this.localizedMessageKeyArgs = null;
        this.launchImage = null;
        this.displayNumber = 0;
        this.soundFileName = null;
        this.tags = tags;
        this.customData = customData;
        this.scheduledTime = scheduledTime;
        this.passthrough = null;
	}

	public SendGroupPushNotificationRequest(List<GroupDescriptor> groups, String message, 
	        String localizedViewButtonKey, String localizedMessageKey, String[] localizedMessageKeyArgs,
            String launchImage, int displayNumber, String soundFileName,
            List<String> tags, Dictionary<String, String> customData, 
	        List<DateTime> scheduledTime) : base() {
        this.groups = groups;
        this.message = message;
        this.localizedViewButtonKey = localizedViewButtonKey;
        this.localizedMessageKey = localizedMessageKey;
        this.localizedMessageKeyArgs = localizedMessageKeyArgs;
        this.launchImage = launchImage;
        this.displayNumber = displayNumber;
        this.soundFileName = soundFileName;
        this.tags = tags;
        this.customData = customData;
        this.scheduledTime = scheduledTime;
        this.passthrough = null;
	}

	public List<GroupDescriptor> groups { get; set;}

	public String message { get; set;}

	public String localizedViewButtonKey { get; set;}

	public String localizedMessageKey { get; set;}
	
	public String[] localizedMessageKeyArgs { get; set;}
	
	public String launchImage { get; set;}
	
	public int displayNumber { get; set;}
	
	public String soundFileName { get; set;}
    
	
	public List<String> tags { get; set;}
	
	public Dictionary<String, String> customData { get; set;}
	
	public List<DateTime> scheduledTime { get; set;}
	
	/// <summary>
	/// ToString omits localizedViewButtonKey, localizedMessageKey, launchImage, displayNumber and
	/// soundFileName. Each collection is flattened onto one line, and a null collection prints as
	/// nothing.
	/// </summary>
	public override String ToString (){
		String groupString = string.Empty;
		String tagString = string.Empty;
		String customDataString = string.Empty;
		String scheduledTimeString = string.Empty;
		
		if(null != groups){
    		foreach(GroupDescriptor curGroup in groups){
    			groupString += curGroup + " ";
    		}
		}
		
		if(null != tags){
    		foreach(String tag in tags){
    			// Tags are followed by two spaces each while the other lists use one, so ["a","b"]
    			// prints as "a  b  ".
    			tagString += tag + "  ";
    		}
		}
		
		if(null != customData){
    		foreach(KeyValuePair<String,String> kvp in customData){
    			// Each KeyValuePair prints through its own ToString as "[key, value]", so a
    			// dictionary holding k mapped to v prints as "[k, v] ".
    			customDataString += kvp + " ";
    		}
		}

		if(null != scheduledTime){
    		foreach(DateTime curScheduledTime in scheduledTime){
    			// Each DateTime prints in the current culture's default format.
    			scheduledTimeString += curScheduledTime + " ";
    		}
		}
		
		// String.Join places the separator only between items, so args ["x","y"] print as "x y"
		// with no trailing space, unlike the loops above.
		String mString = "SendGroupPushNotificationRequest: " + 
				"\n  groups: " + groupString + 
				"\n  message: \n" + message + 
				"\n  localizedMessageKeyArgs: \n" + (null != localizedMessageKeyArgs ? String.Join(" ", localizedMessageKeyArgs) : string.Empty) + 
				"\n  tags: " + tagString + 
				"\n  customData: " + customDataString + 
				"\n  scheduledTime: " + scheduledTimeString + 
				"\n  passthrough: " + passthrough;
		return mString;
	}
}
}
