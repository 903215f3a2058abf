/*
 * Drives one pose button that applies a pose to the selected album character, or stays disabled
 * behind a banner while locked or unpaid. Init must run first: it stores the pose's name, cost and
 * level requirement, then UpdateBuyBanner chooses lock, purchase or enabled state. Ownership lives
 * as a per-pose flag in gtVariableTable, written only by the purchase callback, which then
 * refreshes the banner.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlbumCharacterPoseButton : MonoBehaviour {
    public Text poseDisplayName;
    public StarPurchaseBanner buyBanner;
    public Button thisButton;

    protected StarMenuController menuController;
    /// <summary>
    /// Keeps the button locked until Init supplies the real level.
    /// </summary>
    int unlockLevel = 999;
    protected string poseAnimationName;
    pellaNo.Manager.ChatCostItem poseCost;

    void Start() {
	}

	void Update() {
	}

    bool isLocked() {
        return StarPlayerInfo.Instance.m_CurLevel < unlockLevel;
    }

    void setOwned() {
        var ownedName = getOwnedVarName();
        pellaNo.gtVariableTable.SetValue(ownedName, 1);
    }

    bool isOwned() {
        var ownedName = getOwnedVarName();
        return pellaNo.gtVariableTable.GetValue(ownedName) == 1;
    }

    string getOwnedVarName() {
        // For example "Wave" becomes "wave_owned", so names that differ only by case share one
        // flag.
        return (poseAnimationName + "_owned").ToLower();
    }

    void UpdateBuyBanner() {
        // The level lock is checked first, so a locked paid pose shows the level banner, not the
        // price.
        if (isLocked()) {
            thisButton.interactable = false;
            buyBanner.gameObject.SetActive(true);
            buyBanner.SetupLevelLock(unlockLevel);
        }
        else if (poseCost != null && !isOwned()) {
            thisButton.interactable = false;
            buyBanner.gameObject.SetActive(true);
            buyBanner.SetupCost(poseCost, OnClickBuy);
        }
        else {
            thisButton.interactable = true;
            buyBanner.gameObject.SetActive(false);
        }
    }

    public void Init(StarMenuController menu_controller, string animation_name, string display_name, string pose_cost, int requiredLvl) {
        menuController = menu_controller;
        poseAnimationName = animation_name;
        poseDisplayName.text = display_name;
        poseDisplayName.color = Color.black;
        // Only the exact string "free" means no cost; any other value is parsed as a cost item.
        if(pose_cost == "free") {
            poseCost = null;
        }
        else {
            poseCost = new pellaNo.Manager.ChatCostItem(pose_cost);
        }
        unlockLevel = requiredLvl;
        UpdateBuyBanner();
    }

    public virtual void OnClick() {
        if (StarSelectionHandler.Exists()) {
            var selected = StarSelectionHandler.Instance.selectedObj;
            // Any other kind of selection is ignored.
            if (selected is StarAlbumCharacter) {
                var albumChar = selected as StarAlbumCharacter;
                albumChar.SetPose(poseAnimationName);
            }
        }
	}

    public void OnClickBuy() {
        if (poseCost == null) return;
        if(StarPlayerInfo.Instance.CheckCost(poseCost)) {
            StarPlayerInfo.Instance.SpendCost(gtHelpers.Hash(poseCost.costName), poseCost.costValue, onPurchaseCallback, poseAnimationName, null, false);
            // Analytics is sent when the spend is requested, before the callback reports success.
            StarAnalyticsEvents.SinkEvent(poseCost.costName, "albumpose", gameObject.name, "albumpose", poseCost.costValue, "self");
        }
    }

    void onPurchaseCallback(bool successful, object callbackObject) {
        // On failure, ownership and banner stay unchanged.
        if (successful) {
            setOwned();
            UpdateBuyBanner();
        }
    }
}
