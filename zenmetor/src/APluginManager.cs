/*
 * Initializes the plugin managers in two phases, one for Unity's Awake and one for Start, and then
 * pushes user details once the game is ready. The Awake phase sets up AJavaTools once, then in-app
 * purchases, ads, purchase integrations and GCM notification registration. The Start phase adds
 * stats, social, customer support and the back key. UpdatePluginsInfo uses ACSManager.Instance,
 * which does not create itself, so InitPluginsInStart must run before it.
 */
using System;
using Zenmetor.Plugins.ANotificationManager;

public static class APluginManager
{
    /// <summary>
    /// Guards only the AJavaTools setup; AIAPManager and AAdsManager have their own repeat guards.
    /// </summary>
    public static bool Exist = false;

    public static AInAppPurchaseZenmetorAnalyticsIntegration mAInAppPurchaseZenmetorAnalyticsIntegration = null;

    public static string gcmToken = string.Empty;

    public static string ABTestCode = string.Empty;

    public static void InitPluginsInAwake() {

        if (!Exist) {
            AJavaTools.Init(null);
            Exist = true;
        }

        AIAPManager.Init();
        AAdsManager.Init();

        PlayhavenAInAppPurchaseIntegration.Integrate();

        // Kept so that RequestPurchase can log purchase requests to analytics.
        mAInAppPurchaseZenmetorAnalyticsIntegration = AInAppPurchaseZenmetorAnalyticsIntegration.Integrate();

        ANotificationManager.Init();
        RegisterToGCM();
    }

    public static void InitPluginsInStart() {
        AStatsManager.Init();
        ASocialManager.Init();
        ACSManager.Init();
        BackKeyManager.Init();
    }

    public static void UpdatePluginsInfo() {

        // Makes QueryOwnedItems run when a scene transition finishes fading in.
        StarGameManager.Instance.EventHandler.AddCallback( pellaNo.ESceneTransition_Type.FadeInComplete, AIAPManager.Instance.QueryOwnedItems, null, true);

        AIAPManager.InitGWallet();   
        // ACSManager.Instance is null here unless InitPluginsInStart has already run.
        ACSManager.Instance.SetUserId();
        ACSManager.Instance.SetUserData();
        ACSManager.Instance.QueryNotifications();

        ASocialManager.Instance.UpdateAllAchievements();
    }

    public static void OnResume() {
        if(ACSManager.Exists) {
            ACSManager.Instance.QueryNotifications();
        }
    }

    /// <summary>
    /// Example: base "base", build type "amazon" and version code 42 give
    /// "base/Jalvizo/Android/AMAZON/Prod/42".
    /// </summary>
    public static string getAssetBundlePath(string baseURL)
    {
        string url = baseURL + "/Jalvizo/Android";

        url += "/" + AJavaTools.Properties.GetBuildType().ToUpper();
        url += "/Prod";
        url += "/" + AJavaTools.GameInfo.GetVersionCode();

        return url;
    }

    private static void RegisterToGCM()
    {
        // The handler is attached before registration starts, so a token reported during
        // RegisterWithGcm is still caught.
        ANotificationManager.RegisteredWithGcm += OnRegisteredWithGcm;
        ANotificationManager.RegisterWithGcm();
    }

    private static void OnRegisteredWithGcm(object sender, RegisteredEventArgs e)
    {
        // gcmToken stays empty until this event arrives.
        gcmToken = e.Token;
    }
}
