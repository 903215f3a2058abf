/*
 * Shows a message dialog with one, two or three buttons. DoDialog loads and instantiates a prefab,
 * then Init fills the texts, picks the button layout from how many labels were given and registers
 * a back-key action. Each button runs its stored callback and then destroys the dialog.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupDialog : MonoBehaviour
{
    public Text TitleText;
    public Text MainBodyText;
    public Button LeftButton;
    public Button MiddleButton;
    public Button RightButton;

    private Action buttonLeftCB;
    private Action buttonMiddleCB;
    private Action buttonRightCB;

    /// <summary>
    /// Not serialized, so every instantiated dialog starts unregistered.
    /// </summary>
    [NonSerialized]
    public bool isBackKeySet;

    public static PopupDialog DoDialog(string titleText, string mainBodyText, string buttonOneText = null, Action buttonOneOnClickCB = null, string buttonTwoText = null, Action buttonTwoOnClickCB = null, string buttonThreeText = null, Action buttonThreeOnClickCB = null, string alternatePrefabToLoad = null)
    {
        // A null or empty alternate uses the default prefab; an alternate that fails to load also
        // falls back to it.
        UnityEngine.Object original = Resources.Load(string.IsNullOrEmpty(alternatePrefabToLoad) ? "HudPrefab/PopupDialog" : alternatePrefabToLoad);
        if (original == null && !string.IsNullOrEmpty(alternatePrefabToLoad))
        {
            original = Resources.Load("HudPrefab/PopupDialog");
        }
        GameObject dialogObject = (GameObject)UnityEngine.Object.Instantiate(original);
        dialogObject.transform.SetAsLastSibling();
        Canvas canvas = dialogObject.GetComponent<Canvas>();
        if (canvas != null)
        {
            canvas.renderMode = RenderMode.ScreenSpaceCamera;
        }
        PopupDialog dialog = dialogObject.GetComponent<PopupDialog>();
        dialog.Init(titleText, mainBodyText, buttonOneText, buttonOneOnClickCB, buttonTwoText, buttonTwoOnClickCB, buttonThreeText, buttonThreeOnClickCB);
        return dialog;
    }

    private void Init(string titleText, string mainBodyText, string buttonOneText, Action buttonOneOnClickCB, string buttonTwoText, Action buttonTwoOnClickCB, string buttonThreeText, Action buttonThreeOnClickCB)
    {
        this.TitleText.text = titleText;
        this.MainBodyText.text = mainBodyText;
        // An empty first label becomes the localised "general_okay" in every layout.
        if (string.IsNullOrEmpty(buttonOneText))
        {
            buttonOneText = pellaNo.gtVariableTable.GetString("general_okay");
        }
        // No second label: only the middle button shows, with label and callback one, and the back
        // key presses it. DoDialog(title, body) gives one OK button that just closes.
        if (string.IsNullOrEmpty(buttonTwoText))
        {
            this.LeftButton.gameObject.SetActive(false);
            this.RightButton.gameObject.SetActive(false);
            this.MiddleButton.GetComponentInChildren<Text>().text = buttonOneText;
            this.buttonMiddleCB = buttonOneOnClickCB;
            this.BackKeySetup(new Action(this.OnButtonMiddleClick));
        }
        else if (string.IsNullOrEmpty(buttonThreeText))
        {
            // Two labels: left takes label one, right label two, middle is hidden, and the back
            // key acts as the left button.
            this.MiddleButton.gameObject.SetActive(false);
            this.LeftButton.GetComponentInChildren<Text>().text = buttonOneText;
            this.buttonLeftCB = buttonOneOnClickCB;
            this.RightButton.GetComponentInChildren<Text>().text = buttonTwoText;
            this.buttonRightCB = buttonTwoOnClickCB;
            this.BackKeySetup(new Action(this.OnButtonLeftClick));
        }
        else
        {
            // Three labels fill left, middle and right in order; the back key acts as the middle
            // one.
            this.LeftButton.GetComponentInChildren<Text>().text = buttonOneText;
            this.buttonLeftCB = buttonOneOnClickCB;
            this.MiddleButton.GetComponentInChildren<Text>().text = buttonTwoText;
            this.buttonMiddleCB = buttonTwoOnClickCB;
            this.RightButton.GetComponentInChildren<Text>().text = buttonThreeText;
            this.buttonRightCB = buttonThreeOnClickCB;
            this.BackKeySetup(new Action(this.OnButtonMiddleClick));
        }
    }

    public void OnButtonLeftClick()
    {
        if (this.buttonLeftCB != null)
        {
            this.buttonLeftCB();
        }
        // The callback runs first; Unity destroys the object at the end of the frame, so the
        // callback still sees a live dialog.
        UnityEngine.Object.Destroy(base.gameObject);
    }

    public void OnButtonMiddleClick()
    {
        if (this.buttonMiddleCB != null)
        {
            this.buttonMiddleCB();
        }
        UnityEngine.Object.Destroy(base.gameObject);
    }

    public void OnButtonRightClick()
    {
        if (this.buttonRightCB != null)
        {
            this.buttonRightCB();
        }
        UnityEngine.Object.Destroy(base.gameObject);
    }

    public void BackKeySetup(Action callback)
    {
        // Any earlier registration is removed first, so the dialog holds one back-key entry at a
        // time.
        if (this.isBackKeySet)
        {
            BackKeyManager.Instance.RemoveFromStack(base.gameObject);
        }
        BackKeyManager.Instance.AddToStack(base.gameObject, callback);
        this.isBackKeySet = true;
    }
}
