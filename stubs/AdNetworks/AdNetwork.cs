// Stand-in for the ad networks under the game's AAds facade (PlayHaven, Tapjoy, SponsorPay, the
// video ad networks, interstitials and offer walls): none has an ad, offer or reward to give on
// this machine.

namespace AdNetworks
{
    public static class AdNetwork
    {
        // Loads an ad for the placement; true when one is ready.
        public static bool Load(string network, string placement)
        {
            return false;
        }

        // Shows an ad, offer wall or screen; true when something was shown.
        public static bool Show(string network, string placement)
        {
            return false;
        }

        // The rewards the player earned there since the last call.
        public static int TakeRewards(string network)
        {
            return 0;
        }

        public static void ReportPurchase(string network, string sku)
        {
        }
    }
}
