/*
 * Central switch for blocking player input. Registered buttons are kept in a set and made
 * interactable or not together. disabledButtons remembers the current state so that buttons
 * registered later start out matching it. Windows register a close event under their hashed name,
 * and CloseWindows invokes every one except the caller's. Blocking the screen scales a blocker
 * object up, marks the scene camera as a HUD camera to stop scrolling, and pauses reward
 * autotrigger. Enabling the screen reverses all three. Level loads clear both registries.
 */
using pellaNo;
using pellaNo.Collections;
using pellaNo.Manager;
using pellaNo.Objects;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class StarInputHandler : MonoBehaviour
{
  /// <summary>
  /// A HashSet means a button registered twice is still toggled only once.
  /// </summary>
  private HashSet<Button> buttons = new HashSet<Button>();
  private GameObject inputBlocker;
  public bool disabledButtons;
  public bool wasHudCamera;
  /// <summary>
  /// Close events are keyed by the hash of the window name, not by the name itself.
  /// </summary>
  private gtHashTable<UnityEvent> functions = new gtHashTable<UnityEvent>();

  private void OnLevelWasLoaded(int level)
  {
    // Registrations from the previous scene are dropped here; the new scene's components register
    // again in their Start.
    this.buttons.Clear();
    this.functions.Clear();
  }

  private void Start()
  {
  }

  private void Update()
  {
  }

  public void SetInputBlocker(GameObject blocker)
  {
    this.inputBlocker = blocker;
  }

  public void RegisterButton(Button button)
  {
    this.buttons.Add(button);
    // A late-registering button takes on the current global state.
    if (this.disabledButtons)
      button.interactable = false;
    else
      button.interactable = true;
  }

  public void RegisterWindow(string name, UnityEvent closeFunction)
  {
    this.functions.Add(gtHelpers.Hash(name), closeFunction);
  }

  public void EnableAll()
  {
    this.EnableScreen();
    this.EnableButtons();
  }

  public void DisableAll()
  {
    this.DisableScreen();
    this.DisableButtons();
  }

  public void DisableScreen()
  {
    this.DisableScrolling();

    if (this.inputBlocker != null)
      this.inputBlocker.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
    // The reward manager is optional; without it, only the blocker and scrolling change.
    if (!gtStaticComponent<gtRewardManager>.Exists())
      return;
    gtStaticComponent<gtRewardManager>.Instance.PauseRewardAutotrigger(true);
  }

  public void EnableScreen()
  {
    this.EnableScrolling();
    if (this.inputBlocker != null)
      this.inputBlocker.GetComponent<RectTransform>().localScale = new Vector2(0f, 0f);
    if (!gtStaticComponent<gtRewardManager>.Exists())
      return;
    gtStaticComponent<gtRewardManager>.Instance.PauseRewardAutotrigger(false);
  }

 

  public void DisableScrolling()
  {
    SceneCamera instance = SceneCamera.Instance;
    if (instance == null)
      return;
    // Marking the camera as a HUD camera is how scrolling is stopped; EnableScrolling sets it back
    // to false.
    instance.isHudCamera = true;
  }

  public void EnableScrolling()
  {
    SceneCamera instance = SceneCamera.Instance;
    if (instance == null)
      return;
    instance.isHudCamera = false;
  }
  
  public void DisableButtons()
  {
    // The flag is kept so that buttons registered afterwards also start disabled.
    this.disabledButtons = true;
    foreach (Button button in this.buttons)
      button.interactable = false;
  }

  public void EnableButtons()
  {
    this.disabledButtons = false;
    foreach (Button button in this.buttons)
      button.interactable = true;
  }

  public void CloseAll(string closer)
  {
    this.CloseWindows(closer);
  }

  public void CloseWindows(string closer)
  {
    foreach (int key in this.functions.Keys)
    {
      // Example: with "shop" and "map" registered, CloseWindows("shop") invokes only map's event.
      // An unregistered closer closes every window.
      if (key != gtHelpers.Hash(closer))
        this.functions[key].Invoke();
    }
  }
}
