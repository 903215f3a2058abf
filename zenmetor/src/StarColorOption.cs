/*
 * One color button. selected_color is static, so every instance shares a single highlighted index,
 * and each Update toggles its own border to match. Click sets that index and raises OnColorSelect
 * with the button itself as UserData, which StarCarColorPicker.OnSelectColor reads back.
 */
using UnityEngine;
using pellaNo;
using pellaNo.Utilities;
using pellaNo.Manager;
using pellaNo.UI;
using UnityEngine.UI;

public class StarColorOption : gtUIObject {

    public int option_index = -1;
    public Color customization_color;
    public ChatCostItem optionCost;
    
    public GameObject costBox;
    public GameObject selectedBorder;
    public StarOptionIconContainer iconContainer;
    public Image thumbnail;

    bool color_owned;

    /// <summary>
    /// Shared by all options across all pickers, so only one index is highlighted at a time.
    /// </summary>
    static int selected_color = 0;

    public static void SetSelectedColor (int colorIndex) {
        selected_color = colorIndex;
    }

    /// <summary>
    /// cost is dereferenced for the icon, so it must be non-null.
    /// </summary>
    public void Setup (int optionIndex, Color customColor, ChatCostItem cost) {
        option_index        = optionIndex;
        customization_color = customColor;
        optionCost          = cost;
        thumbnail.color     = customization_color;

        iconContainer.SetCost(optionCost.costName, optionCost.costValue);
    }
    
    public override void Start () {
        base.Start ();
    }

    void Update () {
        if (option_index == selected_color && !selectedBorder.activeSelf) {
            selectedBorder.SetActive(true);
        }
        else if (option_index != selected_color && selectedBorder.activeSelf) {
            selectedBorder.SetActive(false);
        }
    }

    protected override void Init () {
        base.Init ();
    }

    public void Click () {
        selected_color = option_index;
        EventHandler.Raise (new gtEvent (EColorSelect.OnColorSelect, this));
    }

    /// <summary>
    /// The cost box is visible only while the color is not owned.
    /// </summary>
    public void Refresh () {
        costBox.SetActive(!color_owned);
    }

    public void SetOwned(bool isOwned) {
        color_owned = isOwned;
        Refresh();
    }
}
