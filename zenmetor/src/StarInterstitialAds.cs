/*
 * The game's interstitial ads, on the game manager. Each placement is shown through AAdsManager:
 * game_launch at start and on each return to the app (unless a purchase is in progress),
 * insufficient_funds_hc when the player lacks premium currency and iap_cancelled after a
 * cancelled purchase.
 */
using UnityEngine;

public class StarInterstitialAds : MonoBehaviour
{
    private static bool suppressGameLaunch = false;

    public void Init()
    {
        SendGameLaunchPlacement();
    }

    void OnApplicationPause(bool paused)
    {
        if (!paused)
        {
            SendGameLaunchPlacement();
        }
    }

    public static void SuppressGameLaunchPlacement(bool suppress)
    {
        suppressGameLaunch = suppress;
    }

    public static void SendPlacement_InsufficientFundsHC()
    {
        AAdsManager.Instance.ShowInterstitial("insufficient_funds_hc");
    }

    public static void SendPlacement_iapCancelled()
    {
        AAdsManager.Instance.ShowInterstitial("iap_cancelled");
    }

    private static void SendGameLaunchPlacement()
    {
        if (!suppressGameLaunch)
        {
            AAdsManager.Instance.ShowInterstitial("game_launch");
        }
    }

    // Debug command: lifts the game launch suppression and shows that placement for the given
    // ad unit index.
    public static string test_SetAdUnit(int commandName, string[] args)
    {
        int testAdUnit;
        if (args == null || args.Length < 1 || !int.TryParse(args[0], out testAdUnit))
        {
            return "specify the index of the ad unit to test";
        }
        suppressGameLaunch = false;
        SendGameLaunchPlacement();
        return "testing interstitial ad unit " + testAdUnit;
    }
}
