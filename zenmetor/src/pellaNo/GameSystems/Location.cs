using UnityEngine;

using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using System.Collections;

namespace pellaNo.GameSystems
{
[System.Serializable]
public class Cost {
    public string costType;
    public string extra;
    public int amount;
    [HideInInspector]public bool showCost;
}

[System.Serializable]
public class LocationData{
    public LocationData(bool _isDLCLocation)
    {
        isDLCLocation = _isDLCLocation;
        unitySceneName = "dlc location";
    }

    public LocationData(string _unitySceneName)
    {
        unitySceneName = _unitySceneName;
    }

    [SerializeField]
    private string stringManagerKey = string.Empty;

    // The name of the unity scene for this location
    [SerializeField]
    private string unitySceneName;

    // The name of the location, used for display purposes
    [SerializeField]
    private string locationName = string.Empty;

    public string LocationName
    {
        get
        {
            if(gtScriptableObject<gtStringManager>.Exists() && 
                !string.IsNullOrEmpty(stringManagerKey) &&
                gtScriptableObject<gtStringManager>.Instance.ContainsKey(stringManagerKey))
                return gtScriptableObject<gtStringManager>.Instance[gtHelpers.Hash(stringManagerKey)];

            return locationName;
        }
        set
        {
            locationName = value;
        }
    }

    // The lowest level required to visit this area
    public int levelReq;

    // The name of the variable the must be set to 1 to visit this area (optional)
    public string	varLock;

    // The name of a variable, when set to 1, causes this location to show on the world map (optional)
    public string varVisible;

    public Cost[] locationEntranceCosts;
    public string[] locationProjects;

    [HideInInspector]public bool locked;

    [HideInInspector]public bool isDLCLocation;
    [HideInInspector]public bool showLocation;
    [HideInInspector]public bool showEntranceCost;
    [HideInInspector]public bool showProjects;
    [HideInInspector]public bool sceneSaveDisabled;

    public string GetUnitySceneName()
    {
        return unitySceneName;
    }
}

public class Location : MonoBehaviour{
	public StarUnityScene mainUnityScene;
	public AudioClip[] locationAudio;

	[HideInInspector]
	public bool hasActiveProject;

    private string sceneName;
    public string SceneName
    {
        get { return sceneName; }
    }

    private string locationName;
    public string LocationName
    {
        get { return locationName; }
    }

    public void Awake()
    {
        // Only relevant in editor, test mode mainly, but level edits should be used with some configured game stuff, so this is safe
        if (!Application.isPlaying)
        {
            if (gtGameManager.instance == null)
                gtGameManager.CreateGameManager();
        }

        gtGameManager.currentLocation = this;

        if (mainUnityScene == null)
        {
            gtLogger.LogWarning("Location", "Attempting to add scene now");
            mainUnityScene = (StarUnityScene)FindObjectOfType(typeof(StarUnityScene));
        }

		Location[] locations = FindObjectsOfType<Location> ();
		if(locations != null && locations.Length > 1)
		{
			for (int i = 0; i < locations.Length; i++)
			{
				if (locations [i] != this)
					Destroy (locations [i].gameObject);
			}
		}

        sceneName = Application.loadedLevelName;

        LocationData locationData = null;
        if (!string.IsNullOrEmpty(sceneName))
            locationData = gtGameManager.GetLocationDataFromSceneName(sceneName);
        else
        {
            locationName = "--Scene name is empty--";
            gtLogger.LogWarning("game", "The scene that this location is in has no name! Save this scene and add it to the scene list in Unity's build settings");
            return;
        }

        if (locationData != null)
            locationName = locationData.LocationName;
        else
        {
            locationName = "--No game manager location found: " + sceneName + "--";
            return;
        }

        hasActiveProject = gtVariableTable.GetValue(gtHelpers.Hash("has_project")) == 1;
    }

    public void Start()
    {
        if (gtSingleton<QuestDataManager>.Exists())
            gtSingleton<QuestDataManager>.Instance.GoalProgressCheck(gtHelpers.Hash("location"), gtHelpers.Hash(sceneName), 0, 0);

        StartCoroutine(SceneLoaded());
    }

    IEnumerator SceneLoaded()
    {
        yield return null;
        StarGameManager.Instance.LocationObjectLoaded();
    }

    // Generic check to see if current location has a 3d scene to play or not
    public bool HasScene()
	{
		if (mainUnityScene)
			return true;

		return false;
	}

	// Scene bounds for 3d scene camera
	public Bounds GetSceneBounds()
	{
		if (mainUnityScene)
			return mainUnityScene.GetBounds();		
		
		return new Bounds();
	}

	// Scene camera lerping pos
    public Vector2 GetScenePos()
	{
		if (mainUnityScene)
			return mainUnityScene.m_CameraBounds.GetComponent<RectTransform>().anchoredPosition; 

		return Vector2.zero;
	}

	public virtual void ExitLocation()
	{
	}
}
}
