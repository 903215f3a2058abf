/*
 * Component whose Start and Update are empty, so it does nothing.
 */
using UnityEngine;

public class StarGameCenterManager : MonoBehaviour
{
  private void Start()
  {
  }

  private void Update()
  {
  }
}
