/*
 * Mirrors the first StarRectTransformProxy under the star widget horizontally on click, if the
 * widget controller exists.
 */
using UnityEngine;

public class DecorationFlipper : MonoBehaviour {
    void Start() {
    }

    void Update() {
    }

    public void OnClick() {
        if(StarWidgetController.Exists()) {
            StarRectTransformProxy sp = StarWidgetController.Instance.GetComponentInChildren<StarRectTransformProxy>();
            // Only x is negated, so each click toggles the mirror and a second click restores it.
            sp.transform.localScale = new Vector3(sp.transform.localScale.x * -1f, sp.transform.localScale.y, sp.transform.localScale.z);
        }
    }
}
