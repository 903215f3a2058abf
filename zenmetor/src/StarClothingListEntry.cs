/*
 * Holds the data and visuals of one clothing or color entry in a list. Setters store slot, price,
 * level, icon and currency data and switch the matching child objects on or off. SetLocked chooses
 * among the owned, locked and purchasable looks. Select and Unselect then show or hide the border,
 * close and buy buttons and move the price group, using the position cached in Awake and the color
 * flag set by SetSlotName. SetThumbnail is a coroutine that tries an asset bundle first and falls
 * back to built-in sprites.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using pellaNo.UI;
using UnityEngine.UI;


public class StarClothingListEntry : gtUIObject
{
    public List<string>     excludedSlots       = new List<string>();
    public bool             locked              = false;
    public bool             selected            = false;
    public int              entryNumber         = 0;
    public int              customizationIndex  = 0;
    public Image            lockedImage         = null;
    public Image            thumbnail           = null;
    public Text             levelRequirement    = null;
    public RectTransform    priceGroup          = null;
    public Text             price               = null;
    public GameObject       topLeftIcon         = null;
    public GameObject       topRightIcon        = null;
    public GameObject       currencyImage       = null;
    public GameObject       selectionBorder     = null;
    public GameObject       closeButton         = null;
    public GameObject       buyButton           = null;
    public GameObject       newIcon             = null;
    public string           bundleName          = string.Empty;
    public string           customizationName;
    public string           slotName;
    public bool             isOwned             = false;
    public bool             isLocked            = false;
    public bool             isMandatory         = false;
    public int              currencyType        = -1;
    public int              stylePoints         = 0;
    public Color            color               = new Color(1.0f, 1.0f, 1.0f);
    public int              topLeftIconIndex    = -1;
    public int              topRightIconIndex   = -1;
    public string           thumbnailPath       = string.Empty;
    /// <summary>
    /// Set by SetSlotName; a color entry keeps its price group in place when selected.
    /// </summary>
    private bool            isColor             = false;
    /// <summary>
    /// The price group's position as laid out in the scene, captured in Awake; stays zero if
    /// priceGroup is unassigned.
    /// </summary>
    private Vector2         defaultPricePlacement = Vector2.zero;

    //=========================================================================================
    public void SetCustomizationName(string newCustomizationName)
    {
        customizationName = newCustomizationName;
    }

    //=========================================================================================
    public void SetSlotName(string newSlotName)
    {
        slotName = newSlotName;
        // Any slot name containing "_color", such as "hair_color", marks this as a color entry.
        if (slotName.Contains("_color"))
        {
            isColor = true;
        }
    }

    //=========================================================================================
    public void SetPrice(int newPrice)
    {
        price.text = newPrice.ToString();
    }
    
    //=========================================================================================
    public void SetIcons(int topLeftIconType, int topRightIconType)
    {
        topLeftIconIndex = topLeftIconType;
        topRightIconIndex = topRightIconType;
        
        // -1 means no icon: the whole group is hidden and its children are left as they are.
        if (topLeftIconType == -1)
        {
            topLeftIcon.SetActive(false);
        }
        else
        {
            topLeftIcon.SetActive(true);
            // Any other value must be a valid child index. The chosen child is switched on, then
            // the loop wraps around the rest; with 4 children and type 2 it turns off 3, 0 and 1,
            // so only 2 stays visible.
            topLeftIcon.transform.GetChild(topLeftIconType).gameObject.SetActive(true);
            
            for (int i = 1; i < topLeftIcon.transform.childCount; ++i)
            {
                topLeftIcon.transform.GetChild((topLeftIconType + i) % topLeftIcon.transform.childCount).gameObject.SetActive(false);
            }
        }

        // Same -1 rule and wrap-around loop as the top-left group.
        if (topRightIconType == -1)
        {
            topRightIcon.SetActive(false);
        }
        else
        {
            topRightIcon.SetActive(true);
            topRightIcon.transform.GetChild(topRightIconType).gameObject.SetActive(true);
            
            for (int i = 1; i < topRightIcon.transform.childCount; ++i)
            {
                topRightIcon.transform.GetChild((topRightIconType + i) % topRightIcon.transform.childCount).gameObject.SetActive(false);
            }
        }
    }

    //=========================================================================================
    public void SetCurrencyImage(int newCurrencyType)
    {
        currencyType = newCurrencyType;

        // There is no -1 case here, so the type must be a valid child index; the same wrap-around
        // loop hides every other currency image.
        currencyImage.transform.GetChild(newCurrencyType).gameObject.SetActive(true);

        for (int i = 1; i < currencyImage.transform.childCount; ++i)
        {
            currencyImage.transform.GetChild((newCurrencyType + i) % currencyImage.transform.childCount).gameObject.SetActive(false);
        }
    }

    //=========================================================================================
    public IEnumerator SetThumbnail(string imageName)
    {
        // As an iterator this runs only when the caller starts it as a coroutine; thumbnailPath
        // records the request before any loading.
        thumbnailPath = imageName;

        // Unload currently loaded asset bundle for the thumbnail
        StarAssetBundleManager.Instance.unloadAssetBundle(bundleName, true);
        // The new name adds a resolution suffix, so "shirt01" becomes "shirt01_icon.2x" on a 2x
        // device and "shirt01_icon.1x" otherwise.
        bundleName = imageName + "_icon" + (gtHelpers.GetIs2xDevice() ? ".2x" : ".1x");
        bool thumbnailSet = false;

        // Attempt to get the thumbnail from the download cache
        yield return StarGameManager.Instance.StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(bundleName, false));

        // Execution resumes only after the load coroutine, run on StarGameManager's instance, has
        // finished; the bundle may still be absent, so it is checked.
        if (StarAssetBundleManager.Instance.IsAssetBundleLoaded(bundleName))
        {
            // Use the thumbnail from the download cache
            Sprite icon = StarAssetBundleManager.Instance.LoadAssetFile<Sprite>(bundleName, imageName);
            if (icon != null)
            {
                thumbnailSet = true;
                thumbnail.sprite = icon;
            }
        }

        if (thumbnailSet)
        {
            // A bundle sprite wins; the built-in fallback runs only when the bundle failed to load
            // or had no asset named imageName.
            yield break;
        }

        // Load from built-in assets
        string x2Name = (gtHelpers.GetIs2xDevice()) ? "_2x/" : "/";
        // On a 2x device this loads "Images/StoreThumbnailsInBuild/sprites_2x/" plus imageName,
        // otherwise the "sprites/" folder; if this also yields nothing, the previous sprite stays.
        Sprite tNail = (Sprite)Resources.Load("Images/StoreThumbnailsInBuild/sprites" + x2Name + imageName, typeof(Sprite));
        if (tNail != null)
        {
            thumbnail.sprite = tNail;
        }

        yield break;
    }

    //=========================================================================================
    public void SetColorThumbnail(string imageName)
    {
        // Color swatches load straight from built-in resources; if nothing is found the image is
        // left with no sprite.
        thumbnail.sprite = (Sprite)Resources.Load("Images/colorsInBuild/" + imageName, typeof(Sprite));
    }

    //=========================================================================================
    public void SetLocked(bool newLocked, bool newOwned)
    {
        isOwned = newOwned;
        isLocked = newLocked;

        // Ownership overrides newLocked: an owned entry hides the lock, level, price and buy
        // button.
        if (newOwned)
        {
            lockedImage.gameObject.SetActive(false);
            levelRequirement.gameObject.SetActive(false);
            price.gameObject.SetActive(false);
            price.transform.parent.gameObject.SetActive(false);
            buyButton.gameObject.SetActive(false);                       
            // With isOwned true this always clears isLocked, replacing the value just stored.
            isLocked = !isOwned;

            if (priceGroup != null)
            {
                // Drops any raise applied by Select, since no price is shown.
                priceGroup.anchoredPosition = defaultPricePlacement;
            }
        }
        else if (newLocked)
        {
            // A locked entry shows its level requirement instead of a price; the buy button is not
            // touched here.
            lockedImage.gameObject.SetActive(true);
            levelRequirement.gameObject.SetActive(true);
            price.gameObject.SetActive(false);
            price.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            lockedImage.gameObject.SetActive(false);
            levelRequirement.gameObject.SetActive(false);
            price.gameObject.SetActive(true);
            price.transform.parent.gameObject.SetActive(true);
        }
    }

    //=========================================================================================
    public void SetLevel(int newLevelReq)
    {
        // Shows "Lvl 12" for 12; the level itself is not stored.
        levelRequirement.text = "Lvl " + newLevelReq.ToString();
    }

    //=========================================================================================
    public void SetExclusions(List<string> exclusions)
    {
        // Keeps the caller's list itself, so later changes to that list show here.
        excludedSlots = exclusions;
    }

    //=========================================================================================
    public void SetMandatory(bool newMandatory)
    {
        isMandatory = newMandatory;
    }

    //=========================================================================================
    public void SetStylePoints(int newStylePoints)
    {
        stylePoints = newStylePoints;
    }

    //=========================================================================================
    public void SetNew(bool isNew)
    {
        // The new badge is optional, so a null reference is skipped.
        if (newIcon != null)
        {
            newIcon.SetActive(isNew);
        }
    }

    //=========================================================================================
    public void Select()
    {
        selected = true;
        selectionBorder.gameObject.SetActive(true);

        if (!isMandatory)
        {
            closeButton.gameObject.SetActive(true);
        }

        if (!isOwned)
        {
            buyButton.gameObject.SetActive(true);
        }

        // Raises the price group 37 units above its cached default, e.g. from (0, -50) to (0,
        // -13), only when a price is showing and the entry is not a color.
        if (price.gameObject.activeSelf && !isColor && priceGroup != null)
        {
            priceGroup.anchoredPosition = new Vector2(defaultPricePlacement.x, defaultPricePlacement.y + 37);
        }        
    }

    //=========================================================================================
    public void Unselect()
    {
        // Only a selected entry hides its buttons; either way the price group ends at its default
        // position.
        if (selected)
        {
            selected = false;
            selectionBorder.gameObject.SetActive(false);
            closeButton.gameObject.SetActive(false);
            buyButton.gameObject.SetActive(false);

            if (price.gameObject.activeSelf && !isColor && priceGroup != null)
            {
                priceGroup.anchoredPosition = defaultPricePlacement;
            }
        }
        else
        {
            if (priceGroup != null)
            {
                priceGroup.anchoredPosition = defaultPricePlacement;
            }
        } 
    }

    //=========================================================================================
    private void Awake()
    {
        if (priceGroup != null)
        {
            // Must run before Select, Unselect or SetLocked move the group, since every reset
            // returns to this cached position.
            defaultPricePlacement = priceGroup.anchoredPosition;
        }
    }
}
