/*
 * Memory monitor for debug builds. One persistent instance samples Mono heap sizes each frame and
 * counts collections by watching the used size drop. On request it draws the figures, or calls a
 * native memory report once.
 */
using UnityEngine;
using pellaNo.Objects;
using System.Runtime.InteropServices;

public class StarMemDebug : MonoBehaviour
{ 
    static public bool showHeapDebug = false;
	static public bool showIOSDebug = false;
    static private bool starMemDebugExists;
	
	uint heapUsed = 0;
	uint heapReserved = 0;
	int gcCount = 0;
	int gcFramesSinceLast = 0;
	int gcAvgFramesSinceLast = 0;

	/// <summary>
	/// Native function linked into the app binary, since __Internal resolves to statically linked
	/// code on iOS.
	/// </summary>
	[DllImport("__Internal")]
    private static extern void report_memory();

    void Start()
    {
        if(Debug.isDebugBuild && !starMemDebugExists)
        {
            DontDestroyOnLoad(transform);
            starMemDebugExists = true;
        }
        else 
        {
            Destroy(this);
        }
    }
	
	// Update is called once per frame
	void Update ()
	{
		// A drop in used heap since the last frame counts as a collection. The average is frames
		// since start divided by collections, so 900 frames and 3 collections give 300.
		if(Profiler.GetMonoUsedSize() < heapUsed)
		{
			gcCount++;
			gcAvgFramesSinceLast = Time.frameCount / gcCount;
			gcFramesSinceLast = 0;
		}
		
		heapReserved = Profiler.GetMonoHeapSize();
		heapUsed = Profiler.GetMonoUsedSize();
		gcFramesSinceLast++;
	}
	
	
	void OnGUI()
	{
		if(showIOSDebug)
		{
			// One-shot: the flag is cleared so the report runs once per request.
			report_memory();
			showIOSDebug = false;
		}

        if(showHeapDebug)
        {
            int w = Screen.width, h = Screen.height;
	            
            GUIStyle style = new GUIStyle();
	
            // The label starts a sixth of the way down the screen, with height and font size 2/75
            // of screen height, so a 1500-pixel screen gives 250 and 40.
            Rect rect = new Rect(0, h/6, w, h * 2 / 75);
            style.alignment = TextAnchor.UpperLeft;
            style.fontSize = h * 2 / 75;
            style.fontStyle = FontStyle.Bold;
            style.normal.textColor = new Color (0.5f, 0f, 0.0f, 1.0f);
            string text = string.Format("Mono Heap Used: {0} \nMono Heap Reserved: {1} \nFrames Since Last GC {2} \n Avg Frames For GC {3} ", heapUsed, heapReserved, gcFramesSinceLast, gcAvgFramesSinceLast);
            GUI.Label(rect, text, style);
        }
	}
}
