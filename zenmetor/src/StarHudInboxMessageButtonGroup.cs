/*
 * Sets each button's label to the inbox message's localized text for that button's position,
 * writing into the first Text found under the button.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using pellaNo.UI;

public class StarHudInboxMessageButtonGroup : MonoBehaviour
{
	public List<Button> buttons = new List<Button>();

	public void SetButtonText( InboxMessage inboxMessage )
	{
		for( int i=0; i<buttons.Count; ++i )
		{
			Button button = buttons[i];
			Text buttonText = button.GetComponentInChildren<Text>();
			Safe.SetText(buttonText, inboxMessage.LocalizedButtonText(i));
		}
	}
}
