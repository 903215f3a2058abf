/*
 * Opens and closes a travel window by sliding it between its starting height and y 62, and builds
 * the window once in Start. A toggle is ignored until the slide's callback sets toggleFinished.
 * open flips right after a slide starts, so the callback hides the window only after a close.
 */
using UnityEngine;
using UnityEngine.UI;
using pellaNo.UI;
using pellaNo;
using pellaNo.Manager;

public class StarTravelButton : MonoBehaviour {

  public GameObject travelWindow;
  private bool open = false;
  private float travelWindowStartPos;
  private bool toggleFinished = true;

  public UnityEngine.UI.Button rootButton;

  public void ToggleTravelWindow(){
    if (toggleFinished == false ) return;

    toggleFinished = false;

    if(open == true){
      Close();
    }else{
      Open();
    }
    open = !open;
  }

  /// <summary>
  /// Runs when either slide ends. Hiding waits until this point so the window stays visible while
  /// it slides back.
  /// </summary>
  public void ToggleFinished(gtEvent e) {
    if (!open) {
      travelWindow.SetActive(false);
    }
    toggleFinished = true;
  }

  public void Close() {
    gtTweener.AddTween(travelWindow.GetComponent<gtImage>(), 500, gtTweener.EProgressStyle.EaseInOut, true, true)
      .TweenYRect(travelWindowStartPos)
      .WithCallback(ToggleFinished, null);
    BackKeyManager.Instance.RemoveFromStack(travelWindow);
  }

  public void Open() {
    GetComponent<StarInputHandlerWindow>().CloseOtherWindows();

    travelWindow.SetActive(true);
    gtTweener.AddTween(travelWindow.GetComponent<gtImage>(), 500, gtTweener.EProgressStyle.EaseInOut, true, true)
      .TweenYRect(62f)
      .WithCallback(ToggleFinished, null);
    // Registering ToggleTravelWindow lets the back key close the window, and Close removes that
    // entry.
    BackKeyManager.Instance.AddToStack(travelWindow, ToggleTravelWindow);
  }

	private void Start() {
    travelWindow.GetComponent<StarTravelWindow>().CreateTravelWindow();
    travelWindow.SetActive(false);
    travelWindowStartPos = travelWindow.GetComponent<RectTransform>().anchoredPosition.y;
	}

  private void Update(){

    // When the is_outside variable is 0, the button is greyed out and disabled.
    if(gtVariableTable.GetValue("is_outside") == 0){
      gameObject.GetComponent<Image>().color = new Color((141.0f/255.0f),(141.0f/255.0f),(141.0f/255.0f));
      rootButton.enabled = false;
    }else{
      gameObject.GetComponent<Image>().color = new Color((255.0f/255.0f),(255.0f/255.0f),(255.0f/255.0f));
      rootButton.enabled = true;
    }

  }
}
