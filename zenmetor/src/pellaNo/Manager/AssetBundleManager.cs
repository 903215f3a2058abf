/*
 * Keeps a static registry of loaded Unity asset bundles, keyed by url followed by version.
 * AddBundle sends urls containing ".unitylevel" to a level-pack table and all others to an asset
 * table, whose keys are also kept in a list sorted by ascending version. LoadFile and
 * LoadSubAssets search only the asset table, in that list order, so the lowest version holding a
 * name wins. Unload and UnloadAll release bundles and drop their entries from the tables and the
 * list. gtPackFile separately wraps an object array as a lookup by name.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using pellaNo.Rendering;
using pellaNo.Manager;

namespace pellaNo.Manager
{
	/// <summary>
	/// Identifies an asset bundle by its url and version
	/// </summary>
	public class gtBundleDef
	{
		public gtBundleDef(string in_url, int in_version)
		{
			url = in_url;
			version = in_version;	
		}
		
		public string url { get; private set; }
		
		public int version { get; private set; }
	}
	
	public class AssetBundleRef
	{
		public string url;
		
		public int version;
		
		public AssetBundle assetBundle = null;
	}
	
	public class LevelBundleRef
	{
		public string url;
		
		public int version;
		
		public AssetBundle assetBundle = null;
	}

	public static class AssetBundleManager
	{
	    /// <summary>
	    /// A name-indexed view over an object array. Unnamed objects are skipped, and when names
	    /// repeat, the first object keeps the name.
	    /// </summary>
	    public class gtPackFile
	    {
	        private UnityEngine.Object[] m_objectReferences;
	        private Dictionary<string, UnityEngine.Object> m_objectList;

            public gtPackFile(UnityEngine.Object[] objList)
	        {
	            m_objectReferences = objList;        
	            m_objectList = new Dictionary<string, UnityEngine.Object>();

                for (int i = 0; i < m_objectReferences.Length; i++)
                {
                    if (!string.IsNullOrEmpty(m_objectReferences[i].name) &&
                        !m_objectList.ContainsKey(m_objectReferences[i].name))
                        m_objectList.Add(
                            m_objectReferences[i].name,
                            m_objectReferences[i]
                            );
                }
	        }

            public T Load<T>(string name) where T : UnityEngine.Object
            {
                // A missing name gives null; an object of another type throws on the cast.
                return m_objectList.ContainsKey(name) ? (T)m_objectList[name] : null;
            }

            /// <summary>
            /// Clears both references, after which Load returns null for every name.
            /// </summary>
            public void Unload(bool unloadAllLoadedObjects = false)
            {
                m_objectReferences = null;
                m_objectList.Clear();
            }
	    }

		static Dictionary<string, AssetBundleRef> m_loadedAssetBundles = new Dictionary<string, AssetBundleRef>();
		
		/// <summary>
		/// Keys of m_loadedAssetBundles in ascending version order. Level packs are never in it.
		/// </summary>
		static List<string> m_keyList = new List<string>();
		
		
		static Dictionary<string, LevelBundleRef> m_levelpacks = new Dictionary<string, LevelBundleRef>();

        public static bool HasBundle(string url, int version)
        {
            string key = url + version.ToString();
            // Checks both tables, so a level pack also counts as present.
            return m_loadedAssetBundles.ContainsKey(key) || m_levelpacks.ContainsKey(key);
        }
		
		public static void AddBundle(gtBundleDef bundleDef, AssetBundle bundle)
		{
			string key = bundleDef.url + bundleDef.version.ToString();
			if(!bundleDef.url.Contains(".unitylevel"))
			{
				// A key already present is ignored; the new bundle is neither stored nor unloaded
				// here.
				if(!m_loadedAssetBundles.ContainsKey(key))
				{
					AssetBundleRef assetBundleRef = new AssetBundleRef();
					assetBundleRef.url = bundleDef.url;
					assetBundleRef.version = bundleDef.version;
					assetBundleRef.assetBundle = bundle;
					m_loadedAssetBundles.Add(key, assetBundleRef);
					
					m_keyList.Add(key);
				
					// Each outer pass swaps the smallest remaining version into position i. For
					// versions [3,1,2]: at i=0, 1 swaps forward to give [1,3,2]; at i=1, 2 swaps
					// forward to give [1,2,3].
					if(m_keyList.Count > 1)
					{
						for(int i = 0; i < m_keyList.Count; ++i)
						{
							string keyOne = m_keyList[i];
							for(int j = i + 1; j < m_keyList.Count; ++j)
							{
								string keyTwo = m_keyList[j];
								if(m_loadedAssetBundles[keyTwo].version < m_loadedAssetBundles[keyOne].version)
								{ 
									m_keyList[i] = keyTwo;
									m_keyList[j] = keyOne;
									// Later comparisons in this pass are made against the newly
									// moved smaller key.
									keyOne = keyTwo;
								}
							}
						}
					}
				}
				
			}
			else
			{
				if(!m_levelpacks.ContainsKey(key))
				{
					LevelBundleRef levelRef = new LevelBundleRef();
					levelRef.url = bundleDef.url;
					levelRef.version = bundleDef.version;
					levelRef.assetBundle = bundle;
					m_levelpacks.Add(key, levelRef);
				}
			}
		}
		
		public static void UnloadAll()
		{
			// Relies on m_keyList naming every asset-table key; Unload(true) also destroys objects
			// loaded from the bundle.
			for(int i = 0; i < m_keyList.Count; ++i)
			{
				m_loadedAssetBundles[m_keyList[i]].assetBundle.Unload(true);	
			}
			
			m_keyList.Clear();
			m_loadedAssetBundles.Clear();
			
			foreach(LevelBundleRef levelRef in m_levelpacks.Values)
			{
				levelRef.assetBundle.Unload(true);
			}
			
			m_levelpacks.Clear();
		}
		
		public static void Unload(string url, int version, bool destroyAllObjects)
		{
			string key = url + version.ToString();
			
			AssetBundleRef assetBundleRef;
			LevelBundleRef levelBundleRef;
		
			if(m_loadedAssetBundles.TryGetValue(key, out assetBundleRef))
            {
				assetBundleRef.assetBundle.Unload(destroyAllObjects);
				assetBundleRef.assetBundle = null;
				m_loadedAssetBundles.Remove(key);
				// Removing from both keeps m_keyList and m_loadedAssetBundles in step for the
				// searches and UnloadAll.
				m_keyList.Remove(key);
			}
			else if(m_levelpacks.TryGetValue(key, out levelBundleRef))
			{
				levelBundleRef.assetBundle.Unload(destroyAllObjects);
				levelBundleRef.assetBundle = null;
				m_levelpacks.Remove(key);
			}
		}
		
		public static T LoadFile<T>(string name) where T : UnityEngine.Object
		{
			T res = null;
		
			for(int i = 0; i < m_keyList.Count; ++i)
			{
				// The first non-null asset wins; if no bundle has it, the result is null. A found
				// asset of another type throws on the cast.
				res = (T)m_loadedAssetBundles[m_keyList[i]].assetBundle.LoadAsset(name);
				if(res != null)
				{
					break;	
				}
			}
				
			return res;
		}
		
	    public static T[] LoadSubAssets<T>(string name) where T : UnityEngine.Object
		{
			T[] res = null;
		
			for(int i = 0; i < m_keyList.Count; ++i)
			{
				res = m_loadedAssetBundles[m_keyList[i]].assetBundle.LoadAssetWithSubAssets<T>(name);
				// An empty array counts as a miss. If no bundle has the name, the last bundle's
				// result is returned, or null when no asset bundles are loaded.
				if(res != null && res.Length > 0)
                {
					break;	
				}
			}
			return res;
		}
	}
}
