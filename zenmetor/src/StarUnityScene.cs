/*
 * Loads the sprite atlases for one level, assigns them to the level's StarLevelImage children and
 * acts as a per-level singleton. Awake collects the image components, claims the singleton slot,
 * hooks CloseScene to the pre-scene-change event and starts LoadSceneAtlas when a folder name is
 * set. The coroutine fills m_SpriteList from numbered asset bundle sub-assets or Resources
 * folders, merges the shared sprites cached on StarSharedAssetLoader, then calls SetLevelImages.
 * CloseScene unloads this level's bundle and OnDestroy drops the sprite references. A static test
 * case walks every listed scene and logs load time, memory and frame rate.
 */
using UnityEngine;
using pellaNo;
using pellaNo.UI;
using System;
using System.Collections.Generic;
using System.Collections;
using AppProtos;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using pellaNo.Manager;

[ExecuteInEditMode()]
public class StarUnityScene : MonoBehaviour
{
    private int fps = 24;
    public String m_FolderName = String.Empty;
    
    public bool m_UseCompressed = false;
    /// <summary>
    /// Filled in Awake with every StarLevelImage under this object, inactive ones included.
    /// SetLevelImages walks this list and skips null entries.
    /// </summary>
    public List<StarLevelImage> m_SceneObjectList;
    
    /// <summary>
    /// Maps sprite name to sprite. LoadSceneAtlas builds it from this level's packs and then the
    /// shared pack, and a level sprite wins over a shared one with the same name.
    /// </summary>
    [HideInInspector]
    private Dictionary<string, Sprite> m_SpriteList = new Dictionary<string, Sprite>();
    
    // if the scene is placed next to another scene, use this to mark the edge of this scene (used only to determine camera bounds)
    public RectTransform m_CameraBounds;

    /// <summary>
    /// Lowercased bundle name chosen in LoadSceneAtlas; CloseScene force-unloads it. It stays empty
    /// until the coroutine reaches that step.
    /// </summary>
    private string currentBundleName = string.Empty;
    
    protected static StarUnityScene s_SUSnstance = null;
    public static StarUnityScene Instance
    {
        get
        {
            // Logs a warning but still returns null when no instance has claimed the slot yet.
            if (s_SUSnstance == null)
            {
                gtLogger.LogWarning("objects", "Singleton never created: StarUnityScene");
            }
            return s_SUSnstance;
        }
    }

    public void Awake()
    {
        // Because of ExecuteInEditMode, Awake also runs in edit mode, so the image list is
        // gathered before the play-mode check.
        m_SceneObjectList.AddRange(gameObject.GetComponentsInChildren<StarLevelImage>(true));
        if (!Application.isPlaying)
        {
            return;
        }
        
        if (s_SUSnstance != null)
        {
            // A second instance on a different object is destroyed at once, so the first level to
            // load keeps the slot.
            if (s_SUSnstance.gameObject != gameObject)
            {
                DestroyImmediate(gameObject);
            }
        }
        else
        {
            s_SUSnstance = this;

            if (StarGameManager.Instance != null && StarGameManager.Instance.EventHandler != null)
            {
                // CloseScene runs before each scene change so that this level's bundle gets
                // unloaded.
                StarGameManager.Instance.EventHandler.AddCallback(ESceneTransition_Type.PreSceneChange, CloseScene, null, true);
            }

            if (!String.IsNullOrEmpty(m_FolderName))
            {
                StartCoroutine(LoadSceneAtlas());
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        if (!Application.isPlaying)
        {
            return;
        }
        
        if (StarHudScript.Instance && Application.isPlaying)
        {
            // Copies the HUD's scale; GetBounds multiplies the bounds size by this scale.
            transform.localScale = StarHudScript.Instance.transform.localScale;
        }
    }

    public Bounds GetBounds()
    {
        // A left-edge pivot (x = 0) is converted to a centred pivot, and the anchored x is shifted
        // by half the width so the rect stays in place; e.g. width 2000 at x 0 becomes x 1000.
        // Later calls see pivot 0.5 and skip this step.
        if(m_CameraBounds.GetComponent<RectTransform>().pivot.x == 0.0f)
        {
            m_CameraBounds.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
            m_CameraBounds.GetComponent<RectTransform>().anchoredPosition = new Vector2(m_CameraBounds.GetComponent<RectTransform>().anchoredPosition.x + m_CameraBounds.GetComponent<RectTransform>().sizeDelta.x / 2.0f, m_CameraBounds.GetComponent<RectTransform>().anchoredPosition.y);
        }
        
        RectTransform levelSize = m_CameraBounds;
        // The bounds are centred at the origin, sized by the marker rect times this object's
        // scale, with a depth of 1.
        return new Bounds(Vector3.zero, new Vector3(levelSize.sizeDelta.x * transform.localScale.x,
                                                    levelSize.sizeDelta.y * transform.localScale.y,
                                                    1.0f));
    }
    
    public int GetFps()
    {
        return fps;
    }

    public float GetWidth()
    {
        // Returns the unscaled width of this object's own rect, unlike GetBounds, which uses
        // m_CameraBounds and applies the scale.
        RectTransform bounds = GetComponent<RectTransform>();
        return bounds.sizeDelta.x;
    }
    
    public string GetLevelName()
    {
        return m_FolderName;
    }

    public IEnumerator LoadSceneAtlas()
    {
        while(StarGameManager.Instance == null)
        {
            yield return null;
        }
        // Paired with RemoveLoadObject at the end, so the load counter stays raised until every
        // sprite has been assigned.
        StarGameManager.Instance.AddLoadObject();

        Sprite[] t_SpritesList = null;

        // attempt to load in asset bundle
        string AssetSize = gtHelpers.GetIs2xDevice () ? ".2x" : ".1x";
        // E.g. folder "Park" on a 2x device gives bundle "park.2x"; the sub-asset names below keep
        // the folder's original case.
        currentBundleName = (m_FolderName + AssetSize).ToLower();
        if (gtGameManager.instance != null && StarAssetBundleManager.Instance != null && StarAssetBundleManager.Instance.DoesAssetBundleExist(currentBundleName))
        {
            yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(currentBundleName, true));
        }

        int multipack_index = 0;
        // Loads packs folder_0, folder_1 and so on in turn. Each is taken from the bundle first,
        // or else from Resources under LevelImagesInBuild/source or source_2x. The loop stops at
        // the first index that yields no sprites from either place.
        while (true) {
            t_SpritesList = StarAssetBundleManager.Instance.LoadSubAssets<Sprite> (currentBundleName, m_FolderName + "_" + multipack_index);

            if (t_SpritesList == null || t_SpritesList.Length == 0) {
                string t_AtlasPath = string.Empty;

                t_AtlasPath = "LevelImagesInBuild/";

                if (gtHelpers.GetIs2xDevice()) {
                    t_AtlasPath += "source_2x/";
                }
                else {
					t_AtlasPath += "source/";
                }

                t_AtlasPath += m_FolderName + "/" + m_FolderName + "_" + multipack_index;

                t_SpritesList = Resources.LoadAll<Sprite>(t_AtlasPath);
            }

            if (t_SpritesList == null || t_SpritesList.Length == 0) {
                break;
            }

            foreach (Sprite sprite in t_SpritesList) {
                // Dictionary.Add throws on a repeated key, so sprite names must be unique across
                // all of the level's packs.
                m_SpriteList.Add(sprite.name, sprite);
            }

            multipack_index ++;
        }

        yield return null;

        // Load up shared backgrounds if we haven't done already
        AssetSize = gtHelpers.GetIs2xDevice () ? ".2x" : ".1x";
        string sharedBundleName = ("shared" + AssetSize).ToLower();
        // The shared pack is loaded once and cached on StarSharedAssetLoader for later levels; an
        // empty cached result is loaded again.
        if (StarGameManager.Instance.GetComponent<StarSharedAssetLoader>().m_SharedSpritesList == null || StarGameManager.Instance.GetComponent<StarSharedAssetLoader>().m_SharedSpritesList.Length == 0)
        {
            if (gtGameManager.instance != null && StarAssetBundleManager.Instance != null && StarAssetBundleManager.Instance.DoesAssetBundleExist(sharedBundleName))
            {
                yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(sharedBundleName, true));
            }
            t_SpritesList = StarAssetBundleManager.Instance.LoadSubAssets<Sprite>(sharedBundleName, "shared_0");
            
            if (t_SpritesList == null || t_SpritesList.Length == 0)
            {
                string t_AtlasPath = string.Empty;
                
                t_AtlasPath = "LevelImagesInBuild/";
                
                if (gtHelpers.GetIs2xDevice())
                {
                    t_AtlasPath += "source_2x/";
                }
                else
                {
					t_AtlasPath += "source/";
                }
                
                t_AtlasPath += "shared/shared_0";
                
                t_SpritesList = Resources.LoadAll<Sprite>(t_AtlasPath);
            }
            
            StarGameManager.Instance.GetComponent<StarSharedAssetLoader>().m_SharedSpritesList = t_SpritesList;
        }
        
        foreach (Sprite sprite in StarGameManager.Instance.GetComponent<StarSharedAssetLoader>().m_SharedSpritesList)
        {
            // Shared sprites are added only for names the level did not already supply.
            if(!m_SpriteList.ContainsKey(sprite.name))
            {
                m_SpriteList.Add(sprite.name, sprite);
            }
        }

        SetLevelImages();

        StarGameManager.Instance.RemoveLoadObject();
    }

    public void SetLevelImages()
    {
        foreach(StarLevelImage levelImage in m_SceneObjectList)
        {
            if (levelImage == null)
            {
                continue;
            }

            // Images whose sprite name is missing from the atlas are left unchanged.
            if (m_SpriteList.ContainsKey(levelImage.m_SpriteName))
            {
                levelImage.InitImage(m_SpriteList[levelImage.m_SpriteName]);
            }
        }
    }
    
    public void CloseScene(gtEvent sceneChangedEvt = null)
    {
        // Acts only when the event carries a string as user data; any other event leaves the
        // bundle loaded.
        if (sceneChangedEvt == null || sceneChangedEvt.UserData == null || !(sceneChangedEvt.UserData is String))
        {
            return;
        }

        StarAssetBundleManager.Instance.unloadAssetBundleForce(currentBundleName, true);
    }

	public void OnDestroy()
	{
        // Clears the sprite on every child Image, inactive ones included, and then empties the
        // lookup, so neither keeps holding the atlas sprites.
        foreach(UnityEngine.UI.Image img in gameObject.GetComponentsInChildren<UnityEngine.UI.Image>(true))
        {
            img.sprite = null;
        }

        m_SpriteList.Clear ();
	}

    public static void StarRegisterTestCase()
    {
        // Registers SceneStats as the scene test case.
        StarTestProcess.AddTestCase(StarTestProcess.TESTCASES.TEST_SCENE, SceneStats, "runs through all scenes and records stats");
    }

    private static IEnumerator SceneStats()
    {
        // disable all characters for increased performance
        StarSpineComponent.disableCharacters = true;

        // Scene names come, in order, from the list "location_info:scene".
        int sceneCount = gtVariableTable.ListManager.GetListSize("location_info:scene");
        for (int i = 0; i < sceneCount; i++)
        {
            string sceneName = gtVariableTable.ListManager.GetItemAtIndex("location_info:scene", i);
            Scene nextScene = SceneManager.GetSceneByName(sceneName);

            // GetSceneByName finds only loaded scenes, so a listed scene is skipped unless it is
            // already loaded or has a "<name>_scene" asset bundle.
            if (!nextScene.IsValid() && !StarAssetBundleManager.Instance.DoesAssetBundleExist(sceneName + "_scene"))
            {
                continue;
            }

            // trigger a scene change then capture stats once the scene has changed

            gtGameManager.StartSceneTransition(sceneName);

            float memUsage = 0.0f;
            float frameRate = 0.0f;
            int sampleCount = 3;

            // Load time is measured in real seconds from the transition request until inTransition
            // reports false, including the frame waited below.
            float loadSceneTime = Time.realtimeSinceStartup;                
            yield return null; // wait a frame so transition has officially started

            while (StarGameManager.Instance.inTransition())
            {
                yield return null;
            }
            loadSceneTime = Time.realtimeSinceStartup - loadSceneTime;

            // Takes three samples, a second apart. Each adds the total allocated memory and the
            // frame rate 1/deltaTime from the frame after a yield. E.g. deltas of 0.02, 0.025 and
            // 0.05 give 50, 40 and 20, logged as an average of about 36.7.
            for (int samples = 0; samples < sampleCount; ++samples)
            {
                memUsage += (float)UnityEngine.Profiler.GetTotalAllocatedMemory();

                // wait two frames to sample the frame delta
                float deltaTime = Time.deltaTime;
                yield return null;
                deltaTime = Time.deltaTime;
                frameRate += 1.0f / deltaTime;

                // wait a few seconds for memory to populate
                yield return new WaitForSeconds(1.0f);
            }

            StarTestProcess.TestLog("Scene:[" + sceneName + "] LoadTime:[" + loadSceneTime.ToString() + "] MemUsage:[" + (memUsage / (float)sampleCount) + "] FrameRate:[" + (frameRate / (float)sampleCount) + "]");
        }

        // Characters are turned back on only after every listed scene has been measured, and the
        // test always reports success.
        StarSpineComponent.disableCharacters = false;

        StarTestProcess.TestFinish(result: true);
        yield break;
    }
}
