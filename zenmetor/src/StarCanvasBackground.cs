/*
 * At start, copies the position and size of the scene's camera bounds object onto this
 * RectTransform.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarCanvasBackground : MonoBehaviour {
    public StarUnityScene UnityScene;

	void Start () {
        UnityScene.GetBounds();
        transform.position    = UnityScene.m_CameraBounds.transform.position;
        GetComponent<RectTransform> ().sizeDelta = UnityScene.m_CameraBounds.sizeDelta;
    }
    
    void Update () {
    }
}
