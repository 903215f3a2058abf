/*
 * Runs a single shared modal dialog that shows a title, a body and one, two or three buttons. A
 * caller first uses one of the Setup methods to fill in the texts, the button callbacks, the
 * shared callback data and the appear sound, and then calls Show. Show and Hide use isOpened so
 * that repeated calls do nothing. They also toggle the scene camera's HUD flag and the background
 * input blocker, and push or pop the back-key stack. A button with no callback hides the dialog. A
 * button with a callback runs it instead, so that callback must hide the dialog itself.
 */
using UnityEngine;
using UnityEngine.UI;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;

public class StarDialogManager : gtStaticComponent<StarDialogManager>
{
	/// <summary>
	/// All buttons get the same buttonCallbackData object that was set by the last Setup call.
	/// </summary>
	public delegate void ButtonClicked(object data);

	public Text titleText;
	public Text mainText;
	public Text buttonTextLeft;
	public Text buttonTextMiddle;
	public Text buttonTextRight;
	public StarProjectDoneDialog m_Complete;
	public StarNeedCurrencyPopup m_NeedCurrencyPopup;
	/// <summary>
	/// Setup methods overwrite only the callbacks for the buttons they make visible. Callbacks for
	/// hidden buttons keep whatever value they had before.
	/// </summary>
	private object buttonCallbackData = null;
	private ButtonClicked buttonCallbackLeft = null;
	private ButtonClicked buttonCallbackMiddle = null;
	private ButtonClicked buttonCallbackRight = null;
	private Animator m_animator;
	public bool isOpened;
	public GameObject leftButton;
	public GameObject middleButton;
	public GameObject rightButton;
	public StarInputBlocker m_inputBlocker;
	public StarBottomRightHud m_BottomRightHud;
	private SceneCamera p_SCam;
	private Canvas dialogCanvas;
	private string appearSoundKey;

	//hud style
	private static readonly int kDefaultFontSize = 24;
	private static readonly int kSmallerFontSize = 20;
	private string HudName = "Hud";

	/// <summary>
	/// Runs every frame and keeps the canvas on the "Hud" sorting layer with overrideSorting on.
	/// Any sortingOrder below 100 is raised to 100, so the dialog stays drawn above lower-ordered
	/// HUD canvases.
	/// </summary>
	private void Update()
	{
		if (dialogCanvas == null) {
			dialogCanvas = GetComponent<Canvas> ();
		}
		if (dialogCanvas != null) {
			if (!dialogCanvas.overrideSorting) {
				dialogCanvas.overrideSorting = true;
			}
			if (dialogCanvas.sortingLayerName != HudName) {
				dialogCanvas.sortingLayerName = HudName;
			}
			if (dialogCanvas.sortingOrder < 100) {
				dialogCanvas.sortingOrder = 100;
			}
		}
	}

	/// <summary>
	/// Looks up the input blocker, animator and canvas on this same GameObject. Show and Hide call
	/// m_animator without a null check, so an Animator must be present.
	/// </summary>
	protected override void OnStart()
	{
		GUI.depth = 100;
		isOpened = false;
		m_inputBlocker = gameObject.GetComponent<StarInputBlocker>();
		m_animator = gameObject.GetComponent<Animator>();
		dialogCanvas = gameObject.GetComponent<Canvas> ();
	}

	/// <summary>
	/// With no callback the button closes the dialog. With a callback, only the callback runs and
	/// the dialog stays open unless the callback hides it.
	/// </summary>
	public void OnClickLeft()
	{
		if (buttonCallbackLeft == null)
		{
			Hide();
		}
		else
		{
			buttonCallbackLeft(buttonCallbackData);
		}
	}

	public void OnClickCenter()
	{
		if (buttonCallbackMiddle == null)
		{
			Hide();
		}
		else
		{
			buttonCallbackMiddle(buttonCallbackData);
		}
	}

	public void OnClickRight()
	{
		if (buttonCallbackRight == null)
		{
			Hide();
		}
		else
		{
			buttonCallbackRight(buttonCallbackData);
		}
	}

	public bool isDialogOpened()
	{
		return isOpened;
	}

	public void DisableBGtouch()
	{
		m_inputBlocker.DisableBackgroundInput();
	}

	public void EnableBGtouch()
	{
		m_inputBlocker.EnableBackgroundInput();
	}

	/// <summary>
	/// Call a Setup method before this, because the appear sound played here uses the
	/// appearSoundKey that Setup stored. A second call while the dialog is open returns at once, so
	/// the dialog is never pushed twice onto the back-key stack.
	/// </summary>
	public void Show()
	{
		if (isOpened)
		{
			return;
		}

		if( p_SCam == null ) {
			p_SCam = SceneCamera.Instance;
		}

		if (dialogCanvas == null) {
			dialogCanvas = GetComponent<Canvas> ();
		}
		if (dialogCanvas != null) {
			dialogCanvas.overrideSorting = true;
			dialogCanvas.sortingLayerName = "Hud";
			dialogCanvas.sortingOrder = 10;
		}

		if (p_SCam) {
			p_SCam.isHudCamera = true;
		}

		isOpened = true;
		m_animator.SetTrigger("show");

		if (m_inputBlocker != null)
		{
			m_inputBlocker.DisableBackgroundInput();
		}
		
		StarSFXManager.TriggerSFX(sfxTriggerEvent.OnDialogPopup, appearSoundKey);
		
		BackKeyManager.Instance.AddToStack(this.gameObject, null);
	}

	public void HideSelf(object self)
	{
		Hide();
	}

	/// <summary>
	/// Undoes what Show did, in reverse: HUD camera flag off, background input back on, and the
	/// entry removed from the back-key stack. The back-key button type is reset to None.
	/// </summary>
	public void Hide()
	{
		if (!isOpened)
		{
			return;
		}

		if (p_SCam) {
			p_SCam.isHudCamera = false;
		}

		isOpened = false;

		m_animator.SetTrigger("hide");
		if (m_inputBlocker != null)
		{
			m_inputBlocker.EnableBackgroundInput();
		}
		
		BackKeyManager.Instance.RemoveFromStack(this.gameObject);
		BackKeyManager.Instance.mButtonType = BackKeyManager.ButtonType.None;
		return;
	}

	/// <summary>
	/// Only the middle callback is replaced. The left and right callbacks keep their earlier
	/// values, but their buttons are hidden.
	/// </summary>
	void ShowOneButton(string text, ButtonClicked callback)
	{
		leftButton.SetActive(false);
		middleButton.SetActive(true);
		rightButton.SetActive(false);

		buttonCallbackMiddle = callback;
		buttonTextMiddle.text = text;
		
		BackKeyManager.Instance.mButtonType = BackKeyManager.ButtonType.OneButton;
	}

	/// <summary>
	/// The middle callback is left unchanged while its button is hidden.
	/// </summary>
	void ShowTwoButtons(string leftText, ButtonClicked leftCb, string rightText, ButtonClicked rightCb)
	{
		buttonCallbackLeft = leftCb;
		buttonTextLeft.text = leftText;
		leftButton.SetActive(true);
		middleButton.SetActive(false);

		buttonCallbackRight = rightCb;
		buttonTextRight.text = rightText;
		rightButton.SetActive(true);
		
		BackKeyManager.Instance.mButtonType = BackKeyManager.ButtonType.TwoButtons;
	}

	void ShowThreeButtons(string leftText, ButtonClicked leftCb, string midText, ButtonClicked midCb, string rightText, ButtonClicked rightCb)
	{
		buttonCallbackLeft = leftCb;
		buttonTextLeft.text = leftText;
		leftButton.SetActive(true);

		buttonCallbackMiddle = midCb;
		buttonTextMiddle.text = midText;
		middleButton.SetActive(true);

		buttonCallbackRight = rightCb;
		buttonTextRight.text = rightText;
		rightButton.SetActive(true);
		
		BackKeyManager.Instance.mButtonType = BackKeyManager.ButtonType.ThreeButtons;
	}
	
	/// <summary>
	/// This is the only setup that forces centered body text. The other setups leave the alignment
	/// as the previous dialog left it.
	/// </summary>
	public void SetupDialogLevelUp(string title, string main, string btnText, ButtonClicked btnCallback, object btnCallbackData)
	{
		titleText.text = title;
		mainText.alignment = TextAnchor.MiddleCenter;
		mainText.lineSpacing = 1f;
		mainText.fontSize = kDefaultFontSize;
		mainText.text = main;

		this.buttonCallbackData = btnCallbackData;
		ShowOneButton(btnText, btnCallback);
		
		appearSoundKey = null;
	}

	public void SetupDialogOutOfCurrency(ChatCostItem cost, int playerQty)
	{
		if(m_NeedCurrencyPopup == null)
		{
			return;
		}
		m_NeedCurrencyPopup.SetupPopup(cost, playerQty);
	}

	/// <summary>
	/// A font size counts only when it is above 0, so 0 gives 24. A spacing counts when it is 0 or
	/// more. The OK button calls HideSelf, which ignores the data argument, so buttonCallbackData
	/// is not set here.
	/// </summary>
	public void SetupOkayDialog(string title, string main, int fontSizeOverride = -1, float spacingOverride = -1, string sfxKey = null)
	{
		titleText.text = title;
		mainText.text = main;

		if (fontSizeOverride > 0)
		{
			mainText.fontSize = fontSizeOverride;
		}
		else
		{
			mainText.fontSize = kDefaultFontSize;
		}

		if (spacingOverride >= 0)
		{
			mainText.lineSpacing = spacingOverride;
		}
		else
		{
			mainText.lineSpacing = 1;
		}

		appearSoundKey = sfxKey;
		ShowOneButton(gtVariableTable.GetString("general_okay"), HideSelf);
	}

	/// <summary>
	/// Any negative override means the default: font 24 and spacing 1. Here 0 is accepted as a
	/// size, so fontSizeOverride 0 gives a font size of 0, while SetupOkayDialog would give 24.
	/// </summary>
	public void SetupDialog(
		string title,
		string main,
		string btnText,
		ButtonClicked btnCallback = null,
		object btnCallbackData = null, 
		string sfxKey = null,
		int fontSizeOverride = -1,
		float lineSpacingOverride = -1)
	{
		titleText.text = title;
		mainText.text = main;
		mainText.fontSize = (fontSizeOverride < 0) ? kDefaultFontSize : fontSizeOverride;
		mainText.lineSpacing = (lineSpacingOverride < 0) ? 1f : lineSpacingOverride;
		
		buttonCallbackData = btnCallbackData;
		ShowOneButton(btnText, btnCallback);
		
		appearSoundKey = sfxKey;
	}

	public void SetupDialogDoubleButton(
		string title,
		string main,
		string btnTextLeft,
		string btnTextRight,
		ButtonClicked btnCallbackLeft,
		ButtonClicked btnCallbackRight,
		object btnCallbackData = null, 
		string sfxKey = null,
		int fontSizeOverride = -1,
		float lineSpacingOverride = -1)
	{
		mainText.text = main;
		mainText.fontSize = (fontSizeOverride < 0) ? kDefaultFontSize : fontSizeOverride;
		mainText.lineSpacing = (lineSpacingOverride < 0) ? 1f : lineSpacingOverride;
		titleText.text = title;
		buttonCallbackData = btnCallbackData;
		ShowTwoButtons(btnTextLeft, btnCallbackLeft, btnTextRight, btnCallbackRight);

		appearSoundKey = sfxKey;
	}

	public void SetupDialogTripleButton(
		string title,
		string main,
		string leftBtnText,
		string midBtnText,
		string rightBtnText,
		ButtonClicked leftBtnCb,
		ButtonClicked midBtnCb,
		ButtonClicked rightBtnCb,
		object btnCallbackData = null, 
		string sfxKey = null,
		int fontSizeOverride = -1,
		float lineSpacingOverride = -1)
	{
		mainText.text = main;
		mainText.fontSize = (fontSizeOverride < 0) ? kDefaultFontSize : fontSizeOverride;
		mainText.lineSpacing = (lineSpacingOverride < 0) ? 1f : lineSpacingOverride;
		titleText.text = title;
		buttonCallbackData = btnCallbackData;
		ShowThreeButtons(leftBtnText, leftBtnCb, midBtnText, midBtnCb, rightBtnText, rightBtnCb);
		
		appearSoundKey = sfxKey;
	}

	/// <summary>
	/// Does nothing when no dialog instance exists. Otherwise it uses the event's first parameter
	/// as the title and the second as the body, both passed through FillInString. The dialog gets a
	/// single OK button with no callback, so pressing it just hides the dialog.
	/// </summary>
	public static void popupDialog(QuestEventData eventData = null)
	{
		if (gtStaticComponent<StarDialogManager>.Exists() == true)
		{
			gtStaticComponent<StarDialogManager>.Instance.SetupDialog(
				gtVariableTable.FillInString(eventData.eventParams[0]),
				gtVariableTable.FillInString(eventData.eventParams[1]),
				gtVariableTable.GetString("general_okay"),
				null, null, null, -1, -1
				);
			gtStaticComponent<StarDialogManager>.Instance.Show();
		}
	}
	
	/// <summary>
	/// Shows nothing when rating is not supported. The left "no" button has no callback, so it
	/// simply hides the dialog. The right "yes" button calls LaunchAppStore.
	/// </summary>
	public static void appReviewDialog(QuestEventData eventData = null)
	{
		if (!AIAPManager.Instance.IsSupported("rategame"))
		{
			return;
		}
		
		gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton(
				gtVariableTable.GetString("app_review_title"),
				gtVariableTable.GetString("app_review_body"),
				gtVariableTable.GetString("app_review_no"),
				gtVariableTable.GetString("app_review_yes"),
				null, 
				gtStaticComponent<StarDialogManager>.Instance.LaunchAppStore,
				null, null, -1, -1
			);
		
		gtStaticComponent<StarDialogManager>.Instance.Show();
	}

	/// <summary>
	/// Hides the dialog itself, because a button with a callback does not close it.
	/// </summary>
	public void LaunchAppStore (object data)
	{
		AIAPManager.Instance.LaunchRateGame();
		gtStaticComponent<StarDialogManager>.Instance.Hide();
	}
}
