/*
 * Navigation button that, while playing on a device reported as 2x, resizes its child
 * "button_canvas" every frame to match the HUD's scale.
 */
using UnityEngine;
using pellaNo.GameSystems;

[ExecuteInEditMode]
public class StarNavigationButton : NavigationButton
{
	// Use this for initialization
    void Start () {
        base.Start();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (gtHelpers.GetIs2xDevice() == true && Application.isPlaying)
        {
            Transform t = transform.Find("button_canvas");
            if (t && StarHudScript.Instance)
            {
                t.localScale = StarHudScript.Instance.transform.localScale;
            }
        }
	}
}
