/*
 * Wraps the SceneCamera singleton with clamped, eased zooming and parallax-aware panning. p_SCam
 * is only set in Start, so the other methods need Start to have run first; isSceneCamValid reports
 * whether it has.
 */
using pellaNo.Objects;
using pellaNo.UI;
using pellaNo.Utilities;
using UnityEngine;
using pellaNo;

public class StarChatCamera : MonoBehaviour {
    float   curZoom;
    float   goalZoom;

    float   zoomTime;
    float   zoomT;

    bool    isZooming;
    
    readonly int MAX_ZOOM = 250;
    
    SceneCamera     p_SCam;

    public bool isSceneCamValid () {
        return p_SCam != null;
    }
    
    /// <summary>
    /// Forces z to the camera's current depth, so only x and y change.
    /// </summary>
    public void PanCameraTo (Vector3 panTarget, float panTime, bool keepInBounds = true) {
        panTarget.z = p_SCam.transform.position.z;
        p_SCam.PanCameraTo (panTarget, panTime, keepInBounds);
    }

    /// <summary>
    /// y comes from yOverride, which defaults to 0; the -1 depth is replaced in PanCameraTo.
    /// </summary>
    public void PanCameraToParallaxObj (GameObject parallaxObj, float panTime, float offset = 0f, float yOverride = 0f, bool keepInBounds = true) {
        float panX = StarParallaxHelper.GetCameraParallaxPosX (p_SCam.transform.position.x, parallaxObj, offset);
        PanCameraTo (new Vector3 (panX, yOverride, -1), panTime, keepInBounds);
    }

    /// <summary>
    /// Clamps the goal into the range 0 to 250 and leaves the animation to Update.
    /// </summary>
    public void SetZoom (float zoom, float time) {
        if (zoom > MAX_ZOOM) {
            zoom = MAX_ZOOM;
        }

        if (zoom < 0) {
            zoom = 0;
        }

        zoomT       = 0;
        zoomTime    = time;
        goalZoom    = zoom;
        
        isZooming   = true;
    }

    public void IncrementZoom (float zoom) {
        curZoom += zoom;
        
        if (curZoom < 0) {
            curZoom = 0;
        }

        if (curZoom > MAX_ZOOM) {
            curZoom = MAX_ZOOM;
        }

        p_SCam.SetZoom (curZoom);
    }

    public void Start () {
        p_SCam = SceneCamera.Instance;
    }

    public void Update () {
        if (isZooming) {
            if (zoomT < zoomTime) {
                zoomT += Time.deltaTime;
                float easeT = gtMath.EaseInEaseOut(zoomT / zoomTime);
                // Each frame moves curZoom by the eased fraction of the remaining gap. For
                // example, current 0, goal 100 and easeT 0.2 give 20. With time 0, the first
                // Update snaps straight to the goal.
                IncrementZoom ((goalZoom - curZoom) * easeT);
            }
            else {
                curZoom = goalZoom;
                p_SCam.SetZoom (curZoom);
                isZooming = false;
            }
        }
    }
}
