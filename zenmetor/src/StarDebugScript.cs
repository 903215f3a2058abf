/*
 * OpenDebug displays the gtDebugConsole; Start and Update do nothing.
 */
using pellaNo.gtDebug;
using UnityEngine;

public class StarDebugScript : MonoBehaviour
{
  private void Start()
  {
  }

  private void Update()
  {
  }

  public void OpenDebug()
  {
    gtDebugConsole.Display();
  }
}
