/*
 * Lazily created singleton that holds an asset base URL, along with a state-transition enum and
 * the PlayerPrefs key name for the static data version.
 */
using UnityEngine;

using AppProtos;

public class StaticDataManager
{
    public enum StateTransition
    {
        GO_LOAD,
        GO_ERROR
    }

    /// <summary>
    /// Only the key name is defined here; nothing in this class reads or writes PlayerPrefs with
    /// it.
    /// </summary>
    public const string PLAYER_PREFS_STATIC_DATA_VERSION = "StaticDataVersion";

    private string _assetBaseUrl;
    public string AssetBaseUrl
    {
        get { return _assetBaseUrl; }
        set { _assetBaseUrl = value; }
    }

    private static StaticDataManager _instance;
    public static StaticDataManager Instance
    {
        get
        {
            // Created on the first access of Instance; every later access returns that same
            // object.
            if (_instance == null)
            {
                _instance = new StaticDataManager();
                GameObject go = GameObject.Find("StaticDataManagerDriver");
            }
            return _instance;
        }
    }
}
