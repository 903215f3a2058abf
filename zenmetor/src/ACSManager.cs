/*
 * Wraps the customer-support plugin in a singleton that must be created explicitly. Unlike
 * AAdsManager, Instance does not create anything and returns null until Init runs. Init starts the
 * plugin and relays its notification events through onUpdateNotificationCount. SetUserId and
 * SetUserData send the player's identity and device details to the plugin.
 */
using System;
using System.Collections.Generic;
using Zenmetor.Plugins.ACustomerSupport;


public class ACSManager
{
    private static ACSManager mInstance = null;

    /// <summary>
    /// Raised with the notification count carried by each plugin notification event.
    /// </summary>
    public event Action<int> onUpdateNotificationCount;

    public static ACSManager Instance
    {
        get
        {
            // Returns null until Init has run, which is why APluginManager.OnResume checks Exists
            // first.
            return ACSManager.mInstance;
        }
    }

    public static bool Exists
    {
        get
        {
            return !object.ReferenceEquals(mInstance, null);
        }
    }
    
    public ACSManager()
    {

    }

    
    public static void Init()
    {
        // A second Init call returns here, so the notification handler is attached only once.
        if (ACSManager.Exists)
            return;

        ACSManager.mInstance = new ACSManager();
        
        CustomerSupport.Init();
        // Instance is non-null at this point because mInstance was assigned just above.
        CustomerSupport.NotificationReceived += ACSManager.Instance.OnCustomerSupportNotificationReceived;
    }

    public int NotificationCount
    {
        get
        {
            return CustomerSupport.NotificationCount;
        }
    }
    
    
    void OnCustomerSupportNotificationReceived(object sender, NotificationReceivedEventArgs e)
    {
        // The null check skips raising the event when nothing has subscribed.
        if (onUpdateNotificationCount != null)
            onUpdateNotificationCount(e.NotificationCount);
    }
    
    
    public void QueryNotifications()
    {
        CustomerSupport.QueryNotifications();
    }
    
    public void Launch()
    {
        CustomerSupport.Launch();
    }
    
    public void SetUserId()
    {
        CustomerSupport.SetUserId(NetworkUserProxy.Instance.ZenmetorId);
    }
    
    public void SetUserData()
    {
        // Android_ID and Device_Tier are always sent. Facebook_ID is sent only while logged in to
        // Facebook, and PGS_Player_Id only while signed in to Google Play Services. Each key is
        // added once, so Add does not hit a duplicate key.
        IDictionary<string, string> userData = new Dictionary<string, string>();

        // add information about the Facebook account
        if( ASocialManager.Instance.IsFacebookLoggedIn() )
            userData.Add("Facebook_ID", ASocialManager.Instance.getFacebookId());

        // add the Android_ID of the device
        userData.Add("Android_ID", AJavaTools.DeviceInfo.GetAndroidID() );

        userData.Add("Device_Tier", AndroidQualitySettings.Quality.Tier.ToString());

        // add information about Google Play Services
        if( ASocialManager.Instance.isSignedInPGS() )
            userData.Add("PGS_Player_Id", ASocialManager.Instance.getPGSPlayerId());

        CustomerSupport.SetUserData( userData );
    }
}
