/*
 * Shows a debug list of loaded engine objects, grouped by type name with a count and summed
 * runtime memory size. The GetGameObjects coroutine takes a snapshot, tallies it and spreads the
 * work over frames. It stores the sorted result in myList, which OnGUI draws. checkStart is
 * nonzero while a scan runs, and Update starts scans on a timer only when it is zero. Scans start
 * from Update when incremental, from a scene load when not, or from the GUI button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DetectLeaks : MonoBehaviour
{
	/// <summary>
	/// Both the Update timer and the scene-load rescan use this interval.
	/// </summary>
	public float CheckIncrementInSeconds = 1f;
	/// <summary>
	/// When true, Update rescans on every interval and OnGUI hides the manual retrieve button.
	/// </summary>
	public bool CheckPerIncrement = false;
    public bool OrderByCount = true;
	public int FontSize = 15;
	
	private float lastCheck;

	/// <summary>
	/// Acts as a busy flag: zero means no scan is running.
	/// </summary>
	private float checkStart;
	private float elapsedCheckTime;
	/// <summary>
	/// Scan progress; OnGUI shows a progress label while currentObject is below totalObjects.
	/// </summary>
	private int currentObject = 0;
	private int totalObjects = 0;

	private List<KeyValuePair<string, ObjectData>> myList = new List<KeyValuePair<string, ObjectData>>();

    public void Start()
    {         
		// Keeps this component across scene loads so OnLevelWasLoaded can trigger rescans.
		DontDestroyOnLoad(this);

		lastCheck = Time.time;
		StartCoroutine(GetGameObjects());
    }

	public void OnLevelWasLoaded(int i)
	{
		if (!CheckPerIncrement && lastCheck + CheckIncrementInSeconds < Time.time) 
		{
			// Clears the busy flag so the new scan starts from an idle state.
			checkStart = 0f;
			StopAllCoroutines();
			lastCheck = Time.time;
			StartCoroutine(GetGameObjects());
		}
	}

    public void Update()
    {
        if (CheckPerIncrement && lastCheck + CheckIncrementInSeconds < Time.time && checkStart == 0f)
        {
            lastCheck = Time.time;
            StartCoroutine(GetGameObjects());
        }
    }

    private IEnumerator GetGameObjects()
    {
        checkStart = Time.time;

        Object[] objects = FindObjectsOfType(typeof(Object));
        totalObjects = objects.Length;

        //Wait a frame to avoid any lag right after the button pressed.
        yield return null;

        Dictionary<string, ObjectData> dictionary = new Dictionary<string, ObjectData>();

        for (int i = 0; i < objects.Length; i++)
        {
            currentObject = i + 1;

            // An object destroyed during the yielded frame compares equal to null under the
            // engine's overloaded operator, so it is skipped.
            if(objects[i] != null)
            {
                // Groups by full type name, for example "UnityEngine.Texture2D".
                string objectType = objects[i].GetType().ToString();

                if (dictionary.ContainsKey(objectType))
                {
                    dictionary[objectType].Count++;
                    dictionary[objectType].Size += Profiler.GetRuntimeMemorySize(objects[i]);
                }
                else
                {
                    dictionary[objectType] = new ObjectData()
                    {
                        Count = 1,
                        Size = Profiler.GetRuntimeMemorySize(objects[i])
                    };
                }
            }
        }

        //Wait a frame to avoid any lag right after the button pressed.
        yield return null;

        // Copies the pairs into a list so they can be sorted.
        List<KeyValuePair<string, ObjectData>> list = new List<KeyValuePair<string, ObjectData>>(dictionary);
        myList = OrderList(list);

        elapsedCheckTime = Time.time - checkStart;
        // Clearing the flag lets Update start the next incremental scan.
        checkStart = 0f;
    }

    public void OnGUI()
    {
        GUI.skin.label.fontSize = FontSize;
        GUI.skin.button.fontSize = FontSize;
        GUI.skin.label.normal.textColor = Color.white;

        if (GUILayout.Button(string.Format("\n{0} incremental check\n", CheckPerIncrement ? "Disable" : "Enable")))
        {
            CheckPerIncrement = !CheckPerIncrement;
        }

        // The label names the other ordering; toggling re-sorts the existing list without
        // rescanning.
        if (GUILayout.Button(string.Format("\nOrder by {0}\n", OrderByCount ? "Size" : "Count")))
        {
            OrderByCount = !OrderByCount;
            myList = OrderList(myList);
        }

        if(currentObject < totalObjects)
        {
            GUILayout.Label(string.Format("Retrieving object info... ({0}/{1})", currentObject, totalObjects));
        }
		else if (CheckPerIncrement == false && GUILayout.Button("\nRetrieve current objects\n"))
        {
            StartCoroutine("GetGameObjects");
        }

		GUILayout.Label("Time to retrieve: " + elapsedCheckTime);

        foreach (var pair in myList)
        {
            // The n0 format adds thousands separators, for example "UnityEngine.Mesh: 12
            // (1,048,576)".
            GUILayout.Label(string.Format("{0}: {1} ({2:n0})", pair.Key, pair.Value.Count, pair.Value.Size));
        }
    }

    /// <summary>
    /// Sorts the given list in place, largest first, and returns that same list. Comparing next
    /// against first reverses the order, so counts 3 and 7 come out as 7, 3. Ties may end up in any
    /// order.
    /// </summary>
    private List<KeyValuePair<string, ObjectData>> OrderList(List<KeyValuePair<string, ObjectData>> list)
    {
        if (OrderByCount)
        {
            list.Sort(
                delegate(KeyValuePair<string, ObjectData> firstPair,
                KeyValuePair<string, ObjectData> nextPair)
                {
                    return nextPair.Value.Count.CompareTo(firstPair.Value.Count);
                }
            );
        }

        else
        {
            list.Sort(
                delegate(KeyValuePair<string, ObjectData> firstPair,
                KeyValuePair<string, ObjectData> nextPair)
                {
                    return nextPair.Value.Size.CompareTo(firstPair.Value.Size);
                }
            );
        }

        return list;
    }
}

/// <summary>
/// What one type of loaded object adds up to: how many there are and their summed runtime size.
/// </summary>
public class ObjectData
{
    public int Count;
    public long Size;
}
