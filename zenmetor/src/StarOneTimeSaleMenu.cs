/*
 * Shows a one-time sale offer as a dialog. The static SetupDialog loads and instantiates the
 * canvas prefab and hands the event to the new instance, which fills in the description, prices,
 * buttons, reward panels and an NPC dressed in the rewards. Awake disables the game's input
 * handler before the event is known, SetupDialog_ pushes the dialog onto the back-key stack, and
 * OnDestroy undoes both. Each frame, Update refreshes the countdown, locks the buy button once a
 * standard sale passes its end time, and scrolls the rewards back and forth when there are more
 * than four. Buy goes through a non-IAP purchase, the IAP validator or a video scene, depending on
 * the event, and OnPackPurchaseComplete closes the dialog on success.
 */
using System;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.Utilities;
using UnityEngine;
using UnityEngine.UI;
using UI = UnityEngine.UI;

public class StarOneTimeSaleMenu : MonoBehaviour
{
    /// <summary>
    /// Auto-scroll speed cap, in ScrollRect velocity units. With the acceleration below, also 30
    /// per second, the scroll reaches full speed about one second after it reverses.
    /// </summary>
    private const float kTargetAutoMoveVel = 30.0f;
    private const float kTargetAutoMoveAccel = 30.0f;

    public static StarOneTimeSaleMenu Instance { get; private set; } // singleton


    public Text       DescriptionText;
    public ScrollRect RewardsScrollRect;
    public RectTransform RewardsFrame;
    public GameObject FirstRewardObject;

    public GameObject TimeRemainingGroup;
    public Text       TimeRemainingText;
    public GameObject AvatarMarker;

    public Button CancelButton;
    public Text CancelButtonText;

    public Button BuyButton;

    public GameObject PercentOffDeal_OriginalPriceGroup;
    public Text       PercentOffDeal_OriginalPriceText;
    public Text       PercentOffDeal_CurrentPriceText;
    public GameObject PercentOffDeal_PctOffGroup;
    public Text       PercentOffDeal_PctOffText;

    public GameObject IconSoftCurrency;
    public GameObject IconPremCurrency;
    public GameObject IconUnobCurrency;

    public RectTransform SingleRewardFrame;
    public Image SingleRewardImage;

    public Button MiddleButton; // used as 'watch video' for special sales, this is the third button for standard oneTimeSales

    /// <summary>
    /// While this is +1, Update drives velocity negative until horizontalNormalizedPosition reaches
    /// 1. While it is -1, Update drives velocity positive until the position reaches 0, and then it
    /// flips back.
    /// </summary>
    private float autoMoveDir = 1.0f;

    /// <summary>
    /// One entry per shown reward panel, each holding its index into currentEvent.rewardItems in
    /// WhichReward. UpdateDynamicItems replaces the list on every call.
    /// </summary>
    private List<StarOneTimeSaleMenuReward> rewardPanels;

    private StarOneTimeSaleManager.Event currentEvent;
    /// <summary>
    /// Cleared once a standard sale passes its end time. After that, OnCancelButton closes without
    /// asking for confirmation.
    /// </summary>
    private bool                         eventIsActive    = true;
    /// <summary>
    /// Lets only the first UpdateDynamicItems call clone panels.
    /// </summary>
    private bool                         isInitialUpdate  = true;
    /// <summary>
    /// Set on application quit so OnDestroy does not re-enable input through StarGameManager during
    /// shutdown.
    /// </summary>
    private bool                         isQuitting       = false;


    /// <summary>
    /// Awake runs during Instantiate in SetupDialog, before any event is assigned. It registers the
    /// first instance as Instance, points the canvas at the scene camera and turns off all game
    /// input while the dialog exists.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        GameObject sceneCamera = SceneCamera.Instance.gameObject;
        if (sceneCamera != null)
        {
            GetComponent<Canvas>().worldCamera = sceneCamera.GetComponent<Camera>();
        }

        StarGameManager.Instance.GetComponent<StarInputHandler>().DisableAll();
    }

    private void OnApplicationQuit()
    {
        isQuitting = true;
    }

    /// <summary>
    /// Undoes Awake and SetupDialog_: it clears Instance, re-enables input unless the app is
    /// quitting, and removes the dialog from the back-key stack.
    /// </summary>
    private void OnDestroy()
    {
        Instance   = null;
        if (!isQuitting && StarGameManager.Instance.GetComponent<StarInputHandler>() != null)
        {
            StarGameManager.Instance.GetComponent<StarInputHandler>().EnableAll();
        }
        BackKeyManager.Instance.RemoveFromStack(gameObject);
    }


    /// <summary>
    /// Entry point for showing a sale. If the prefab cannot be loaded, it returns without showing
    /// anything. SetAsLastSibling moves the new object to the end of its sibling order.
    /// </summary>
    public static void SetupDialog(StarOneTimeSaleManager.Event evt)
    {
        UnityEngine.Object ui = Resources.Load("HudPrefab/OneTimeSaleCanvas");
        if (ui == null)
        {
            return;
        }

        GameObject newDialog = GameObject.Instantiate((GameObject)ui);
        newDialog.transform.SetAsLastSibling();
        StarOneTimeSaleMenu comp = newDialog.GetComponent<StarOneTimeSaleMenu>();
        comp.SetupDialog_(evt);
    }

    /// <summary>
    /// The event must be stored before the UI is built, because SetupDialogMembers reads it and
    /// Update does nothing while it is null. The back key is routed to the same handler as the
    /// cancel button.
    /// </summary>
    private void SetupDialog_(StarOneTimeSaleManager.Event evt)
    {
        currentEvent = evt;

        SetupDialogMembers();

        BackKeyManager.Instance.AddToStack(gameObject, OnCancelButton);
    }

    /// <summary>
    /// Lays out the dialog in one of two modes. It is a special sale when specialSaleInfo is
    /// non-empty; otherwise it is a standard sale with prices and currency icons. Both modes then
    /// build the NPC and the reward panels.
    /// </summary>
    private void SetupDialogMembers()
    {
        StarEventTopImage component = GetComponent<StarEventTopImage>();
        if (component != null)
        {
            component.SetupDialogMembers(currentEvent.bannerInfo);
        }

        if(DescriptionText != null)
        {
            // The description key is hashed before lookup. An empty result falls back to a visible
            // placeholder.
            string realDescText = pellaNo.gtVariableTable.GetString(gtHelpers.Hash(currentEvent.desc));
            if (string.IsNullOrEmpty(realDescText))
            {
                realDescText = "<missing event description>";
            }
            DescriptionText.text = realDescText;
        }



        // A special sale shows one banner image in place of the reward list and hides the
        // countdown.
        bool isSpecialSale = !string.IsNullOrEmpty(currentEvent.specialSaleInfo);

        Safe.SetActive(SingleRewardFrame, isSpecialSale);
        Safe.SetActive(RewardsFrame,      !isSpecialSale);
        Safe.SetActive(TimeRemainingGroup, !isSpecialSale);


        if(isSpecialSale)
        {
            // Level gate. Below playerLevelMin, only the middle (watch video) button shows. At or
            // above it, cancel and buy replace it and the description switches to specialSaleDesc.
            // For example, level 4 with a minimum of 5 shows only the middle button.
            bool hasMinLevel = StarPlayerInfo.Instance.m_CurLevel >= currentEvent.playerLevelMin;

            Safe.SetActive(MiddleButton, !hasMinLevel);
            Safe.SetActive(CancelButton, hasMinLevel);
            Safe.SetActive(BuyButton, hasMinLevel);

            Safe.SetActive(PercentOffDeal_OriginalPriceGroup, false);
            Safe.SetActive(PercentOffDeal_PctOffGroup, false);

            Safe.SetActive(IconSoftCurrency, false);
            Safe.SetActive(IconPremCurrency, false);
            Safe.SetActive(IconUnobCurrency, false);


            // For special sales the price label holds the localized watch text instead of a price.
            PercentOffDeal_CurrentPriceText.text = gtVariableTable.GetString("one_time_vid_watch_now");

            if (hasMinLevel)
            {
                DescriptionText.text = pellaNo.gtVariableTable.GetString(currentEvent.specialSaleDesc);
            }


            if (!string.IsNullOrEmpty(currentEvent.specialSaleBanner))
            {
                StarSpriteBundleLoader comp = SingleRewardImage.GetComponent<StarSpriteBundleLoader>();
                if (comp == null)
                {
                    comp = SingleRewardImage.gameObject.AddComponent<StarSpriteBundleLoader>();
                }
                string bundleName = "wevent";
                string assetPath  = "Assets/Exported/wevent/source/" + currentEvent.specialSaleBanner + ".png"; // this probably won't work on the eventual release build
                // The callback turns the image white only once a sprite has actually been
                // assigned.
                comp.SetImage(bundleName, currentEvent.specialSaleBanner, assetPath, 
                              () => { if (SingleRewardImage.sprite != null) SingleRewardImage.color = Color.white; }, 
                              true);
            }
        }
        else // standard one time sales
        {
            // The middle button shows only when both its string key and its link are set.
            if (!string.IsNullOrEmpty(currentEvent.middleButton_stringkey) && !string.IsNullOrEmpty(currentEvent.middleButton_link))
            {
                Safe.SetActive(MiddleButton, true);
                Text text = MiddleButton.GetComponentInChildren<Text>();
                if (text != null)
                {
                    text.text = pellaNo.gtVariableTable.GetString(currentEvent.middleButton_stringkey);
                }
            }
            else
            {
                Safe.SetActive(MiddleButton, false);
            }
            Safe.SetActive(CancelButton, true);
            Safe.SetActive(BuyButton, true);


            // At most one currency icon is on: Cash, Prem or Unobtanium. IAP events show none.
            Safe.SetActive(IconSoftCurrency, currentEvent.CurrencyType == StarOneTimeSaleManager.Event.ECurrencyType.Cash);
            Safe.SetActive(IconPremCurrency, currentEvent.CurrencyType == StarOneTimeSaleManager.Event.ECurrencyType.Prem);
            Safe.SetActive(IconUnobCurrency, currentEvent.CurrencyType == StarOneTimeSaleManager.Event.ECurrencyType.Unobtanium);

            // Non-IAP events display analytics_price as it is. IAP events show the store price for
            // the country-specific product id.
            if (currentEvent.CurrencyType != StarOneTimeSaleManager.Event.ECurrencyType.IAP)
            {
                PercentOffDeal_CurrentPriceText.text = currentEvent.analytics_price;
            }
            else
            {
                // If the store does not list the product, the sale is removed from the manager and
                // the dialog is destroyed. The return skips the rest of the setup.
                if (!AIAPManager.Instance.ValidProducts.ContainsKey(currentEvent.GetIapId(gtDevice.GetDeviceCountryCode())))
                {
                    // If this event purchase button is invalidated, don't show the event.
                    StarOneTimeSaleManager.Instance.RemoveOneTimeSale(currentEvent);
                    GameObject.Destroy(gameObject);
                    return;
                }
            
                PercentOffDeal_CurrentPriceText.text = AIAPManager.Instance.ValidProducts[currentEvent.GetIapId(gtDevice.GetDeviceCountryCode())].Price;
            }

            if (!string.IsNullOrEmpty(currentEvent.originalPrice))
            {
                Safe.SetActive(PercentOffDeal_OriginalPriceGroup, true);
                string origPrice = currentEvent.originalPrice;
                // Prefixes a dollar sign unless one is already there, e.g. "9.99" becomes "$9.99".
                if (origPrice[0] != '$')
                {
                    origPrice = "$" + origPrice;
                }
                PercentOffDeal_OriginalPriceText.text = origPrice;
            }
            else
            {
                Safe.SetActive(PercentOffDeal_OriginalPriceGroup, false);
            }

            if (!string.IsNullOrEmpty(currentEvent.percentOff))
            {
                Safe.SetActive(PercentOffDeal_PctOffGroup, true);
                string percentOff = currentEvent.percentOff;
                // Appends a percent sign unless one is present, e.g. "50" becomes "50%".
                if (percentOff[percentOff.Length-1] != '%')
                {
                    percentOff = percentOff + "%";
                }
                PercentOffDeal_PctOffText.text = percentOff;
            }
            else
            {
                Safe.SetActive(PercentOffDeal_PctOffGroup, false);
            }
        }


        // Collects clothing keys for the player's gender to dress the NPC, skipping empty keys and
        // currency_ keys.
        List<string> equipItems = new List<string>();
        foreach (StarOneTimeSaleManager.Event.RewardItem reward in currentEvent.rewardItems)
        {
            string rewardKey = StarPlayerInfo.Instance.m_isBoy ? reward.rewardBoy : reward.rewardGirl;

            if(string.IsNullOrEmpty(rewardKey))
            {
                continue;
            }

            if(rewardKey.StartsWith("currency_"))
            {
                continue;
            }


            equipItems.Add(rewardKey);
        }

        string[] hideSlots = null;
        if (!string.IsNullOrEmpty(currentEvent.hideSlots))
        {
            // A comma-separated list of slot names, passed through CreateNPC to the customization
            // override.
            hideSlots = currentEvent.hideSlots.Split(',');
        }

        // Special sales replace the default NPC with the prefab id from the design variable. A
        // null id keeps npc_boy or npc_girl.
        string videoModelName = isSpecialSale ? DesignVariables.GetValue<string>("OneTimeSaleVideoJalvizoPrefabId", null) : null;
        StarOneTimeSaleMenu.CreateNPC(AvatarMarker, gameObject, equipItems, hideSlots, videoModelName);

        UpdateDynamicItems();

        // Events that are not immediate-choice label the cancel button as close.
        if (!currentEvent.isImmediateChoice)
        {
            CancelButtonText.text = gtVariableTable.GetString(gtHelpers.Hash("about_close"));
        }

    }



    /// <summary>
    /// Builds the reward panels. On the first call, FirstRewardObject becomes the panel for reward
    /// 0, and a clone is made for each later reward that has a key for the player's gender. Only
    /// that first call adds panels to the new list and sets them up.
    /// </summary>
    private void UpdateDynamicItems()
    {
        bool needsInitialSetup = isInitialUpdate;
        isInitialUpdate        = false;

        rewardPanels = new List<StarOneTimeSaleMenuReward>(currentEvent.rewardItems.Count);

        if (RewardsFrame != null && FirstRewardObject != null)
        {
            Vector3 origPos   = FirstRewardObject.transform.localPosition;
            // targetPos mirrors the first panel's x, and each clone steps a third of that
            // distance. For example, origPos.x = -150 gives a target of 150 and a step of 100, so
            // clones 1, 2 and 3 sit at -50, 50 and 150, and any further clones go past the target.
            Vector3 targetPos = new Vector3(-origPos.x, origPos.y, origPos.z);

            if (needsInitialSetup)
            {
                StarOneTimeSaleMenuReward menuRewardComponentFirst = FirstRewardObject.GetComponentInChildren<StarOneTimeSaleMenuReward>();
                menuRewardComponentFirst.StarEventMenu = this;
                // Panel 0 always shows reward 0, even when that reward's key is empty.
                menuRewardComponentFirst.WhichReward = 0;
                rewardPanels.Add(menuRewardComponentFirst);

                // index counts only placed clones and sets their name and position, so skipped
                // rewards leave no gap. WhichReward keeps the real reward index i. For example,
                // with rewards 0, 1 (empty) and 2, reward 2 lands at index 1.
                int index = 1;
                for(int i=1; i<currentEvent.rewardItems.Count; ++i)
                {
                    StarOneTimeSaleManager.Event.RewardItem reward = currentEvent.rewardItems[i];
                    string itemKey   = StarPlayerInfo.Instance.m_isBoy ? reward.rewardBoy : reward.rewardGirl;

                    if (string.IsNullOrEmpty(itemKey))
                    {
                        continue;
                    }

                    GameObject newRewardObject       = GameObject.Instantiate<GameObject>(FirstRewardObject); // must be instantiated *THEN* parented to prevent Awake() from fouling stuff up
                    newRewardObject.name             = index.ToString();
                    // Assigning transform.parent keeps the world transform, so local scale and
                    // position are reset right after.
                    newRewardObject.transform.parent = RewardsFrame;
                    newRewardObject.transform.localScale    = Vector3.one;
                    newRewardObject.transform.localPosition = origPos + (targetPos - origPos) / 3 * index;

                    StarOneTimeSaleMenuReward menuRewardComponent = newRewardObject.GetComponentInChildren<StarOneTimeSaleMenuReward>();
                    menuRewardComponent.StarEventMenu             = this;
                    menuRewardComponent.WhichReward               = i;
                    rewardPanels.Add(menuRewardComponent);

                    ++index;
                }
            }


            // setup each reward panel
            for (int i = 0; i < rewardPanels.Count; ++i)
            {
                StarOneTimeSaleMenuReward menuRewardComponent = rewardPanels[i];

                if(currentEvent.rewardItems != null && currentEvent.rewardItems.Count > 0)
                {
                    // Each panel is set up from the reward at its own WhichReward, not at its list
                    // position.
                    menuRewardComponent.SetupDialogMembers(currentEvent.rewardItems[menuRewardComponent.WhichReward]);
                }
            }
        }
    }





    /// <summary>
    /// Does nothing until SetupDialog_ has assigned an event. This relies on endTime having a
    /// value.
    /// </summary>
    private void Update()
    {
        if(currentEvent == null)
        {
            return;
        }


        bool isSpecialSale = !string.IsNullOrEmpty(currentEvent.specialSaleInfo);
        DateTime currTime  = gtHelpers.GetCurrentTimeDateTime();


        if (TimeRemainingText != null)
        {
            string timeString;

            TimeSpan timeDur = currentEvent.endTime.Value - currTime;

            // Picks the two or three largest units, e.g. "1d 2h 3m", "2h 5m 9s", "5m 9s" or "9s".
            // A negative duration shows the expired text.
            if (timeDur >= new TimeSpan(0))
            {
                if (timeDur.Days > 0)
                {
                    timeString = string.Format("{0}d {1}h {2}m", timeDur.Days, timeDur.Hours, timeDur.Minutes);
                }
                else if (timeDur.Hours > 0)
                {
                    timeString = string.Format("{0}h {1}m {2}s", timeDur.Hours, timeDur.Minutes, timeDur.Seconds);
                }
                else if (timeDur.Minutes > 0)
                {
                    timeString = string.Format("{0}m {1}s", timeDur.Minutes, timeDur.Seconds);
                }
                else
                {
                    timeString = string.Format("{0}s", timeDur.Seconds);
                }
            }
            else
            {
                timeString = gtVariableTable.GetString(gtHelpers.Hash("general_event_expired"));
            }

            TimeRemainingText.text = timeString;
        }


        // Don't allow users to buy an expired event if it's still showing.
        if (!isSpecialSale && eventIsActive && currTime >= currentEvent.endTime.Value)
        {
            // Runs once, guarded by eventIsActive. Special sales are never locked out here.
            eventIsActive = false;
            CancelButtonText.text = gtVariableTable.GetString(gtHelpers.Hash("about_close"));
            BuyButton.interactable = false;
        }





        // do cool autoscroll
        if (currentEvent.rewardItems.Count > 4) {
            Vector2 velocity = RewardsScrollRect.velocity;

            // The velocity is moved toward the capped speed at 30 units per second. At 60 fps that
            // is 0.5 per frame, and it flips direction at either end of the normalized range.
            if(autoMoveDir == 1.0f)
            {
                if(RewardsScrollRect.horizontalNormalizedPosition >= 1.0f)
                {
                    autoMoveDir = -1.0f;
                }
                if (RewardsScrollRect.velocity.x > -kTargetAutoMoveVel)
                {
                    velocity.x = Mathf.Max(velocity.x - kTargetAutoMoveAccel * Time.deltaTime, -kTargetAutoMoveVel);
                }
            }
            else
            {
                if(RewardsScrollRect.horizontalNormalizedPosition <= 0.0f)
                {
                    autoMoveDir = 1.0f;
                }
                if (RewardsScrollRect.velocity.x < kTargetAutoMoveVel)
                {
                    velocity.x = Mathf.Min(velocity.x + kTargetAutoMoveAccel * Time.deltaTime, kTargetAutoMoveVel);
                }
            }


            // Written every frame, so it replaces the velocity the ScrollRect would otherwise
            // keep.
            RewardsScrollRect.velocity = velocity;

            // When the content overshoots the 0 to 1 range, it is pulled back by 0.02 per second.
            if (RewardsScrollRect.horizontalNormalizedPosition > 1.0f)
            {
                RewardsScrollRect.horizontalNormalizedPosition = RewardsScrollRect.horizontalNormalizedPosition - 200.0f / 10000 * Time.deltaTime;
            } else if (RewardsScrollRect.horizontalNormalizedPosition < 0.0f)
            {
                RewardsScrollRect.horizontalNormalizedPosition = RewardsScrollRect.horizontalNormalizedPosition + 200.0f / 10000 * Time.deltaTime;
            }
        }
    }




    // This is shared functionality to help with menus that includes and equips an npc.  i.e. onetimesales and samplers.
    public static void CreateNPC(GameObject avatarMarker, GameObject menuObject, List<string> equipItems, string[] hideSlots = null, string alternateNpcId = null)
    {
        bool isBoy       = StarPlayerInfo.Instance.m_isBoy;
        string npcUniqueId = isBoy ? "npc_boy" : "npc_girl";

        bool hasAlternateNpc = !string.IsNullOrEmpty(alternateNpcId);
        if(hasAlternateNpc)
        {
            npcUniqueId = alternateNpcId; // this replaces the plain ol' character
        }


        StarNPCPrefabManager.NPCPrefab npcData = StarGameManager.Instance.GetComponent<StarNPCPrefabManager>().GetNPCPrefab(npcUniqueId);


        GameObject mainTransformObj = null;
        if(avatarMarker != null)
            mainTransformObj = avatarMarker;
        else
            mainTransformObj = menuObject;

        StarNPCComponent    npcComponent    = mainTransformObj.AddComponent<StarNPCComponent>();
        npcComponent.NPCUniqueId   = npcUniqueId;
        npcComponent.DisplayPrefab = npcData.prefab;
        npcComponent.NPC_Name      = npcData.name;
        npcComponent.NPC_FameAmount= npcData.fameRank;

        // Start is called directly so the display child exists before GetChild(0) reads it below.
        npcComponent.Start();

        StarSpineComponent spineComponent = mainTransformObj.transform.GetChild(0).GetComponent<StarSpineComponent>();
        spineComponent.SetAnimationType("Idle");



        if(hasAlternateNpc)
        {
            spineComponent.Initialize(string.Empty); // just loads default character data
        }
        else
        {
            StarCustomizationOverride customizations = mainTransformObj.GetComponent<StarCustomizationOverride>();
            if(customizations == null)
            {
                customizations = mainTransformObj.AddComponent<StarCustomizationOverride>();
            }

            // The customizations are added to the list already on the override component, which
            // may exist on the marker from before.
            List<StarPlayerInfo.Customization> currCustomizations = isBoy ? customizations.boyOverrideCustomizations : customizations.girlOverrideCustomizations;

            foreach(string itemKey in equipItems)
            {
                if(string.IsNullOrEmpty(itemKey))
                {
                    continue;
                }

                if(itemKey.StartsWith("currency_"))
                {
                    continue;
                }

                StarPlayerInfo.Customization customization = StarPlayerInfo.CreateCustomizationFromItemKey(itemKey);
                if (customization == null)
                {
                    continue;
                }

                currCustomizations.Add(customization);
            }

            // Applies the override items on top of the player's own customizations, hiding the
            // listed slots.
            customizations.OverrideCustomizations(spineComponent, StarPlayerInfo.Instance.m_PlayerCustomizations, hideSlots);
        }


        // hack it in front of our stuff
        Canvas menuObjectCanvas = menuObject.GetComponent<Canvas>();
        if(menuObjectCanvas != null)
        {
            // The spine renderer takes the canvas's sorting layer and an order one higher, so the
            // character draws in front of the menu.
            const int CHAR_SORT_ORDER_BUMP = 1;
            SkeletonRenderer spineRenderer = spineComponent.gameObject.GetComponent<SkeletonRenderer>();
            spineRenderer.GetComponent<Renderer>().sortingLayerName = menuObjectCanvas.sortingLayerName;
            spineRenderer.GetComponent<Renderer>().sortingOrder     = menuObjectCanvas.sortingOrder + CHAR_SORT_ORDER_BUMP;
        }
    }


    /// <summary>
    /// For a special sale at or above the level minimum, this first marks the sale purchased
    /// through SetVideoParams. An active immediate-choice event then asks for confirmation: No only
    /// hides the prompt, and Yes removes the sale and closes. Any other case closes without
    /// removing the sale.
    /// </summary>
    public void OnCancelButton()
    {
        //Hack to make event purchased right away
        if(currentEvent.IsSpecialSale && StarPlayerInfo.Instance.m_CurLevel >= currentEvent.playerLevelMin)
        {
            SetVideoParams ();
        }

        //Not immediate? Just close!
        if(currentEvent != null && eventIsActive && currentEvent.isImmediateChoice)
        {
            string confirmTextStr = gtVariableTable.GetString("iap_ots_cancel_are_you_sure");

            gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton(gtVariableTable.GetString("iap_ots_confirm_cancel"),
                confirmTextStr,
                gtVariableTable.GetString("general_no"),
                gtVariableTable.GetString("general_yes"),
            delegate(System.Object obj) {
                gtStaticComponent<StarDialogManager>.Instance.Hide();
            },
            delegate(System.Object obj) {
                StarOneTimeSaleManager.Instance.RemoveOneTimeSale(currentEvent);
                gtStaticComponent<StarDialogManager>.Instance.Hide();
                GameObject.Destroy(gameObject);
            });

            gtStaticComponent<StarDialogManager>.Instance.Show();
        }
        else
        {
            GameObject.Destroy(gameObject);
        }
    }

    /// <summary>
    /// For special sales the middle button acts as the cancel button. Otherwise it logs an
    /// analytics event and opens the configured link.
    /// </summary>
    public void OnMiddleButton()
    {
        bool isSpecialSale = !string.IsNullOrEmpty(currentEvent.specialSaleInfo);

        if (isSpecialSale)
        {
            // the watch video shares the same design of the first part of a special sale, so just chain it through the cancel
            OnCancelButton();
        }
        else if (!string.IsNullOrEmpty(currentEvent.middleButton_link))
        {
            StarAnalyticsEvents.JuicyLinkEvent();
            Application.OpenURL(currentEvent.middleButton_link);
        }
    }


    /// <summary>
    /// Disables buy so the button cannot be pressed again while a purchase is pending.
    /// OnPackPurchaseComplete re-enables it on failure and closes the dialog on success.
    /// </summary>
    public void OnBuyButton()
    {
        if(currentEvent != null)
        {
            if(BuyButton != null)
            {
                BuyButton.interactable = false;
            }


            if(currentEvent.IsSpecialSale)
            {
                StarAnalyticsEvents.MusicVideoWatchEvent ();
                // Records the video unlock, then passes the video filename and URL through the
                // variable table before switching to the watch_video scene.
                SetVideoParams();

                string videoUrl, videoFilename;
                StarOneTimeSaleManager.Instance.GetLastJalvizoVideoVars(out videoFilename, out videoUrl);
                gtVariableTable.SetString("star_watch_video_filename", videoFilename);
                gtVariableTable.SetString("star_watch_video_url",      videoUrl);

                gtGameManager.StartSceneTransition("watch_video");
            }
            else if(currentEvent.CurrencyType != StarOneTimeSaleManager.Event.ECurrencyType.IAP)
            {
                bool success = StarOneTimeSaleManager.Instance.AttemptNonIapPurchase(currentEvent);
                OnPackPurchaseComplete(success);
            }
            else if(Application.isEditor)
            {
                // In the editor, IAP events are treated as bought without contacting a store.
                OnPackPurchaseComplete(true); // in-editor can't purchase iaps, so want it to be true anyhow
            }
            else
            {
                // If the product is one of the manager's managed SKUs, the dialog closes without
                // starting a purchase.
                if (AIAPManager.Exists && AIAPManager.Instance.ManagedSkus.Contains(currentEvent.GetIapId(gtDevice.GetDeviceCountryCode())))
                {
                    GameObject.Destroy(gameObject);
                    return;
                }

                string iapId = currentEvent.GetIapId(gtDevice.GetDeviceCountryCode());

                if (fdebug.oneTimeSales >= 1)
                {
                    fdebug.log("[StarOneTimeSales] purchasing here -> [id: '{0}']", iapId);
                }

                // The result arrives asynchronously. Until then the dialog stays open with buy
                // disabled.
                StarIAPValidator.Instance.AttemptPurchase(iapId, (bool success) => 
                {
                    OnPackPurchaseComplete(success);
                });
            }
        }
    }

    /// <summary>
    /// Marks the saved sale record purchased, when one exists. The unlock is stored as the last
    /// unlocked video, and a save is requested, only when specialSaleInfo splits into exactly two
    /// comma-separated parts. For example, "a,b" proceeds, while "a" returns after marking the
    /// record.
    /// </summary>
    void SetVideoParams()
    {
        StarOneTimeSaleManager.OneTimeSale oneTimeSale = StarOneTimeSaleManager.GetOneTimeSaleSave(currentEvent.key, false);
        if (oneTimeSale != null)
        {
            oneTimeSale.purchased = true;
        }

        string[] infoParts = currentEvent.specialSaleInfo.Split(',');
        if (infoParts == null || infoParts.Length != 2)
        {
            return;
        }

        StarPlayerInfo.Instance.m_OneTimeSales.lastUnlockedSpecialVideo = currentEvent.key;
        StarGameManager.Instance.DemandSave();
    }

    /// <summary>
    /// On success, the manager is told the pack was bought and the dialog closes. On failure, buy
    /// becomes pressable again.
    /// </summary>
    private void OnPackPurchaseComplete(bool success)
    {
        if(fdebug.oneTimeSales >= 1)
        {
            fdebug.log("[StarOneTimeSales] purchase complete -> [success: {0}]", success);
        }

        if(success)
        {
            StarOneTimeSaleManager.Instance.OnPackPurchaseComplete(currentEvent);
            GameObject.Destroy(gameObject);
        }
        else if(BuyButton != null)
        {
            BuyButton.interactable = true;
        }
    }
}
