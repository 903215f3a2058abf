/*
 * A response message with no fields of its own, whose text form is a fixed label plus the status
 * text.
 */
using System;

namespace zenmetor.Telbeto {
public class SendGroupPushNotificationResponse : AbstractTelbetoResponseMessage{
    public SendGroupPushNotificationResponse() : base() {
    }
    
	public override String ToString (){
		// The status text from StatusToString goes on its own line, indented by two spaces under
		// the label.
		String mString = "SendGroupPushNotificationResponse: " + 
				"\n  " + StatusToString();
		return mString;
	}
}
}
