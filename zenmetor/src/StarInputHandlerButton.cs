/*
 * In Start, registers this object's Button with the game manager's StarInputHandler, so it follows
 * the global enable and disable.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarInputHandlerButton : MonoBehaviour
{
  private void Start()
  {
    StarGameManager.Instance.GetComponent<StarInputHandler>().RegisterButton(this.GetComponent<Button>());
  }

  private void Update()
  {
  }
}
