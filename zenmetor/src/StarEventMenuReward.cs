/*
 * Fills one reward slot of the event dialog and passes its claim click on to the event manager.
 * SetupDialogMembers runs once per panel with the reward item and sets the thumbnail, currency
 * amounts, corner icons, claim button and checkmark. On later frames only UpdateDialogMembers is
 * called, to toggle the claim button. WhichReward and StarEventMenu are assigned by the menu when
 * it creates the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarEventMenuReward : MonoBehaviour
{
    public Image ItemImage;
    public GameObject PrimaryCashRewardContainer;
    public Text PrimaryCashRewardText;
    public GameObject SecondaryRewardContainer;
    public Text SecondaryRewardText;
    public GameObject CashIcon;
    public GameObject BGemIcon;
    public GameObject UnobtaniumIcon;
    public GameObject CheckMark;
    public GameObject ClaimRewardButton;
    public GameObject RewardNowClaimableActivateObj;
    public GameObject BritneyIcon;
    public GameObject SpeakerNoteIcon;

    /// <summary>
    /// Set on the first claim click and never cleared, so each panel instance sends at most one
    /// claim.
    /// </summary>
    bool buttonHasBeenClicked;

    public int WhichReward { get; set; }

    public StarEventMenu StarEventMenu { get; set; }

    public void SetupDialogMembers(StarEventManager.Event.RewardItem rewardItem, bool showCollectPrizeButton, bool showRewardCollectedCheckmark)
    {
        string thumbArtName = null;
        bool isReward = false;
        ClothingSchema clothingSchema = null;

        string primaryReward = StarPlayerInfo.Instance.m_isBoy ? rewardItem.primaryRewardBoy : rewardItem.primaryRewardGirl;
        if (!string.IsNullOrEmpty(primaryReward))
        {
            // A reward named with the currency_ prefix uses its own name as the thumbnail and
            // shows the primary currency amount. Anything else is looked up as clothing and uses
            // that schema's thumbnail, or none if the lookup fails.
            if (primaryReward.StartsWith("currency_"))
            {
                thumbArtName = primaryReward;
                isReward = true;
            }
            else
            {
                clothingSchema = StarPlayerInfo.GetClothingInfo(primaryReward);
                thumbArtName = clothingSchema != null ? clothingSchema.thumbnail : null;
            }
        }

        if (ItemImage != null)
        {
            if (!string.IsNullOrEmpty(thumbArtName))
            {
                // The loader component is added the first time it is needed and reused by later
                // calls on the same image.
                var starSpriteBundleLoader = ItemImage.gameObject.GetComponent<StarSpriteBundleLoader>();
                if (starSpriteBundleLoader == null)
                    starSpriteBundleLoader = ItemImage.gameObject.AddComponent<StarSpriteBundleLoader>();

                string path = "Assets/Resources/Images/StoreThumbnails/sprites/" + thumbArtName + ".png";
                starSpriteBundleLoader.SetImage(thumbArtName + "_icon", thumbArtName, path, null, true); // true means don't show a spinner
            }
            else
            {
                // With no thumbnail the sprite is cleared, so a previous image doesn't remain.
                ItemImage.sprite = null;
            }
        }

        if (PrimaryCashRewardContainer != null)
        {
            if (isReward)
            {
                PrimaryCashRewardContainer.SetActive(true);
                PrimaryCashRewardText.text = StarUtilities.FormatNumber((int)rewardItem.primaryRewardCurrency, false);
            }
            else
            {
                PrimaryCashRewardContainer.SetActive(false);
            }
        }

        if (SecondaryRewardContainer != null)
        {
            // Shown only for a positive amount that has a type. The type string selects one icon
            // ("cash", "prem" or "tc"), and any other string leaves all three icons hidden.
            if (rewardItem.secondaryRewardCurrency > 0 && !string.IsNullOrEmpty(rewardItem.secondaryRewardCurrencyType))
            {
                SecondaryRewardText.text = "+" + StarUtilities.FormatNumber((int)rewardItem.secondaryRewardCurrency, false);
                CashIcon.SetActive(rewardItem.secondaryRewardCurrencyType == "cash");
                BGemIcon.SetActive(rewardItem.secondaryRewardCurrencyType == "prem");
                UnobtaniumIcon.SetActive(rewardItem.secondaryRewardCurrencyType == "tc");
            }
            else
            {
                SecondaryRewardContainer.SetActive(false);
            }
        }

        if (ClaimRewardButton != null)
            ClaimRewardButton.SetActive(showCollectPrizeButton);

        if (CheckMark != null)
            CheckMark.SetActive(showRewardCollectedCheckmark);

        // The corner icon comes from the clothing schema: 0 shows the first icon and 1 the other.
        // Currency rewards and any other value hide both.
        if (clothingSchema != null && clothingSchema.top_left_icon == 0)
        {
            Safe.SetActive(BritneyIcon, true);
        }
        else
        {
            Safe.SetActive(BritneyIcon, false);
        }

        if (clothingSchema != null && clothingSchema.top_left_icon == 1)
        {
            Safe.SetActive(SpeakerNoteIcon, true);
        }
        else
        {
            Safe.SetActive(SpeakerNoteIcon, false);
        }
    }

    public void UpdateDialogMembers(bool showCollectPrizeButton)
    {
        // The highlight is switched on only when the button goes from hidden to shown, which is
        // why activeInHierarchy is checked before SetActive. This method never turns the highlight
        // off.
        if (ClaimRewardButton != null)
        {
            // Uses a particle effect to highlight a button change
            if (RewardNowClaimableActivateObj != null && !ClaimRewardButton.activeInHierarchy && showCollectPrizeButton)
                RewardNowClaimableActivateObj.SetActive(true);

            ClaimRewardButton.SetActive(showCollectPrizeButton);
        }
    }

    // MESSAGES
    public void OnClaimRewardClick()
    {
        if (buttonHasBeenClicked)
            return;
        buttonHasBeenClicked = true;

        // The index is the position StarEventMenu assigned when it created this panel.
        StarEventManager.Instance.OnClaimRewardClick(WhichReward);
    }

}
