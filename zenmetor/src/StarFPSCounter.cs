/*
 * Frame-time overlay for debug builds. One persistent instance smooths the frame time, and while
 * the static enableFPS flag is set it draws milliseconds and frames per second as a dark red
 * label.
 */
using UnityEngine;
using pellaNo.Objects;

public class StarFPSCounter : MonoBehaviour
{
	private float deltaTime = 0.0f;
	
	public static bool enableFPS = false;
	private static bool starFPSExists;

    /// <summary>
    /// Only the first instance in a debug build survives scene loads; later instances, and every
    /// instance in a release build, remove this component.
    /// </summary>
    void Start()
    {
        if(Debug.isDebugBuild && !starFPSExists)
        {
            DontDestroyOnLoad(transform);
            starFPSExists = true;
        }
        else 
        {
            Destroy(this);
        }
    }

	void OnGUI()
	{
		// Exponential smoothing: each call moves the value 10% toward the latest frame time, so a
		// smoothed 0.020 and a 0.030 frame give 0.021.
		deltaTime += (Time.deltaTime-deltaTime)*0.1f;
        
        if(Debug.isDebugBuild && enableFPS)
        {
            int w = Screen.width, h = Screen.height;
	            
            GUIStyle style = new GUIStyle();
	
            Rect rect = new Rect(0, h/6, w, h * 2 / 75);
            style.alignment = TextAnchor.UpperLeft;
            style.fontSize = h * 2 / 75;
            style.fontStyle = FontStyle.Bold;
            style.normal.textColor = new Color (0.5f, 0f, 0.0f, 1.0f);
            float msec = deltaTime * 1000.0f;
            float fps = 1.0f / deltaTime;
            string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
            GUI.Label(rect, text, style);
        }
	}
}
