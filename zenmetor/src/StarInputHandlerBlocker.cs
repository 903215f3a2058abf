/*
 * In Start, registers its own GameObject as the input blocker with the game manager's
 * StarInputHandler.
 */
using UnityEngine;

public class StarInputHandlerBlocker : MonoBehaviour
{
  private void Start()
  {
    StarGameManager.Instance.GetComponent<StarInputHandler>().SetInputBlocker(this.gameObject);
  }

  private void Update()
  {
  }
}
