/*
 * Chat input field that stays interactable when it gains or loses selection. When the field is
 * selected, it clears the localized "enter your message" prompt if that prompt is its current
 * text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using pellaNo;

public class StarMPChatInputField : InputField
{
	public StarMPChatWindow chatWindow;
	public bool deselected;

	public override void OnDeselect (BaseEventData data)
	{
		interactable = true;
		base.OnDeselect (data);
	}

	public override void OnSelect (BaseEventData data)
	{
		deselected = false;
		interactable = true;
		
		if (text == gtVariableTable.GetString("chat_enter_your_message")) {
			text = string.Empty;
		}
		
		base.OnSelect (data);
	}

	public override void OnSubmit (BaseEventData data)
	{
		base.OnSubmit (data);
	}

	private void  Update()
	{
	}
}
