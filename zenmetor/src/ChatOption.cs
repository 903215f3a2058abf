/*
 * Holds one button in the location pop-up: a ChatOption pairs a StarNavLocationOption instance
 * with its colour type, level and value. Lock and Unlock show or hide the lock icon and text and
 * recolour the background from StarNavBtnOptions.chatOptionColours. Cleanup destroys the button's
 * GameObject.
 */
using UnityEngine;
using pellaNo;
using pellaNo.GameSystems;
using pellaNo.UI;

public class ChatOption
{
	public StarNavLocationOption option;

	public enum ChatOptionType{
		kChatOption_Orange,
		kChatOption_Green,
		kChatOption_Blue,
		kChatOption_Red,
		kChatOption_Purple,
		kChatOption_Yellow,
		kChatOption_ChatBlue,
		kChatOption_DateRed,
		kChatOption_Locked,
		kChatOption_Champagne,
		kChatOption_Cobalt,
		kChatOption_DoorRed,
		kChatOption_DoorGreen,
		kChatOption_DoorBlue,
		kChatOption_Count
	}
	
	public ChatOptionType type = ChatOptionType.kChatOption_Cobalt;
	
	public enum ChatOptionBouns{
		kChatBonus_Prof,
		kChatBonus_Rom,
		kChatBonus_None,
		kChatBonus_Count
	}
	
	public int value;
	public int level;
	public float width;
	
	public ChatButtonCallback callbackFunc;
	public object callbackData;
	
	/// <summary>
	/// Reads the shared colour table by enum value, so StarNavBtnOptions.CreateOption must have
	/// filled it first, and its order must follow ChatOptionType.
	/// </summary>
	public void Lock() {
		if(option.lockIcon != null) option.lockIcon.gameObject.SetActive(true);
		if(option.lockText != null) option.lockText.gameObject.SetActive(true);
		option.mainBackground.image.color = StarNavBtnOptions.chatOptionColours[(int)ChatOptionType.kChatOption_Locked];
	}
	
	public void Unlock() {
		if(option.lockText != null) option.lockText.gameObject.SetActive(false);
		if(option.lockIcon != null) option.lockIcon.gameObject.SetActive(false);
		option.mainBackground.image.color = StarNavBtnOptions.chatOptionColours[(int)type];
	}
	
	public void Update() {
		
	}
	
	public void Cleanup() {
		if(option != null) {
			GameObject.Destroy(option.gameObject);
		}
	}
}
