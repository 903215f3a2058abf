/*
 * The error box of the transition screen. gtTransitionObject.ShowErrorDialog fills its texts,
 * hands it the button's callback and plays its "show" animation; the box's button calls
 * OnButtonClicked, which passes the press on to that callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarTransitionDialog : MonoBehaviour
{
	public Animator BoxAnimator;
	public Text Title;
	public Text mainText;
	public Text BtnText;

	[HideInInspector]
	public StarDialogManager.ButtonClicked BtnCallBack;

	public void OnButtonClicked()
	{
		if (BtnCallBack != null)
			BtnCallBack(null);
	}
}
