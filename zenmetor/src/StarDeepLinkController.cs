/*
 * Links into the game. GenerateCoverArtDeepLink makes the link a shared album cover carries;
 * the platform puts the link the app was opened with in openedURL, and HandleDeepLink, run
 * instead of loading the last location, opens the album feed on the album a cover link names.
 */
using pellaNo.Manager;

public static class StarDeepLinkController
{
    private const string coverArtLink = "zenmetor://cover/";

    public static string openedURL;

    // Only links the game can open count.
    public static bool appWasOpenedFromDeepLink
    {
        get { return openedURL != null && openedURL.StartsWith(coverArtLink) && openedURL.Length > coverArtLink.Length; }
    }

    public static string GenerateCoverArtDeepLink(string albumID)
    {
        return coverArtLink + albumID;
    }

    public static void HandleDeepLink()
    {
        if (appWasOpenedFromDeepLink)
        {
            string albumID = openedURL.Substring(coverArtLink.Length);
            openedURL = null;
            HandleCoverFeedDeepLink(albumID);
        }
    }

    public static void HandleCoverFeedDeepLink(string albumID)
    {
        AlbumFeedMsg msg = new AlbumFeedMsg();
        msg.albumID = albumID;
        msg.deliveryType = AlbumFeedMsg.DeliveryType.DeepLinkURL;
        NetworkManager.Instance.userInfo.albumMsgs.AddFirst(msg);
        gtGameManager.StartSceneTransition("album_feed");
    }
}
