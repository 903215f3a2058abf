/*
 * A buyable scene decoration keyed by the markerName of the StarMarker on the same object. That
 * name is the gtVariableTable key for the owned flag and the row looked up in the decorations
 * lists for cost and style reward. Awake makes sure there is a StarDecorationButton child, loading
 * the prefab if none exists. Start links the button back, loads state, and shows or hides the
 * objects. For cars, SetupDecoration also initializes a StarCarColorPicker on the button, and that
 * picker calls SetupDecoration again with its own callbacks.
 */
using pellaNo;
using pellaNo.Manager;
using UnityEngine;

public class StarDecoration : MonoBehaviour {
    private bool owned = false;

    /// <summary>
    /// Setting this persists the value through SetOwned.
    /// </summary>
    public bool isOwned {
        get { return owned; }
        set { SetOwned(value); }
    }

    public bool hideIfOwned;
    public bool isCar;

    private StarDecorationButton decoration_button;

    public GameObject[] decorationObjs;

    private int style_reward = 0;

    public int styleReward {
        get { return style_reward; }
    }
    
    protected virtual void Awake () {
        StarDecorationButton decoButton = GetComponentInChildren<StarDecorationButton>();

        // A missing button is created from the prefab and placed at this object's origin.
        if (decoButton == null) {
            GameObject decoBtn = Resources.Load<GameObject>("Prefabs/Markers/decoration_btn");
            GameObject decoInstance = GameObject.Instantiate(decoBtn) as GameObject;
            decoInstance.transform.SetParent(transform);
            decoInstance.transform.localPosition = Vector3.zero;
            decoration_button = decoInstance.GetComponent<StarDecorationButton>();
            decoration_button.isCar = isCar;
        }
        else {
            decoration_button = decoButton;
            decoration_button.isCar = isCar;
        }
    }

    protected virtual void Start () {
        decoration_button.decoration_comp = this;
        SetupDecoration();
        RefreshDecoration();
    }

    void Update () {
    }

    public void AssignDecoButton (StarDecorationButton decoButton) {
        decoration_button = decoButton;
    }

    /// <summary>
    /// When owned, the decoration objects are shown and the button is hidden if hideIfOwned is set.
    /// Otherwise the objects are hidden and the button is shown.
    /// </summary>
    public void RefreshDecoration () {
        if (owned) {
            ShowDecoration();
            if (hideIfOwned) {
                decoration_button.gameObject.SetActive(false);
            }
        }
        else {
            HideDecoration();
            decoration_button.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Finds the row whose marker name matches and reads the same row of decorations:cost; returns
    /// null when there is no row.
    /// </summary>
    public static ChatCostItem GetDecorationCost (string markerName) {
        int decoItemIndex = gtVariableTable.ListManager.Find("decorations:marker_name", markerName);
        if (decoItemIndex < 0) { return null; }

        string costStr   = gtVariableTable.ListManager.GetItemAtIndex("decorations:cost", decoItemIndex);
        return new ChatCostItem(costStr);
    }
    
    /// <summary>
    /// Returns 0 when there is no row; otherwise the entry must parse as an integer.
    /// </summary>
    public static int GetDecorationStyleAward (string markerName) {
        int decoItemIndex = gtVariableTable.ListManager.Find("decorations:marker_name", markerName);
        if (decoItemIndex < 0) { return 0; }

        string styleStr  = gtVariableTable.ListManager.GetItemAtIndex("decorations:style_reward", decoItemIndex);
        return int.Parse(styleStr);
    }

    /// <summary>
    /// Stores 1 or 0 under the marker name and needs a StarMarker on this object.
    /// </summary>
    public void SetOwned (bool is_owned) {
        owned = is_owned;
        gtVariableTable.SetValue (gameObject.GetComponent<StarMarker>().markerName, is_owned ? 1 : 0);
    }

    public void SetupDecoration (gtEventHandler.CallbackFunction cb_onSelectOpt = null, gtEventHandler.CallbackFunction cb_onBuyOpt = null, gtEventHandler.CallbackFunction cb_onCancelOpt = null) {
        //Setup color picker...

        if (isCar && decoration_button != null) {
            StarCarColorPicker car = decoration_button.GetComponent<StarCarColorPicker>();
            if (car == null) {
                car = decoration_button.gameObject.AddComponent<StarCarColorPicker>();
            }

            // Init re-enters SetupDecoration through OnSelectColor, and the picker's isSetup guard
            // stops that from recursing again.
            car.Init();
        }
        
        StarMarker mark = gameObject.GetComponent<StarMarker>();
        style_reward    = GetDecorationStyleAward(mark.markerName);
        
        // An existing value is read without writing; a missing key is written as 0.
        if (gtVariableTable.ValueExists (mark.markerName)) {
            owned = gtVariableTable.GetValue (mark.markerName) == 1;
        }
        else {
            SetOwned(false);
        }

        ChatCostItem costItem = GetDecorationCost(mark.markerName);

        // Null callbacks let the button fall back to its own buy and cancel handlers.
        if (costItem != null) {
            decoration_button.SetupOptions(costItem, cb_onSelectOpt, cb_onBuyOpt, cb_onCancelOpt);
        }
    }
    
    public void ShowDecoration () {
        if (decorationObjs == null) { 
            return; 
        }
        
        for (int i = 0; i < decorationObjs.Length; ++i) {
            if (decorationObjs [i] != null) {
                decorationObjs [i].SetActive (true);
            }
        }
    }
    
    /// <summary>
    /// Returns early when owned, so cancel or hide requests never hide a purchased decoration.
    /// </summary>
    public void HideDecoration () {
        if (owned) {
            return;
        }
        if (decorationObjs == null) { 
            return; 
        }
        
        for (int i = 0; i < decorationObjs.Length; ++i) {
            if (decorationObjs [i] != null) {
                decorationObjs [i].SetActive (false);
            }
        }
    }
}
