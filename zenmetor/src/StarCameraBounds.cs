/*
 * Removes the child Image once the game is playing, so it shows only in the editor.
 */
using pellaNo;
using pellaNo.Objects;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class StarCameraBounds : MonoBehaviour {
    void Start () {
        if (Application.isPlaying && gameObject.GetComponentInChildren<Image>()) {
            Destroy(gameObject.GetComponentInChildren<Image>());
        }
    }
}
