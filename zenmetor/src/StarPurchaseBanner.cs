/*
 * Switches a shop banner between three states (owned, level-locked and for sale) by showing and
 * hiding its icons, texts and buy button and by tinting the thumbnail. Each setter null-checks
 * every reference, so any of them may be left unassigned. Each setter also sets every part it
 * touches, so whichever was called last decides what is visible.
 */
using pellaNo.Collections;
using pellaNo.Manager;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class StarPurchaseBanner : MonoBehaviour {
    public GameObject lockIcon;
    public GameObject cashIcon;
    public GameObject premIcon;
    public Button buyButton;
    public Text costText;
    public Text levelLockText;
    public Text ownedText;
    public Image thumbnail;

    void Start() {

    }

    void Update() {

    }

    public void SetOwned(string ownedTextStr) {
        if (ownedText != null) {
            ownedText.gameObject.SetActive(true);
            ownedText.text = ownedTextStr;
        }

        if (lockIcon != null) {
            lockIcon.SetActive(false);
        }
        if (cashIcon != null) {
            cashIcon.SetActive(false);
        }
        if (premIcon != null) {
            premIcon.SetActive(false);
        }
        if (buyButton != null) {
            buyButton.gameObject.SetActive(false);
        }
        if (costText != null) {
            costText.gameObject.SetActive(false);
        }
        if (levelLockText != null) {
            levelLockText.gameObject.SetActive(false);
        }

        if (thumbnail != null) {
            // Owned items show the thumbnail in full color, while the other two states gray it.
            thumbnail.color = Color.white;
        }
    }

    public void SetupLevelLock(int unlockLevel) {
        if (cashIcon != null) {
            cashIcon.SetActive(false);
        }
        if (premIcon != null) {
            premIcon.SetActive(false);
        }
        if (buyButton != null) {
            buyButton.gameObject.SetActive(false);
        }
        if (costText != null) {
            costText.gameObject.SetActive(false);
        }
        if (ownedText != null) {
            ownedText.gameObject.SetActive(false);
        }

        if (lockIcon != null) {
            lockIcon.SetActive(true);
        }
        if (levelLockText != null) {
            levelLockText.gameObject.SetActive(true);
            // An unlockLevel of 12 displays "LEVEL 12".
            levelLockText.text = "LEVEL " + unlockLevel;
        }

        if (thumbnail != null) {
            thumbnail.color = Color.gray;
        }

    }

    public void SetupCost(ChatCostItem cost, UnityAction onClickBuy) {
        if (cashIcon != null) {
            // Chooses the currency icon from costName: "cash" shows the cash icon and hides the
            // premium one, "prem" does the reverse, and any other name shows neither.
            cashIcon.SetActive(cost.costName == "cash");
        }
        if (premIcon != null) {
            premIcon.SetActive(cost.costName == "prem");
        }
        if (costText != null) {
            costText.gameObject.SetActive(true);
            costText.text = cost.costValue.ToString();
        }
        if (levelLockText != null) {
            levelLockText.gameObject.SetActive(false);
        }
        if (lockIcon != null) {
            lockIcon.SetActive(false);
        }
        if (ownedText != null) {
            ownedText.gameObject.SetActive(false);
        }
        if (buyButton != null) {
            // Old listeners are removed first, so repeated setups don't stack several buy
            // callbacks on one click.
            buyButton.onClick.RemoveAllListeners();
            buyButton.onClick.AddListener(onClickBuy);
            buyButton.gameObject.SetActive(true);
        }

        if (thumbnail != null) {
            thumbnail.color = Color.gray;
        }
    }
}
