/*
 * A location button that extends StarChatOptionUIObject with lock parts, door icons and a shorter
 * label for use beside an icon. Init starts these parts and hides the short label, and
 * SetOptionText copies the main label into it.
 */
using UnityEngine;
using pellaNo.UI;

public class StarNavLocationOption : StarChatOptionUIObject {
	
	// Locking elements
	public gtImage lockIcon;
	public gtUIText lockText;
	public GameObject doorIcons;
	public gtUIText shortOptionTextWithIcon;

	override protected void Init() {
		base.Init();
		
		Safe.Start(shortOptionTextWithIcon);
		Safe.SetActive(shortOptionTextWithIcon, false);
		
		if(lockIcon != null)
			lockIcon.Start();
			
		if(lockText != null)
			lockText.Start();
	}

	public override void SetOptionText(string text){
		base.SetOptionText(text);

		if(shortOptionTextWithIcon != null && shortOptionTextWithIcon.text == null) {
			shortOptionTextWithIcon.Start();
		}
		Safe.SetText(shortOptionTextWithIcon, optionText.text.text);
	}

	public void Click(){
		OnClick(null);
	}
}
