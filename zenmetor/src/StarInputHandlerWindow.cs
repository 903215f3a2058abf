/*
 * Registers the close event under windowName in Start. CloseOtherWindows makes the shared
 * StarInputHandler run every other registered window's close event and leaves this one open.
 */
using UnityEngine;
using UnityEngine.Events;

public class StarInputHandlerWindow : MonoBehaviour
{
  public UnityEvent close;
  public string windowName;

  private void Start()
  {
    StarGameManager.Instance.GetComponent<StarInputHandler>().RegisterWindow(this.windowName, this.close);
  }

  private void Update()
  {
  }

  public void CloseOtherWindows()
  {
    StarGameManager.Instance.GetComponent<StarInputHandler>().CloseAll(this.windowName);
  }
}
