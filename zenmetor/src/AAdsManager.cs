/*
 * Connects several ad networks to the game and turns their reward callbacks into in-game credit.
 * Init creates the single instance, initializes each network's plugin and subscribes instance
 * handlers to their reward and status events, and Instance runs Init on first access. Each reward
 * handler adds up the Amount of every reward in the event, confirms each reward, and hands the
 * total to the StarVideoAds component on StarGameManager's object: offer-wall totals go to
 * OnOfferwallReward and video totals go to OnReward. The remaining public methods pass straight
 * through to the plugin calls that show, preload or launch ads.
 */
using System;
using Zenmetor.Plugins.AAds;


/// <summary>
/// Handles the construction of reward objects which is ad network and marketplace dependent. 
/// Ultimately maps the various networks and silos their data into the game data structures.
/// </summary>
public class AAdsManager
{
    private static readonly string iapStore = "iap_store";
    public static readonly string StoreClosePlacement = "store_close";
    public static readonly string SceneChangePlacement = "scene_change";
    
    /// <summary>
    /// Singleton slot that stays null until Init runs; Exists tests it by reference.
    /// </summary>
    private static AAdsManager mInstance = null;

    public static AAdsManager Instance
    {
        get
        {
            // The first read of Instance runs Init, and later reads return the same object.
            if (!AAdsManager.Exists)
            {
                AAdsManager.Init();
            }
            return AAdsManager.mInstance;
        }
    }

    public static bool Exists
    {
        get
        {
            return !object.ReferenceEquals(mInstance, null);
        }
    }

    public AAdsManager()
    {

    }


    public static void Init()
    {
        // Repeated calls return here, so plugins are initialized and handlers attached once.
        // Attaching a handler a second time would run it twice per event and credit each reward
        // twice.
        if (AAdsManager.mInstance != null)
            return;

        // The instance is assigned before any subscription, so each Instance read below returns
        // this object instead of entering Init again.
        mInstance = new AAdsManager();

        // Core of the AAds.
        AAds.Init(null);
        
        // Initialize SponsorPay plugin and register its event handler.
        Zenmetor.Plugins.AAds.SponsorPay.Init();

        Zenmetor.Plugins.AAds.SponsorPay.RewardsReceived += Instance.OnSponsorPayRewardsReceived;
        
        // Tapjoy
        AAds.Tapjoy.Init(StarGameManager.Instance.gameObject.name);
        
        // PlayHaven
        AAds.PlayHaven.Init( StarGameManager.Instance.gameObject.name);
        
        AAds.PlayHaven.RewardsReceived += Instance.OnPlayHavenRewardsReceived;
        AAds.PlayHaven.PlacementStatusChanged += Instance.OnPlayHavenPlacementStatusChanged;

        // Handle deeplinks from in-app placements
        AAds.PlayHaven.CustomActionReceived += (sender,e) =>
        {
            if (e.Action.StartsWith("zenmetor://"))
                return;

            // Assuming all actions are product SKUs
            AIAPManager.Instance.RequestPurchase(e.Action, Zenmetor.Plugins.AInAppPurchase.ItemType.InApp);
        };
        
        // Video rewards are wired separately from the offer walls, and their totals go to OnReward
        // rather than OnOfferwallReward.
        VideoAds.Init();
        VideoAds.RewardsReceived += Instance.OnVideoAdsReward;
        VideoAds.PlacementStatusChanged += Instance.OnVideoAdStatusChanged;
        // The rewarded video module the offers window asks; this build holds no video ad provider for it.
        Zenmetor.VideoAds.VideoAds.Init(new Zenmetor.VideoAds.IProvider[0]);

        MoPub.Init();
    }
    
    /// <summary>
    /// Example: rewards of 5 and 10 give amount 15, which is passed on as 15u. If the event carries
    /// no rewards, 0 is still passed on.
    /// </summary>
    void OnSponsorPayRewardsReceived(object sender, RewardsReceivedEventArgs e)     {
        int amount = 0;
        foreach (IReward r in e.Rewards) {
            int amt = r.Amount;
            amount += amt;
            // Each reward is confirmed inside the loop, before the code looks up StarVideoAds and
            // whether or not that component is found.
            r.Confirm();
        }
        
        // If StarGameManager's object has no StarVideoAds component, GetComponent yields null and
        // the summed total is not delivered anywhere.
        StarVideoAds v = StarGameManager.Instance.GetComponent<StarVideoAds>();
        if (v != null) {
            v.OnOfferwallReward((uint)amount);
        }
    }

    /// <summary>
    /// The points arrive as a decimal string, for example "25" becomes 25u. If int.Parse throws on
    /// text that is not a number, ClearPoints is not reached.
    /// </summary>
    public void OnTapjoyPointsReceived(string info)     {
        int amount = int.Parse(info);
        StarVideoAds v = StarGameManager.Instance.GetComponent<StarVideoAds>();
        if (v != null) {
            v.OnOfferwallReward((uint)amount);
        }
        // The points are cleared only after the amount has been passed on.
        AAds.Tapjoy.ClearPoints();
    }

    /// <summary>
    /// Follows the same sum, confirm and forward path as the SponsorPay handler.
    /// </summary>
    void OnPlayHavenRewardsReceived(object sender, RewardsReceivedEventArgs e)     {
        int amount = 0;
        foreach (IReward r in e.Rewards) {
            int amt = r.Amount;
            string type = r.Type;
            amount += amt;
            r.Confirm();
        }

        StarVideoAds v = StarGameManager.Instance.GetComponent<StarVideoAds>();
        if (v != null) {
            v.OnOfferwallReward((uint)amount);
        }
    }
    
    void OnPlayHavenPlacementStatusChanged(object sender, PlacementStatusChangedEventArgs e)     {
        switch (e.Status) {
            case PlacementStatus.Enabled:
                break;
            case PlacementStatus.Disabled:
                break;
            case PlacementStatus.Blocked:
                break;
            case PlacementStatus.Unknown:
                break;
        } 
    }

    /// <summary>
    /// Example: one reward with Amount 3 results in OnReward(3u). Every reward is confirmed
    /// whatever its Source.
    /// </summary>
    void OnVideoAdsReward(object sender, RewardsReceivedEventArgs e)     {
        int amount = 0;

        foreach (IReward r in e.Rewards) {
            string s = String.Format("Video ad: network='{0}', type='{1}'", r.Source, r.Type);

            string name = "CREDIT_IN_GAME_AWARD";

            switch (r.Source) {
                case "adcolony":
                    name = "CREDIT_AD_COLONY_AWARD";
                    break;
            }

            int amt = r.Amount;
            amount += amt;
            r.Confirm();
        }

        StarVideoAds v = StarGameManager.Instance.GetComponent<StarVideoAds>();
        if (v != null) {
            v.OnReward((uint)amount);
        }
    }

    void OnVideoAdStatusChanged(object sender, PlacementStatusChangedEventArgs e)     {
        switch (e.Status) {
            case PlacementStatus.Unknown:
                break;
            case PlacementStatus.Disabled:
                break;
            case PlacementStatus.Blocked:
                break;
            case PlacementStatus.Enabled:
                break;
        } 
    }
    
    
    /// <summary>
    /// Offer wall launch that goes through the generic Advertising API rather than a particular
    /// network.
    /// </summary>
    public void LaunchGetFreeCredits()     {
        Advertising.LaunchGetFreeCredits();
    }

    public void ShowInterstitial(string placement)     {
        Advertising.ShowInterstitial(placement);
    }

    public void ShowInterstitialSync(string placement)     {
        Advertising.ShowInterstitialSync(placement);
    }
    
    /**
     * Launch video advertising screen.
     */
    public void LaunchVideoAds()     {
        VideoAds.LaunchScreen();
    }
    
    /**
     * Preload given video ad placement.
     *
     * @param placement
     *            Name of an ad placement.
     */
    public void PreloadVideoAds(string placement)     {
        VideoAds.Preload(placement);
    }
    
    /**
     * Display given video ad placement.
     *
     * @param placement
     *            Name of an ad placement.
     */
    public void ShowVideoAds(string placement)     {
        VideoAds.Show(placement);
    }
    
    public void LaunchOfferWall() {
        Advertising.LaunchOfferWall();
    }
    
    public void SponsorPayQueryRewards() {
        Zenmetor.Plugins.AAds.SponsorPay.QueryRewards();
    }

    public void TapjoyGetPoints() {
        AAds.Tapjoy.GetPoints();
    }
    
    /// <summary>
    /// The signature matches a gtEvent callback, but the event argument is not read. The placement
    /// that gets preloaded is the rewardZone of StarVideoAds, and nothing is preloaded when that
    /// component is missing.
    /// </summary>
    public void RequestPreload(pellaNo.gtEvent evnt) {
        //don't try to preload while in load scene
        string levelName = UnityEngine.Application.loadedLevelName;
        if(!levelName.Equals("loadscene")) {
            StarVideoAds v = StarGameManager.Instance.GetComponent<StarVideoAds>();
            if (v != null)
                PreloadVideoAds(v.rewardZone);
        }
    }
}
