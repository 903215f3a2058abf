/*
 * In Awake the object is deactivated when chinaActiveState is true.
 */
using UnityEngine;

public class StarChinaToggleActive : MonoBehaviour
{
  public bool chinaActiveState;

  private void Awake()
  {
    this.gameObject.SetActive(!this.chinaActiveState);
  }
}
