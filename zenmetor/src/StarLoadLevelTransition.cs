/*
 * On scene start, frees unused assets, then runs the game manager's EnterScene coroutine on this
 * component.
 */
using UnityEngine;

public class StarLoadLevelTransition : MonoBehaviour
{
  private void Start()
  {
    Resources.UnloadUnusedAssets();
    this.StartCoroutine(StarGameManager.Instance.EnterScene());
  }
}
