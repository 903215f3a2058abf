/*
 * Keeps a catalog of known bundles by file name and a separate table of bundles loaded into
 * memory. Entries move from the first to the second by downloading or reading them. Callers
 * register entries with AddAvailableAssetBundle, then run a LoadAssetBundle coroutine, which
 * fetches the URL plus ".bytes" in up to four attempts using a CRC parsed from the entry's
 * checksum. LoadAssetBundleFromBytes covers in-memory data. Loaded bundles are read through the
 * LoadAsset-style methods and released by the unload methods, which skip persistent entries unless
 * forced. The callback coroutines load, extract, unload, then call back, in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

//
// Manager for AssetBundles.
//
// There are two main responsibilities for AssetBundleManager:
// -	Download the AssetBundles for each level's scene
// -	Manage and locat all AssetBundles
// AssetBundleManager has been set up to be usable with no additional work required.
//
// The AssetBundleManager is a singleton MonoBehaviour, and will persist for the lifetime of the application.
//
// AssetBundle lifetimes
//
// AssetBundles are downloaded asynchronously by the need of the scene
//
// AssetBundles should not be kept open persistently, as this would preclude the ability to download
// new AssetBundles for new levels - which may _need_ to persist so we can have local caches loaded
//
// A few notes on ref count gotcha's	:
// AssetBundles crossreference each other - i.e. if an asset in one bundle references a sprite in another bundle,
// the second bundle will have its AssetBundle ref count increased.  The ref count for that AssetBundle will not
// go to 0 until the first is unloaded.
//
public class StarAssetBundleManager : MonoBehaviour
{	
	// Record any ABO that have been loaded into memory
	// Now it will be a list of all keys for future developments
	private Dictionary<string, StarAssetBundleObject>    m_availiableAssetBundles	= new Dictionary<string, StarAssetBundleObject>();
	/// <summary>
	/// Loaded bundles keyed by file name; a present key is what every load path checks to treat a
	/// bundle as already loaded, while the catalog only records what may be loaded.
	/// </summary>
	private Dictionary<string, StarLoadedAssetBundleObject> m_loadedAssetBundles	= new Dictionary<string, StarLoadedAssetBundleObject>();

	//Used if any of the optional systems are initialized.
	private List<string> DownloadQueue = new List<string>();
	/// <summary>
	/// Only stored and returned by the version accessors; stays empty until SetAssetBundleVersion
	/// is called.
	/// </summary>
	private string m_bundleVersion = String.Empty;

	#region Internal classes

	// Used for containing our AssetBundles.
	private class StarLoadedAssetBundleObject
	{
		/// <summary>
		/// When true, unloadAssetBundle and unloadAll leave the entry in place; only the Force
		/// variants release it.
		/// </summary>
		public bool         m_bundlePersist = false;
		public AssetBundle  m_bundleObject = null;
		public string 	    m_fileName = String.Empty;
		
		public StarLoadedAssetBundleObject(string p_fileName,AssetBundle p_bundleObject, bool p_bundlePersist)
		{
			m_bundleObject	= p_bundleObject;
			m_bundlePersist	= p_bundlePersist;
			m_fileName		= p_fileName;
		}
		/// <summary>
		/// Leaves m_bundlePersist false, so bundles stored by DownloadAssetBundle are always
		/// unloadable.
		/// </summary>
		public StarLoadedAssetBundleObject(string p_fileName,AssetBundle p_bundleObject)
		{
			m_bundleObject	= p_bundleObject;
			m_fileName		= p_fileName;
		}

	}

	// Used for containing our Loaded AssetBundles.
	public class StarAssetBundleObject
	{	
		public Hash128  m_Version;
		public bool 	m_Local = false;
		public bool 	m_Downloaded = false;
		/// <summary>
		/// Set while a LoadAssetBundle coroutine fetches this entry; other callers for the same
		/// entry wait frame by frame instead of starting a second fetch.
		/// </summary>
		public bool		m_inProgress = false;
		public string 	m_fileName	= String.Empty;
		public string 	m_URL		= String.Empty;
		/// <summary>
		/// Must parse as an unsigned 32-bit decimal; it becomes the CRC for the download, and a
		/// failed parse makes both load paths stop with nothing loaded and no error shown.
		/// </summary>
		public string 	m_Checksum	= String.Empty;
	}
    #endregion	
    #region Functional methods
    /// <summary>
    /// Decremented by DownloadAssetBundle when it finishes, hits a bad checksum or finds a null
    /// entry; its unknown-name exit leaves the count unchanged.
    /// </summary>
    private int downloadsInProgress;
    private int maxDownloads = 5;
    protected static StarAssetBundleManager s_ABMInstance = null;

    /// <summary>
    /// Logs a warning and returns null until some instance's Awake has run.
    /// </summary>
    public static StarAssetBundleManager Instance
    {
        get
        {
            if (s_ABMInstance == null)
                gtLogger.LogWarning("objects", "Singleton never created: StarAssetBundleManager");

            return s_ABMInstance;
        }
    }

    /// <summary>
    /// The first instance claims the singleton and sets up caching. A later instance on a different
    /// GameObject destroys that whole GameObject at once; a second component on the singleton's own
    /// GameObject stays but is neither registered nor initialized.
    /// </summary>
    public void Awake()
    {
        if (s_ABMInstance)
        {
            if (s_ABMInstance.gameObject != this.gameObject)
                DestroyImmediate(this.gameObject);
        }
        else
        {
            // Mark that we are the first instantiation of the manager;
            // Specifically, no other MonoBehavior should come and steal our singleton
            // status, by setting s_AssetBundleManager in its own Awake().
            s_ABMInstance = this;
            InitAssetBundleManager();
        }
    }

    

    private void InitAssetBundleManager()
    {
        //Default setting to 400 is ok
        long maxCachingSize = (long)((double)1024 * 1024 * 400);
        // 1024 * 1024 * 400 gives 419,430,400 bytes as the disk limit of Unity's bundle cache,
        // with compression on for cached bundles.
        Caching.maximumAvailableDiskSpace = (long)maxCachingSize;
        Caching.compressionEnabled = true;
    }

    //call this to adjust AssetBundleManager Settings
    public void AdjustAssetBundleManagerSetting(long maxCachingSize, bool enableCompression)
    {
        // Replaces the values set during Awake; these are Unity's global Caching settings.
        Caching.maximumAvailableDiskSpace = (long)maxCachingSize;
        Caching.compressionEnabled = enableCompression;
    }

    //
    //
    // Query if bundle is loaded
    public bool IsAssetBundleLoaded(string p_BundleName)
    {
        // True only for names with a non-null loaded entry; catalog entries that were never loaded
        // give false.
        if (m_loadedAssetBundles.ContainsKey (p_BundleName))
            return (m_loadedAssetBundles [p_BundleName] != null);

        return false;
    }

    public bool DoesAssetBundleExist(string p_BundleName)
    {
        // Checks the catalog only; a bundle loaded through LoadAssetBundleFromBytes is not in it
        // and gives false here.
        return m_availiableAssetBundles.ContainsKey(p_BundleName);
    }

    /// <summary>
    /// We will attempt to record a Global Build Version somewhere at the start so that we can determine if any data we have
    /// is invalid or if its up to date
    /// </summary>
    /// <param name="p_bundleVersion"></param>
    public void SetAssetBundleVersion(string p_bundleVersion)
    {
        m_bundleVersion = p_bundleVersion;
    }

    public string GetAssetBundleVersion()
    {
        return m_bundleVersion;
    }

    //debug use to print out list of available asset bundles
    public void PrintAvailiableAssetBundles()
    {
        // Each key is appended with a trailing ", ", so keys a and b give "Assetbundles:\na, b, ".
        string list = "Assetbundles:\n";

        // Populate the list of asset bundles currently downloaded
        foreach(string key in m_availiableAssetBundles.Keys)
        {	
            list = list + key + ", ";
        }
    }

    //debug use to print out list of asset bundles that are loaded
    public void PrintAvailiableAssetBundles(string p_BundleName)
    {
        // Stops for a name that is not loaded, since the asset names come from the loaded bundle
        // object.
        if(!IsAssetBundleLoaded(p_BundleName))
            return;

        string list = "Assetbundle:"+ p_BundleName + " contains\n";

        // Populate the list of asset bundles currently downloaded
        foreach(string key in m_loadedAssetBundles[p_BundleName].m_bundleObject.GetAllAssetNames())
        {	
            list = list + key + ", ";
        }
    }

    //will add an available asset bundle to a dictionary for loading and things
    public void AddAvailableAssetBundle(StarAssetBundleManager.StarAssetBundleObject assetBundleInfo)
    {
        // The catalog key is m_fileName, so a second object with the same name replaces the first;
        // a null argument throws before anything is stored.
        if (m_availiableAssetBundles.ContainsKey (assetBundleInfo.m_fileName)) {
            m_availiableAssetBundles [assetBundleInfo.m_fileName] = assetBundleInfo;
        } else {
            m_availiableAssetBundles.Add (assetBundleInfo.m_fileName, assetBundleInfo);
        }
    }

    //
    //Will call a callback method when the assetbundle is loaded into ram
    //
    public IEnumerator LoadAssetBundleCallback(string p_BundleName, onAssetLoad callBack, object callbackData = null)
    {
        //Load AB into ram
        yield return StartCoroutine (LoadAssetBundle (p_BundleName, false));

        //call back now that the ab is loaded
        callBack (callbackData);
    }

    
    /// <summary>
    /// Neither parameter reaches the dialog: title, body and button come from fixed variable-table
    /// strings, and the button runs SoftRestart.
    /// </summary>
    private void AssetBundleLoadError(string p_BundleName, string error)
    {
        StarGameManager.Instance.SetupDialogError( 	pellaNo.gtVariableTable.FillInString("%error_download_title%"),
                                                    pellaNo.gtVariableTable.FillInString("%error_download_body%"),
                                                    pellaNo.gtVariableTable.FillInString("%general_okay%"),
                                                    StarGameManager.Instance.SoftRestart);
    }


    /// <summary>
    /// A null name throws when the coroutine first runs; a name missing from the catalog ends
    /// quietly with nothing loaded and no dialog.
    /// </summary>
    public IEnumerator LoadAssetBundle(string p_BundleName, bool keepAlive = false) 
    {
        if (p_BundleName == null)
            throw new ArgumentNullException ("p_BundleName");
        if (!DoesAssetBundleExist (p_BundleName))
            yield break;
		
        StarAssetBundleObject Obj = m_availiableAssetBundles [p_BundleName];
		
        yield return StartCoroutine (LoadAssetBundle(Obj,keepAlive));
    }
    
    /// <summary>
    /// Nothing is yielded back, so callers check m_loadedAssetBundles afterwards for the result. An
    /// already-loaded bundle is left as is, so keepAlive never changes an existing entry's
    /// persistence.
    /// </summary>
    private IEnumerator LoadAssetBundle(StarAssetBundleObject Obj, bool keepAlive = false) 
    {
        if (Obj == null)
            throw new ArgumentNullException ("Obj");

        // Already downloaded this
        if (m_loadedAssetBundles.ContainsKey (Obj.m_fileName))
            yield break;

        // If we are in the process of downloading this, then just wait
        while (Obj.m_inProgress)
            yield return null;

        // Claiming the flag before the recheck lets only one coroutine at a time past the wait for
        // this entry; every exit below clears it again.
        Obj.m_inProgress = true;
		
        // Now that we've been waiting, check again
        // If we just downloaded it, then we're done
        if (m_loadedAssetBundles.ContainsKey (Obj.m_fileName)) 
        {
            Obj.m_inProgress = false;
            yield break;
        }
		
        AssetBundle bundle = null;
        // Download all the assets, since we don't know what we need.
        uint crc = 0;
        // For example "12345" gives crc 12345, while "abc", an empty string or "4294967296" (past
        // the uint range) fail and end the load.
        if (!uint.TryParse (Obj.m_Checksum, out crc)) 
        {
            Obj.m_inProgress = false;
            yield break;
        }
		
        // With <= the loop runs for i = 0, 1, 2 and 3, four attempts in all.
        int retryAttempts = 3;
        for (int i = 0; i <= retryAttempts; ++i ) 
        {
            WWW www;
            if (Obj.m_URL.Contains("file://"))
            {
                //WE NEED .BYTES!  PLEASE LEAVE IT!
                www = new WWW (Obj.m_URL+".bytes");
            }
            else
            {                   
                www = WWW.LoadFromCacheOrDownload (Obj.m_URL + ".bytes", 0, crc);
            }
            yield return www;
            // A failed attempt waits one extra frame before the next.
            if (www.assetBundle == null || www.error != null) 
            {
                if (i < retryAttempts) www.Dispose();
                yield return null;
				
            } 
            else if (www.assetBundle != null) 
            {
                bundle = www.assetBundle;
                Obj.m_Downloaded = true;
				
                // Returns top level object, which we don't need
                www.Dispose();
                www = null;
                break;
            }
            // Failed this time
            if (i == retryAttempts)
            {
                // Reached only when the fourth attempt has also failed, so the user sees the
                // download error dialog once.
                AssetBundleLoadError(Obj.m_fileName, www.error);
                www.Dispose();
                www = null;
            }
        }
        // The flag is cleared and the bundle added in the same frame, so waiters resume to find it
        // loaded; after total failure they find nothing loaded and run their own attempts.
        Obj.m_inProgress = false;
        if (bundle != null) 
        {
            m_loadedAssetBundles.Add (Obj.m_fileName, new StarLoadedAssetBundleObject (Obj.m_fileName, bundle, keepAlive));

        }
    }
	
	/// <summary>
	/// Loads synchronously under Name without touching the catalog. An already-loaded name is left
	/// alone, an exception from LoadFromMemory leaves nothing added, and the stored entry is never
	/// persistent.
	/// </summary>
	public void LoadAssetBundleFromBytes(string Name, byte [] data)
	{
	    if (m_loadedAssetBundles.ContainsKey (Name)) 
        {
            return;
        }
        AssetBundle bundle = null;
        try
        {
            bundle = AssetBundle.LoadFromMemory(data);
        } 
        catch (Exception)
        {
            return;
        }
        if (bundle == null)
            return;
        m_loadedAssetBundles.Add (Name, new StarLoadedAssetBundleObject (Name, bundle, false));

	}

    /// <summary>
    /// Like the private LoadAssetBundle, but always uses LoadFromCacheOrDownload, never waits on or
    /// sets m_inProgress, and stores the bundle as non-persistent.
    /// </summary>
    private IEnumerator DownloadAssetBundle(string p_bundleName)
    {
        if (!DoesAssetBundleExist(p_bundleName))
        {
            AssetBundleLoadError(p_bundleName, "does not exist");
            yield break;
        }
        StarAssetBundleObject Obj = m_availiableAssetBundles [p_bundleName];

        AssetBundle bundle = null;
        // Download all the assets, since we don't know what we need.
        if (Obj == null)
        {
            // The counter is lowered before throwing so the exception does not leave it raised.
            downloadsInProgress--;
            throw new ArgumentNullException("Obj");
        }
        uint crc = 0;
        if (!uint.TryParse(Obj.m_Checksum, out crc))
        {
            Obj.m_inProgress = false;
            downloadsInProgress--;
            yield break;
        }

        // Same four-attempt loop as LoadAssetBundle.
        int retryAttempts = 3;
        for (int i = 0; i <= retryAttempts; ++i)
        {
            WWW www = WWW.LoadFromCacheOrDownload(Obj.m_URL + ".bytes", 0, crc);            
            yield return www;

            if (www.assetBundle == null || www.error != null)
            {
                if (i < retryAttempts) www.Dispose();
                yield return null;
            }
            else if (www.assetBundle != null)
            {
                bundle = www.assetBundle;
                Obj.m_Downloaded = true;

                // Returns top level object, which we don't need
                www.Dispose();
                www = null;
                break;
            }

            // Failed this time
            if (i == retryAttempts)
            {
                AssetBundleLoadError(Obj.m_fileName, www.error);
                www.Dispose();
                www = null;
            }
        }
        Obj.m_inProgress = false;
        if (bundle != null)
        {
            m_loadedAssetBundles.Add(Obj.m_fileName, new StarLoadedAssetBundleObject(Obj.m_fileName, bundle));

        }
        // Lowered on the normal exit whether or not a bundle was obtained.
        downloadsInProgress--;
    }

    //
    // Unload current bundle's assets from memory.
    //
    // Parameters :
    //		p_BundleName				-	unique name of the bundle to unload
    //		destroyAllObjects		-	setting this to true is equivalent to calling Object.Destroy on all the main assets inside the bundle - also call Object.UnloadUnusedAsset
    //										setting this to false causes unload to only release the memory containing the asset data from the bundle itself
    //
    public void unloadAssetBundle(string p_BundleName, bool destroyAllObjects = false)
    {
        StarLoadedAssetBundleObject assetToUnload;

        // Unknown names are ignored; persistent entries stay loaded and keep their key.
        if (m_loadedAssetBundles.TryGetValue (p_BundleName, out assetToUnload)) 
        {
            if (assetToUnload.m_bundlePersist)
                return;

            // An entry without a bundle object is still removed, just with no Unload call.
            if (assetToUnload.m_bundleObject != null)
                assetToUnload.m_bundleObject.Unload (destroyAllObjects);

            // Clears only the local reference; the entry itself goes with the Remove below.
            assetToUnload = null;
            m_loadedAssetBundles.Remove (p_BundleName);
        }
    }

    public void unloadAll(bool destroyAllObjects = false)
    {
        // Get the names of the bundles we can unload
        List<string> keys = new List<string>(m_loadedAssetBundles.Keys);

        // Unload the object
        foreach (string key in keys)
        {
            // Keys were copied into a list first because removing from the dictionary while
            // enumerating its Keys would throw; persistent entries are skipped and remain.
            if (m_loadedAssetBundles [key].m_bundlePersist) 
            {
                continue;
            }
            m_loadedAssetBundles [key].m_bundleObject.Unload(destroyAllObjects);
            m_loadedAssetBundles [key].m_bundleObject = null;
            m_loadedAssetBundles.Remove (key);
        }
    }
	
    public void unloadAssetBundleForce(string p_BundleName, bool destroyAllObjects = false)
    {
        StarLoadedAssetBundleObject assetToUnload;

        if (m_loadedAssetBundles.TryGetValue (p_BundleName, out assetToUnload)) 
        {
            // Ignores m_bundlePersist, so this is how a bundle loaded with keepAlive true gets
            // released.
            if (assetToUnload.m_bundleObject != null)
                assetToUnload.m_bundleObject.Unload (destroyAllObjects);
            assetToUnload = null;
            m_loadedAssetBundles.Remove (p_BundleName);
        }
    }

    public void unloadAllForce(bool destroyAllObjects = false)
    {
        // Get the names of the bundles we can unload
        List<string> keys = new List<string>(m_loadedAssetBundles.Keys);

        // Unload the object
        foreach (string key in keys)
        {            
            // Releases every entry, persistent or not, leaving the loaded table empty while the
            // catalog stays untouched.
            m_loadedAssetBundles [key].m_bundleObject.Unload(destroyAllObjects);
            m_loadedAssetBundles [key].m_bundleObject = null;
            m_loadedAssetBundles.Remove (key);
        }
    }

    //
    // Query the cached assetbundle for the requested sprite
    //
    // - NOTE -
    // if multiple sprites have the same name, it'll return the first object it can find
    //
    // Parameters :
    //		p_BundleName		-	unique name of the bundle
    //		p_AssetName		-	Name of the texture2D object to find within abo
    //
    // Returns :
    //		texture2D object if found
    //		null if not found
    // 
    public T LoadAssetFile<T>(string p_BundleName, string p_AssetName) where T : UnityEngine.Object
    {
        // Synchronous: reads only an already-loaded bundle and returns null otherwise, without
        // starting a load.
        if (m_loadedAssetBundles.ContainsKey (p_BundleName) && m_loadedAssetBundles[p_BundleName].m_bundleObject != null)
            return m_loadedAssetBundles [p_BundleName].m_bundleObject.LoadAsset<T> (p_AssetName);
        else
            return null;
    }

    //
    // Loads all objects of the specific type within the assetbundle
    // Cannot be used with GameObjects - will return null
    //
    // Parameters:
    //		p_BundleName	-	unique name of the bundle, containing the asset to load
    //		p_AssetName	- 	the unique name of the asset needed
    //
    // Returns:
    //		instance of object that can be cast back to the requested type
    //
    public T[] LoadAllAssetsOfType<T>(string p_BundleName) where T : UnityEngine.Object
    {
        // Gives null rather than an empty array when the bundle is not loaded.
        if (m_loadedAssetBundles.ContainsKey (p_BundleName) && m_loadedAssetBundles[p_BundleName].m_bundleObject != null)
            return m_loadedAssetBundles [p_BundleName].m_bundleObject.LoadAllAssets<T> ();
        else
            return null;
    }

    //
    // Loads all objects of the specific type we want within the assetbundle.  If Asset is a prefab, it will load all sub assets within
    // the prefab.
    //
    // Parameters:
    //		p_BundleName	-	unique name of the bundle, containing the asset to load
    //		p_AssetName	- 	the unique name of the asset needed
    //
    // Returns:
    //		instance of object that can be cast back to the requested type
    //
    public T[] LoadSubAssets<T>(string p_BundleName,string p_AssetName) where T : UnityEngine.Object
    {
        // Returns the named asset together with its sub-assets, such as the frames of a sprite
        // sheet, or null when the bundle is not loaded.
        if (m_loadedAssetBundles.ContainsKey (p_BundleName) && m_loadedAssetBundles[p_BundleName].m_bundleObject != null)
            return m_loadedAssetBundles [p_BundleName].m_bundleObject.LoadAssetWithSubAssets<T> (p_AssetName);
        else
            return null;

    }

    #endregion
		

    //-------------------------------------------------

    //
    // System for wrapping in optional methods to load AssetbBundles.  
    // Asset Bundle is loaded and unloaded automatically after use for better memory management
    //

    #region Optional Classes
    //return the asset file queried when something is finished loading
    public delegate void onAssetLoad(object data = null);

    //
    // Call this to load an AssetBundle temporarily and return the requested object file
    // 
    public IEnumerator LoadAssetFile<T> (string p_BundleName, string p_AssetName, onAssetLoad callBack) where T : UnityEngine.Object
    {
        //Load AB into ram
        yield return StartCoroutine (LoadAssetBundle (p_BundleName, false));
		
        // Stays null, and reaches the callback as null, when the bundle could not be loaded.
        T loadedFile = null;

        // Load AB from file
        if (m_loadedAssetBundles.ContainsKey (p_BundleName))
            loadedFile = m_loadedAssetBundles [p_BundleName].m_bundleObject.LoadAsset<T> (p_AssetName);

        // Unloads with false, so objects already taken from the bundle stay usable; this also
        // releases a bundle another caller loaded earlier unless it was loaded with keepAlive
        // true.
        unloadAssetBundle (p_BundleName, false);

        // Runs after the unload, with the loaded object or null as its data.
        callBack (loadedFile);
    }

    //
    // Call this to load a specific Type from a bundle - LoadAsset does not work for scenes
    // 
    public IEnumerator LoadAllAssetsOfType<T>(string p_BundleName, onAssetLoad callBack) where T : UnityEngine.Object
    {
        //Load AB into ram
        yield return StartCoroutine (LoadAssetBundle (p_BundleName, false));

        // Null, not an empty array, is passed on when the bundle failed to load.
        T[] allAssets = null;

        if (m_loadedAssetBundles.ContainsKey (p_BundleName))
            allAssets = m_loadedAssetBundles [p_BundleName].m_bundleObject.LoadAllAssets<T>();

        // Same rule as LoadAssetFile: a non-persistent bundle is released even if it was loaded
        // before this call.
        unloadAssetBundle (p_BundleName, false);

        callBack(allAssets);
    }


    //
    // Call this to load an AssetBundle temporarily and return the requested prefab object file along with all sub assets of that file
    // Specifically this is used to get all of the frames from the sprite meta file of an animation
    // 
    public IEnumerator LoadSubAssets<T>(string p_BundleName,string p_AssetName, onAssetLoad callBack) where T : UnityEngine.Object
    {
        //Load AB into ram
        yield return StartCoroutine (LoadAssetBundle (p_BundleName, false));

        // Stays null when the bundle failed to load.
        T[] loadedFiles = null;

        // Load AB from file
        if (m_loadedAssetBundles.ContainsKey (p_BundleName))
            loadedFiles = m_loadedAssetBundles [p_BundleName].m_bundleObject.LoadAssetWithSubAssets<T> (p_AssetName);

        // Releases the bundle before the callback, except when it is persistent.
        unloadAssetBundle (p_BundleName, false);

        // The callback receives the asset and its sub-assets as one array, or null.
        callBack (loadedFiles);
    }
	#endregion

    #region Testing
    void Update()
    {
    }
    #endregion
}
