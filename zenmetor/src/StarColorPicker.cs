/*
 * Abstract base that fans colorOptions out sideways from this object and pulls them back.
 * Subclasses fill colorOptions and handle selection. isShowing makes repeated show or hide calls
 * do nothing.
 */
using UnityEngine;
using pellaNo;
using pellaNo.Manager;

public abstract class StarColorPicker : MonoBehaviour {

    protected StarColorOption[] colorOptions;

    bool isShowing;

    public int facingOverride;
    
    protected abstract void SetupColorOptions ();

    public abstract void OnSelectColor (gtEvent colorSelect);

    public void Awake () {
    }
    
    public virtual void ShowOptions () {
        if (isShowing) { return; }
        if (colorOptions == null || colorOptions.Length == 0) { return; }
        isShowing = true;
        
        Bounds sceneBounds = gtGameManager.currentLocation.GetSceneBounds();
        float   btnDist = 107.0f;
        float   dir;
        
        // With no override, the fan opens away from the scene's centre: an object right of centre
        // fans leftwards.
        if (facingOverride == 0) {
            dir = transform.position.x > sceneBounds.center.x ? -btnDist : btnDist;
        }
        else {
            if (facingOverride > 0) {
                dir = btnDist;
            }
            else {
                dir = -btnDist;
            }
        }

        // Every button starts at (0, 107) and tweens its x to i times dir. For example, i 2 and
        // dir -107 give -214, so button 0 stays in place.
        for (int i = 0; i < colorOptions.Length; ++i) {
            colorOptions [i].transform.localPosition = new Vector3 (0, btnDist, 0);
            colorOptions [i].gameObject.SetActive (true);
            
            var colorTween = gtTweener.AddTween (colorOptions [i], 300, gtTweener.EProgressStyle.Linear);
            colorTween.TweenX (i * dir);
        }
    }

    public void HideOptions () {
        if (!isShowing) { return; }
        if (colorOptions == null || colorOptions.Length == 0) { return; }        
        isShowing = false;

        // Tweens back to x 0; RemoveOptionButton then deactivates each button when its tween ends.
        for (int i = 0; i < colorOptions.Length; ++i) {
            var colorTween = gtTweener.AddTween (colorOptions [i], 300, gtTweener.EProgressStyle.Linear);
            colorTween.TweenX (0).WithCallback (RemoveOptionButton);
        }
    }

    public void RemoveOptionButton (gtTweenEvent pEvent) {
        if (pEvent.Target != null) {
            pEvent.Target.gameObject.SetActive (false);
        }
    }
}
