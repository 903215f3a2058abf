/*
 * Fills one reward panel in the one-time sale dialog from a reward item, using the key for the
 * player's gender. Currency keys show their amount, and clothing keys show the clothing thumbnail.
 * The menu sets WhichReward and StarEventMenu, then calls SetupDialogMembers.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UI = UnityEngine.UI;
using pellaNo;


public class StarOneTimeSaleMenuReward : MonoBehaviour
{
    /// <summary>
    /// An index into the event's rewardItems, which can differ from the panel's position when
    /// rewards are skipped.
    /// </summary>
    public int WhichReward { get; set; }

    public Image ItemImage;

    public GameObject PrimaryCashRewardContainer;
    public Text       PrimaryCashRewardText;

    public StarOneTimeSaleMenu StarEventMenu { get; set; }

    public GameObject JalvizoIcon;


    private bool buttonHasBeenClicked = false;



    /// <summary>
    /// Currency keys (the currency_ prefix) use the key itself as the image name and show the
    /// amount. Other keys use the clothing schema's thumbnail. An empty key or unknown clothing
    /// clears the sprite.
    /// </summary>
    public void SetupDialogMembers(StarOneTimeSaleManager.Event.RewardItem rewardItem)
    {
        string  imageName = null;
        bool    isCash    = false;
        ClothingSchema clothingSchema = null;

        string  itemKey   = StarPlayerInfo.Instance.m_isBoy ? rewardItem.rewardBoy : rewardItem.rewardGirl;
        if(!string.IsNullOrEmpty(itemKey))
        {
            if (itemKey.StartsWith("currency_"))
            {
                imageName = itemKey;
                isCash    = true;
            }
            else
            {
                clothingSchema = StarPlayerInfo.GetClothingInfo(itemKey);
                imageName = clothingSchema == null ? null : clothingSchema.thumbnail;
            }
        }


        if (ItemImage != null)
        {
            if (!string.IsNullOrEmpty(imageName))
            {
                StarSpriteBundleLoader comp = ItemImage.gameObject.GetComponent<StarSpriteBundleLoader>();
                if (comp == null)
                {
                    comp = ItemImage.gameObject.AddComponent<StarSpriteBundleLoader>();
                }
                string assetPath  = "Assets/Resources/Images/StoreThumbnails/sprites/" + imageName + ".png"; // this probably won't work on the eventual release build
                // The bundle name is the image name plus "_icon".
                comp.SetImage(imageName + "_icon", imageName, assetPath);
            }
            else
            {
                ItemImage.sprite = null;
            }
        }


        if (PrimaryCashRewardContainer != null)
        {
            if (isCash)
            {
                PrimaryCashRewardContainer.SetActive(true);
                // rewardCurrency is cast to int before formatting.
                PrimaryCashRewardText.text = StarUtilities.FormatNumber((int)rewardItem.rewardCurrency);
            }
            else
            {
                PrimaryCashRewardContainer.SetActive(false);
            }
        }

        // The icon shows only for clothing whose top_left_icon is 0. Currency and unknown items
        // hide it.
        Safe.SetActive(JalvizoIcon, clothingSchema != null && clothingSchema.top_left_icon == 0);
    }
}
