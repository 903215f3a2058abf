/*
 * Keeps one shared list of LocationData entries for the game's scenes, reached through the lazily
 * created Instance, and answers lookups by scene name. SetupScenesInBuild rebuilds that list from
 * parallel variable-table lists keyed by hashed location_info columns, where index i in each list
 * describes the same location. UpdateWithExistingData instead swaps in a ready list.
 * GetDefaultScene, GetScenesInBuild and GetLocationDataFromSceneName only see whatever list was
 * last built or assigned.
 */
using pellaNo.GameSystems;
using pellaNo.Objects;

using UnityEngine;

using System.Collections.Generic;

namespace pellaNo.GameSystems
{
    public class gtGameScenes : gtScriptableObject<gtGameScenes>
    {
        /// <summary>
        /// Returned by GetAssetName for the base class.
        /// </summary>
        private const string gameScenesAssetName = "GameScenes";

        #region public data members
        [HideInInspector]
        public bool showScenes;
        [HideInInspector]
        public bool showDlcScenes;
        [HideInInspector]
        public string loadSceneName = string.Empty;
        [HideInInspector]
        public string defaultSceneName = string.Empty;

        [HideInInspector]
        public List<pellaNo.GameSystems.LocationData> scenesInBuild = new List<LocationData>();
        #endregion

        public static void UpdateScenesInBuild()
        {
        }

        public static void UpdateWithExistingData(List<LocationData> scenesInBuild)
        {
            // Stores the caller's list itself, not a copy, so a later SetupScenesInBuild clears
            // that same list.
            Instance.scenesInBuild = scenesInBuild;
        }

        public static LocationData GetLocationDataFromSceneName(string sceneName)
        {
            var instance = Instance;
            if (instance == null)
            {
                return null;
            }
            if (instance.scenesInBuild == null)
            {
                UpdateScenesInBuild();
            }
            // A name equal to loadSceneName yields null even if the list holds a matching entry.
            if (instance.loadSceneName == sceneName)
            {
                return null;
            }
            // Linear scan: the first entry whose Unity scene name equals sceneName wins, and no
            // match gives null.
            for (var i = 0; i < instance.scenesInBuild.Count; ++i)
            {
                if (sceneName == instance.scenesInBuild[i].GetUnitySceneName())
                {
                    return instance.scenesInBuild[i];
                }
            }

            return null;
        }

        public static LocationData[] GetScenesInBuild()
        {
            var instance = Instance;
            if (instance == null)
            {
                return null;
            }

            // ToArray returns a new array, so resizing it leaves the list untouched, though the
            // entries themselves are shared.
            return instance.scenesInBuild.ToArray();
        }

        //##ignore
        public static void ClearInstance()
        {
            // The next Instance access then calls Create again.
            instance = null;
        }

        public static string GetLoadScene()
        {
            return Instance.loadSceneName;
        }

        public static string GetDefaultScene()
        {
            // With no instance or an empty list the result is an empty string, and
            // defaultSceneName is left as it is.
            if (Instance == null || Instance.scenesInBuild.Count < 1)
            {
                return string.Empty;
            }

            // An empty stored name is replaced by the first scene's name, so later calls return
            // that cached value even if the list changes.
            if (string.IsNullOrEmpty(Instance.defaultSceneName))
            {
                Instance.defaultSceneName = Instance.scenesInBuild[0].GetUnitySceneName();
            }

            return Instance.defaultSceneName;
        }

        //##ignore
        protected override void OnCreate()
        {
            GetLoadScene();
        }

        //##ignore
        protected override string GetAssetName ()
        {
            return gameScenesAssetName;
        }
        
        //##ignore
        protected static gtGameScenes Instance
        {
            get
            {	
                // Creation happens on first access and again after ClearInstance.
                if (instance == null)
                {
                    Create();
                }
                
                return instance;
            }
        }

        public static void SetupScenesInBuild()
        {
            gtGameScenes gameScenes = Instance;

            // Clearing first keeps list position i equal to variable-table row i, which the
            // indexed assignments below rely on.
            gameScenes.scenesInBuild.Clear();

            // Iterate through all scenes in Variable Manager
            int size = gtVariableTable.ListManager.GetListSize(gtHelpers.Hash("location_info:scene"));
            // The scene-name list sets the count, and the other location_info lists are read at
            // the same index.
            for (int i = 0; i < size; ++i)
            {
                string sceneName = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("location_info:scene"), i);
                gameScenes.scenesInBuild.Add( new pellaNo.GameSystems.LocationData(sceneName));

                gameScenes.scenesInBuild[i].LocationName = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("location_info:name"), i));
                // int.Parse throws on text that is not a whole number, which stops the rebuild
                // part way with earlier rows already added.
                gameScenes.scenesInBuild[i].levelReq = int.Parse(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("location_info:level_req"), i));
                gameScenes.scenesInBuild[i].varLock = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("location_info:var_lock"), i);
                gameScenes.scenesInBuild[i].varVisible = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("location_info:var_visible"), i);

                // set array of projects for this location based on the ';' delimeter
                string projectsString = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("location_info:projects"), i);
                // Any occurrence of NO_PROJECT gives an empty project array; otherwise empty
                // pieces are dropped, so 'a;;b' becomes two projects.
                if (!projectsString.Contains("NO_PROJECT"))
                {
                    gameScenes.scenesInBuild[i].locationProjects = projectsString.Split(new char[1] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                }
                else
                {
                    gameScenes.scenesInBuild[i].locationProjects = new string[] { };
                }

                // set array of costs for entrance based on the ';' delimeter
                string entranceCostsString = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("location_info:entrance_cost"), i);
                // Any text containing cash=0, such as 'cash=0;gems=3', yields no entrance costs at
                // all.
                if (entranceCostsString.Contains("cash=0"))
                {
                    gameScenes.scenesInBuild[i].locationEntranceCosts = new Cost[]
                        {
                        };
                }
                else
                {
                    string[] entranceCosts = entranceCostsString.Split(new char[1] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);

                    List<Cost> entranceCostsList = new List<Cost>();

                    for (int j = 0; j < entranceCosts.Length; ++j)
                    {
                        Cost newCost = new Cost();

                        // Pieces without '=' are skipped rather than added as empty costs.
                        if (entranceCosts[j].IndexOf('=') == -1)
                            continue;

                        // 'gems=5' gives costType 'gems' and amount 5; only the first two
                        // '='-separated parts are used.
                        newCost.costType = entranceCosts[j].Split('=')[0];
                        newCost.amount = int.Parse(entranceCosts[j].Split('=')[1]);

                        entranceCostsList.Add(newCost);
                    }

                    gameScenes.scenesInBuild[i].locationEntranceCosts = entranceCostsList.ToArray();
                }
            }
        }
    }
}
