/*
 * Keeps an inspector-filled list of NPC entries and finds one by id. SetupCharacterPrefabs is a
 * coroutine that loads the "npcanimation" asset bundle. For each listed prefab that has Spine
 * skeleton data, it points the prefab's SkeletonAnimation at the bundle's skeleton data while
 * keeping the prefab's own atlas assets. It then replaces the prefab's StarSpineComponent with a
 * field-by-field copy of the bundle's, and finally unloads the bundle. These edits change the
 * prefab objects held in the list, so objects created from them later get the bundle's data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using pellaNo;
using Spine;

public class StarNPCPrefabManager :MonoBehaviour{
    [System.Serializable]
    public class NPCPrefab
    {
        public string name;
        public int fameRank;
        public string id;
        public GameObject prefab;
    }

    public List<NPCPrefab> npcs;

    /// <summary>
    /// Scans the list in order and returns the first entry whose id matches, so a duplicate id
    /// later in the list is never reached. An unknown id returns null.
    /// </summary>
    public NPCPrefab GetNPCPrefab(string id)
    {
        for (int i = 0; i < npcs.Count; i++)
        {
            if (id == npcs[i].id)
            {
                return npcs[i];
            }
        }

        // "host" is allowed to be absent without logging an error; any other id that is not found
        // is logged.
        if (id != "host")
        {
            gtLogger.LogError("characters", "attempting to load an NPC with assetBundle ID :" + id + ".  That ID was not found in the StarNPCPrefabManager");
        }
        return null;
    }


    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Must be driven with StartCoroutine. If the bundle does not exist, nothing happens and no
    /// unload is attempted.
    /// </summary>
    public IEnumerator SetupCharacterPrefabs()
    {
        if(StarAssetBundleManager.Instance.DoesAssetBundleExist("npcanimation"))
        {
            yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle("npcanimation", false));

            if(StarAssetBundleManager.Instance.IsAssetBundleLoaded("npcanimation"))
            {
                for (int i = 0; i < npcs.Count; i++)
                {
                    if (npcs[i].prefab == null)
                        continue;

                    SkeletonAnimation baseSkel = npcs[i].prefab.GetComponent<SkeletonAnimation>();
                    // Entries without a prefab or without skeleton data are skipped, as there is
                    // nothing to retarget.
                    if (baseSkel == null || baseSkel.skeletonDataAsset == null)
                        continue;


                    // The bundle asset is looked up by the prefab's own name, so both must share
                    // that name.
                    GameObject abobj = StarAssetBundleManager.Instance.LoadAssetFile<GameObject>("npcanimation", npcs[i].prefab.name);

                    // Only a bundle object that carries both a StarSpineComponent and a
                    // SkeletonAnimation is used, because both are read below.
                    if(abobj != null && abobj.GetComponent<StarSpineComponent>() != null && abobj.GetComponent<SkeletonAnimation>() != null)
                    {
                        //save off atlas assets because clone resets them.
                        AtlasAsset[] tempHolder = (AtlasAsset[])baseSkel.skeletonDataAsset.atlasAssets.Clone();

                        //replace base preloaded skeleton dataset to point to the one from the asset bundle.
                        baseSkel.skeletonDataAsset = abobj.GetComponent<SkeletonAnimation>().skeletonDataAsset;                    

                        //restore atlas assets.
                        baseSkel.skeletonDataAsset.atlasAssets = tempHolder;

                        //destroy debug skeleton component
                        GameObject.DestroyImmediate(npcs[i].prefab.GetComponent<StarSpineComponent>(), true);

                        //copy over simwalk and animation state driven by reflection.
                        CopyComponent(abobj.GetComponent<StarSpineComponent>(), npcs[i].prefab);                        
                    }
                }

            }

            // Runs once the loop ends, whether or not the load produced a loaded bundle.
            StarAssetBundleManager.Instance.unloadAssetBundle("npcanimation");
        }
    }

    /// <summary>
    /// Adds a new component of the original's runtime type, then copies every field returned by
    /// GetFields, which means public fields only. Properties and non-public fields are not copied.
    /// Reference-type fields end up shared between the original and the copy.
    /// </summary>
    UnityEngine.Component CopyComponent(UnityEngine.Component original, GameObject destination)
    {
        System.Type type = original.GetType();
        Component copy = destination.AddComponent(type);
        System.Reflection.FieldInfo[] fields = type.GetFields();
        foreach (System.Reflection.FieldInfo field in fields)
        {
            field.SetValue(copy,field.GetValue(original));
        }
        return copy;
    }
}
