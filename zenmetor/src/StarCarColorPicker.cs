/*
 * Builds the color buttons for one city's car and keeps their ownership and selection in
 * gtVariableTable. It uses three keys: owns_car_<city>, equipped_car_<city> and one flag per
 * color, car_<city>_<index>. Init runs once, guarded by isSetup, whether it is called from Start
 * or from StarDecoration.SetupDecoration. It creates the options and then selects the equipped
 * index. Selecting a color renames the parent StarMarker to that color's key and rewires the
 * parent StarDecoration's buttons, so buy, equip and cancel act on the chosen color.
 */
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using UnityEngine;
using UnityEngine.UI;

public class StarCarColorPicker : StarColorPicker {
    public string cityName;
    string      carName;

    public Image colorImage;
    
    bool isSetup;

    StarColorOption selectedColor;
    
    /// <summary>
    /// True only when the stored flag is exactly 1.
    /// </summary>
    public bool ownsCarForCity {
        get {
            return gtVariableTable.GetValue("owns_car_" + cityName) == 1;
        }
    }

    /// <summary>
    /// Equipped color index, used directly as an index into colorOptions, so it must lie within the
    /// built options.
    /// </summary>
    public int selectedCarForCity {
        get {
            return gtVariableTable.GetValue("equipped_car_" + cityName);
        }
    }

    public void Start () {
        if (!isSetup) { Init(); }
    }

    public void Init () {
        if (!isSetup) {
            isSetup = true;
            // The car name is the first entry of the list car_options:<city>.
            carName = gtVariableTable.ListManager.GetItemAtIndex("car_options:" + cityName, 0);
            SetupColorOptions ();
            SetupDecorationOptions();
        }
    }

    void Update () {
    }

    /// <summary>
    /// Sets the shared highlight before the base class fans the buttons out: the equipped color if
    /// the car is owned, otherwise index 0.
    /// </summary>
    public override void ShowOptions () {
        if (ownsCarForCity) {
            StarColorOption.SetSelectedColor(selectedCarForCity);
        }
        else {
            StarColorOption.SetSelectedColor(0);
        }
        
        base.ShowOptions();
    }
    
    /// <summary>
    /// Also reached by SendMessage from StarDecorationButton.Click. It replays a selection of the
    /// equipped color, which rewires the parent decoration's buttons and previews that color. When
    /// the car is owned, the parent is also told to show its decoration objects.
    /// </summary>
    public void SetupDecorationOptions() {
        if (colorOptions == null) { return; }
        
        int optionIdx = selectedCarForCity;
        gtEvent carCustomizeEvt = new gtEvent(EColorSelect.OnColorSelect, colorOptions[optionIdx]);
        OnSelectColor(carCustomizeEvt);
        
        if (ownsCarForCity) {
            transform.parent.SendMessage("ShowDecoration");
        }
    }
	
    /// <summary>
    /// Reuses child StarColorOption buttons if there are any; otherwise it creates one per color
    /// from the prefab. Colors come from the list hashed from car_options:&lt;car&gt;_colors.
    /// </summary>
    protected override void SetupColorOptions () {
        string car = gtVariableTable.ListManager.GetItemAtIndex("car_options:" + cityName, 0);
        SList car_colors_list = gtVariableTable.ListManager.GetList(gtHelpers.Hash("car_options:" + car + "_colors"));

        colorOptions = GetComponentsInChildren<StarColorOption>();
        if (colorOptions == null || colorOptions.Length == 0) {
            colorOptions = new StarColorOption[car_colors_list.numItems];
            GameObject colorOptionPrefab = Resources.Load<GameObject>("Prefabs/Buttons/color_option_btn");
            if (colorOptionPrefab == null) { return; }

            for (int i = 0; i < car_colors_list.numItems; ++i) {
                GameObject colorOptionObj = GameObject.Instantiate(colorOptionPrefab);
                colorOptionObj.transform.SetParent (transform);
                colorOptions [i] = colorOptionObj.GetComponent<StarColorOption> ();
            }
        }
        
        for (int i = 0; i < car_colors_list.numItems; ++i) {
            // Each color string is read through ColorUtil as RGB. The button is reset to the local
            // origin and unit scale, wired to OnSelectColor, and given the cost and ownership of
            // its per-color key.
            Color custom_color = ColorUtil.ConvertRGBColorStringToColor(car_colors_list[i]);
            colorOptions[i].transform.localPosition = Vector3.zero;
            colorOptions[i].transform.localScale    = Vector3.one;
            
            // Start is called by hand so the button's base initialization runs before its callback
            // and Setup are applied.
            colorOptions[i].Start();
            colorOptions[i].AddCallback(EColorSelect.OnColorSelect, OnSelectColor);
            colorOptions[i].Setup(i, custom_color, StarDecoration.GetDecorationCost(GetCarMarkerName(i)));
            colorOptions[i].SetOwned(isOwned(i));
            // Hidden until ShowOptions activates and tweens it.
            colorOptions[i].gameObject.SetActive(false);
        }
    }

    void ApplyColorToCar (StarColorOption colorOption) {
        StarDecoration carDecoScript = gameObject.GetComponentInParent<StarDecoration>();

        if (colorImage != null) {
            colorImage.color = colorOption.customization_color;
        }
    }
    
    /// <summary>
    /// UserData is the clicked StarColorOption. Renaming the marker first makes SetupDecoration
    /// read the cost and ownership of this color, and it also re-registers this picker's equip, buy
    /// and cancel callbacks. The color is previewed even when it is not owned.
    /// </summary>
    public override void OnSelectColor (gtEvent colorSelect) {
        selectedColor = colorSelect.UserData as StarColorOption;
        StarMarker carMarker = GetComponentInParent<StarMarker>();
        StarDecoration carDeco = GetComponentInParent<StarDecoration>();
        
        if (carMarker != null && carDeco != null) {
            carMarker.markerName = GetCarMarkerName(selectedColor.option_index);
            carDeco.SetupDecoration(OnEquipSelectedColor, OnPurchaseSelectedColor, OnCancelSelection);
        }
        
        ApplyColorToCar (selectedColor);
    }

    /// <summary>
    /// Records the purchase: the color flag, the car flag and the equipped index are all set, and
    /// then the travel window is refreshed.
    /// </summary>
    public void PurchaseSelectedColor () {
        selectedColor.SetOwned(true);

        gtVariableTable.SetValue (GetCarMarkerName (selectedColor.option_index), 1);

        gtVariableTable.SetValue ("owns_car_" + cityName, 1);
        gtVariableTable.SetValue ("equipped_car_" + cityName, selectedColor.option_index);
        
        StarTravelWindow.Refresh();
    }
    
    /// <summary>
    /// Only ChatCostItem data is handled. The style reward and analytics fire right after SpendCost
    /// is called, without waiting for its callback. If the player cannot afford the cost, the
    /// preview reverts the same way as a cancel.
    /// </summary>
    public void OnPurchaseSelectedColor (gtEvent costEvt) {
        if (costEvt.UserData is ChatCostItem) {
            ChatCostItem costItem = costEvt.UserData as ChatCostItem;

            if (StarPlayerInfo.Instance.CheckCost(gtHelpers.Hash(costItem.costName), costItem.costValue)) {
                StarPlayerInfo.Instance.SpendCost(gtHelpers.Hash(costItem.costName), costItem.costValue, onPurchaseCallback, "car_" + cityName + selectedColor.option_index.ToString(), costItem);
                int styleReward = StarDecoration.GetDecorationStyleAward (GetCarMarkerName (selectedColor.option_index));
                gtStaticComponent<gtRewardManager>.Instance.GenerateReward(new Vector2(transform.position.x, transform.position.y), "style", styleReward);
                StarAnalyticsEvents.SinkEvent(costItem.costName, "Car", "Car", "car_" + cityName + selectedColor.customization_color.ToString(), costItem.costValue, "self");
            } 
            else {
                OnCancelSelection(null);
            }
        }
    }

    /// <summary>
    /// The purchase is recorded only after a successful spend.
    /// </summary>
    void onPurchaseCallback (bool successful, object dataCallback) {
        if (successful) {
            ChatCostItem item = dataCallback as ChatCostItem;
            PurchaseSelectedColor ();
        }
    }
    
    public void OnEquipSelectedColor (gtEvent equipEvt) {
        gtVariableTable.SetValue ("equipped_car_" + cityName, selectedColor.option_index);
        ApplyColorToCar (selectedColor);
    }

    /// <summary>
    /// An owned car reverts the preview and highlight to the equipped color; otherwise the parent
    /// is asked to hide, which StarDecoration skips once it is owned.
    /// </summary>
    public void OnCancelSelection (gtEvent cancelEvt) {
        if (ownsCarForCity) {
            ApplyColorToCar (colorOptions [selectedCarForCity]);
            StarColorOption.SetSelectedColor(selectedCarForCity);
        }
        else if (transform.parent != null) {
            transform.parent.SendMessage("HideDecoration");
        }
    }

    /// <summary>
    /// For example, cityName "north" and index 2 give "car_north_2".
    /// </summary>
    public string GetCarMarkerName (int index) {
        return "car_" + cityName + "_" + index.ToString ();
    }

    public bool isOwned (int index) {
        return gtVariableTable.GetValue (GetCarMarkerName (index)) == 1;
    }
}
