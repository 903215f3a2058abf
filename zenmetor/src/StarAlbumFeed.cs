/*
 * Shows albums one at a time, taken from the front of the network user's albumMsgs list.
 * QueueAlbum starts a chain of requests: album data, then sales (from the album or from a
 * leaderboard rank), then user names, ending in a render into currentAlbum whose FinishedLoading
 * callback marks the queued album ready. FetchNextAlbum acknowledges and removes the shown
 * message, then either promotes the ready album to current and slides it in, or starts queueing.
 * Update polls the shared flags loading, currentAlbumReady, open, infoChanging and failed to start
 * fetches and retry after failures, while tween callbacks clear the infoChanging and barsChanging
 * guards and re-enable the buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using pellaNo;
using pellaNo.Manager;
using System.Collections;
using System.Collections.Generic;
using PlayerSave;
using Vector2 = UnityEngine.Vector2;

public class StarAlbumFeed : MonoBehaviour
{
    //Text
    public Text userName;
    public Text userGuild;
    public Text songName;
    public Text songGenre;
    public Text sales;
    public Text promoter;

    //Buttons
    public Button likeButton;
    public Button shareButton;
    public Button skipButton;
    public Button profileButton;

    //Extras
    public GameObject promotionBar;
    public GameObject songBar;
    public GameObject hideButtonImage;
    public GameObject songSales;
    public GameObject nameBar;

    //messages
    public GameObject message, waitMessage;

    public ParticleSystem salesParticles;

    /// <summary>
    /// Set while a queued album's request chain is running; cleared by FinishedLoading or when the
    /// feed is empty.
    /// </summary>
    bool loading;
    /// <summary>
    /// Only ShowInfo sets this. Until then HideCurrentAlbum does nothing and FinishedLoading
    /// fetches at once, so the first loaded album appears without user input.
    /// </summary>
    bool hasDisplayedFirstAlbum = false;
    /// <summary>
    /// HideCurrentAlbum sets previousAlbum to the current image before tweening it away; the
    /// renderer always draws into currentAlbum.
    /// </summary>
    public RawImage currentAlbum, previousAlbum, queuedAlbum;
    bool open;
    /// <summary>
    /// queuedAlbumReady is set when a render finishes and cleared when FetchNextAlbum promotes the
    /// album; currentAlbumReady is true from slide-in until the next hide, and while it is false
    /// Update keeps trying to fetch.
    /// </summary>
    bool queuedAlbumReady, currentAlbumReady;
    bool infoOpen = true;
    bool barsOpen = true;

    bool barsChanging, infoChanging;
    /// <summary>
    /// Set by any failing step of the request chain; Update then calls QueueAlbum, which skips its
    /// busy guard, and clears the flag.
    /// </summary>
    bool failed;

    private AlbumInfo currentAlbumInfo;
    private AlbumInfo queuedAlbumInfo;


    /// <summary>
    /// A struct, so assigning queuedAlbumInfo to currentAlbumInfo copies its fields, and later
    /// writes to queuedAlbumInfo by request callbacks leave the shown album's fields unchanged.
    /// </summary>
    public struct AlbumInfo
    {
        public AlbumSave content;
        public string msgID, senderID, senderName;
        public string albumID;
        public string userID, userName, userGuild;
        public string songName, songGenre;
        public long sales;
        public AlbumFeedMsg.DeliveryType deliveryType;
        public float baseSales;
        public string bracketKey;
        public string globalKey;
    }

    public void Open()
    {
        DisableButtons();
        open = true;
        GetComponent<RectTransform>().localScale = new Vector2(1, 1);

        int currentTimeS = (int)gtHelpers.GetCurrentTimeSeconds();
        // Stores the current time plus the design value SecondsBetweenAlbumViews, which defaults
        // to 1800 seconds.
        StarGameManager.Instance.lastTimeViewedAlbumFeed = currentTimeS + DesignVariables.GetValue<int>("SecondsBetweenAlbumViews", 30 * 60);
    }

    public void Close()
    {
        BackKeyManager.Instance.RemoveFromStack(gameObject);
        gtGameManager.StartSceneTransition(StarGameManager.Instance.GetPreviousLocation());
    }

    private void FetchNextAlbum()
    {
        // Runs only after the first album has been shown and while a current album exists: acks a
        // server-delivered message and pops the front of albumMsgs, relying on the current album's
        // message still being first.
        if (hasDisplayedFirstAlbum && !string.IsNullOrEmpty(currentAlbumInfo.albumID))
        {
            if (currentAlbumInfo.deliveryType == AlbumFeedMsg.DeliveryType.ServerMessage)
            {
                StarAckProcess.AckMessage(currentAlbumInfo.msgID, AppProtos.AckEntry.NotificationType.NotificationUserAlbumBroadcast);
            }
            NetworkManager.Instance.userInfo.albumMsgs.RemoveFirst();
            currentAlbumInfo = new AlbumInfo();
        }

        // No album ready yet: slides away any shown album and starts loading; FinishedLoading or
        // Update calls back in once the queued album is ready.
        if (!queuedAlbumReady)
        {
            HideCurrentAlbum(currentAlbum);
            QueueAlbum(queuedAlbum);
        }
        else
        {
            HideCurrentAlbum(currentAlbum);
            // Promotes the queued album: copies its info, opens the info bars, fills in the text,
            // then slides currentAlbum in, whose texture the renderer has already drawn.
            currentAlbumInfo = queuedAlbumInfo;
            ShowInfo();
            FillInInformation();

            queuedAlbumReady = false;

            ShowCurrentAlbum();
        }
    }

    private void QueueAlbum(RawImage swapImage)
    {
        // Normally refuses while a request is running or an album is already waiting; after a
        // failure the guard is skipped so a retry can start even though loading is still true.
        if (!failed)
        {
            if (loading || queuedAlbumReady) return;
        }

        // Empty feed: clears loading and hides the info bars, which shows the no-albums message.
        if (NetworkManager.Instance.userInfo.albumMsgs.Count == 0)
        {
            loading = false;
            HideInfo();
            return;
        }

        // Reads the front message without removing it; it stays in albumMsgs until FetchNextAlbum
        // or a failure path removes it.
        AlbumFeedMsg album = NetworkManager.Instance.userInfo.albumMsgs.First.Value;

        queuedAlbumInfo = new AlbumInfo
        {
            albumID = album.albumID,
            senderID = album.senderID,
            msgID = album.msgID,
            deliveryType = album.deliveryType
        };

        List<string> albumIds = new List<string>();
        albumIds.Add(queuedAlbumInfo.albumID);

        // Success continues in FinishedRequesting, failure in AlbumRequestFailed; the coroutine
        // runs on the game manager rather than on this component.
        RestFindAlbums find = new RestFindAlbums(albumIds, FinishedRequesting, AlbumRequestFailed);
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(find));

        queuedAlbum = swapImage;

        loading = true;
    }

    public void FinishedRequesting(RestFindAlbums albumResponse)
    {
        // Uses only the first returned album and its first content entry for the single requested
        // id.
        AppProtos.Album album = albumResponse.PayloadReply.albums[0];

        queuedAlbumInfo.songName = album.songName;
        queuedAlbumInfo.songGenre = album.genre;
        queuedAlbumInfo.userID = album.authorId;

        queuedAlbumInfo.baseSales = (float)album.baseSales;
        queuedAlbumInfo.bracketKey = album.bracketKey;
        queuedAlbumInfo.globalKey = album.globalKey;

        queuedAlbumInfo.content = StarAlbumEditor.ConvertByteArrayToAlbumCover(album.content[0]);

        // Blocked author: acks and drops this message, then sets failed so that Update queues the
        // next one.
        if (StarPlayerInfo.Instance.IsBlockedPlayerId(album.authorId))
        {
            if (queuedAlbumInfo.deliveryType == AlbumFeedMsg.DeliveryType.ServerMessage)
                StarAckProcess.AckMessage(queuedAlbumInfo.msgID, AppProtos.AckEntry.NotificationType.NotificationUserAlbumBroadcast);
            NetworkManager.Instance.userInfo.albumMsgs.Remove(NetworkManager.Instance.userInfo.FindAlbumFeedMessage(queuedAlbumInfo.albumID));
            failed = true;
            return;
        }

        //If the leaderboards could not be found ie the server restarted
        if (album.finalScore == -1d)
        {
            // Sales are taken from the score of the first entry of the first leaderboard returned;
            // on error, failed is set and Update retries.
            RestRankLeaderboard rank = new RestRankLeaderboard(album.bracketKey, album.id, delegate(RestRankLeaderboard success)
            {
                long sales = (long)success.PayloadReply.rankLeaderboardList[0].leaderboardEntries[0].score;
                FinishedRequestingSales(sales);
            },
            delegate(AppProtos.Error fail)
            {
                failed = true;
            });
            StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(rank));
        }
        else
        {
            // Sales are finalScore plus projectSales, truncated to long: 1200.0 plus 37.6 gives
            // 1237.
            FinishedRequestingSales((long)(album.finalScore + album.projectSales));
        }
    }

    public void FinishedRequestingSales(long sales)
    {
        queuedAlbumInfo.sales = sales;

        List<string> userIDs = new List<string>();
        userIDs.Add(queuedAlbumInfo.userID);

        // Also looks up the sender when someone other than the author promoted the album, so one
        // request resolves both names.
        if (queuedAlbumInfo.userID != queuedAlbumInfo.senderID && !string.IsNullOrEmpty(queuedAlbumInfo.senderID))
        {
            userIDs.Add(queuedAlbumInfo.senderID);
        }

        StarFindUserBaseInfoProcess.FindUserBaseInfo(userIDs, FinishedFindingUser, FailedFindingUser);
    }

    public void AlbumRequestFailed(AppProtos.Error error)
    {
        // Default text used when the error carries no message.
        string errorString = pellaNo.gtVariableTable.GetStringWithFailedLoc("generic_no_error_provided");

        if (error != null && !string.IsNullOrEmpty(error.message.ToString()))
        {
            errorString = error.message.ToString();
        }
        if (StarDialogManager.Instance != null)
        {
            string dialogHeader = pellaNo.gtVariableTable.GetStringWithFailedLoc("album_feed_find_album_data");

            StarDialogManager.Instance.SetupDialog(dialogHeader, errorString, pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok"), delegate(object x)
                {
                    StarDialogManager.Instance.Hide();
                });
        }
        StarDialogManager.Instance.Show();

        // Acks a server-delivered message and removes the failed one by album id, then sets failed
        // so that Update moves on to the next entry.
        string albumToRemove = queuedAlbumInfo.albumID;

        if (queuedAlbumInfo.deliveryType == AlbumFeedMsg.DeliveryType.ServerMessage)
        {
            StarAckProcess.AckMessage(queuedAlbumInfo.msgID, AppProtos.AckEntry.NotificationType.NotificationUserAlbumBroadcast);
        }

        AlbumFeedMsg badMessage = NetworkManager.Instance.userInfo.FindAlbumFeedMessage(albumToRemove);
        if (badMessage != null)
        {
            NetworkManager.Instance.userInfo.albumMsgs.Remove(badMessage);
        }

        failed = true;
    }

    public void FinishedFindingUser(RestFindUserBaseInfo restFindUserBaseInfo)
    {
        // Stores the fetched info first so that GetUserBaseInfo can read it for both the author
        // and the sender.
        StarFindUserBaseInfoProcess.SuccessFindUserInfo(restFindUserBaseInfo);
        AppProtos.UserBaseInfo ubInfo = StarFindUserBaseInfoProcess.GetUserBaseInfo(queuedAlbumInfo.userID);

        if (ubInfo == null)
        {
            queuedAlbumInfo.userName = pellaNo.gtVariableTable.GetStringWithFailedLoc("album_feed_unknown_playerID");
            queuedAlbumInfo.userGuild = string.Empty;
        }
        else
        {
            // Colons become spaces, as in FillInInformation and the profile button.
            queuedAlbumInfo.userName = ubInfo.username.Replace(":", " ");
            queuedAlbumInfo.userGuild = ubInfo.guildName;
        }

        if (queuedAlbumInfo.userID != queuedAlbumInfo.senderID && !string.IsNullOrEmpty(queuedAlbumInfo.senderID))
        {
            AppProtos.UserBaseInfo senderInfo = StarFindUserBaseInfoProcess.GetUserBaseInfo(queuedAlbumInfo.senderID);
            if (senderInfo != null)
            {
                queuedAlbumInfo.senderName = senderInfo.username;
            }              
        }

        // Renders the cover at high resolution into currentAlbum, with FinishedLoading as the
        // completion callback; without a renderer, this method does not call FinishedLoading.
        if (StarAlbumRenderer.Exists())
        {
            StarAlbumRenderer.Instance.Reset();

            StarAlbumRenderer.Instance.RenderAlbum(queuedAlbumInfo.content, currentAlbum, TextureRenderer.RenderQuality.HIGH_RES, false, null, FinishedLoading);
        }
    }

    public void FailedFindingUser(AppProtos.Error error)
    {
        StarFindUserBaseInfoProcess.FailureFindUserInfo(error);
        failed = true;
    }

    public void FinishedLoading()
    {
        // Marks the queued album ready. Before any album has been shown it is displayed at once;
        // after that it waits for a skip, a like or Update.
        loading = false;
        queuedAlbumReady = true;

        if(!hasDisplayedFirstAlbum)
            FetchNextAlbum();
    }

    private void FillInInformation()
    {
        //Update Text
        if(currentAlbumInfo.senderID != currentAlbumInfo.userID)
        {
            promoter.text = currentAlbumInfo.senderName;
        }
        //At least once a name mentions "500:" at the beginning which is to preceed a new line with the user name spanning it... replace the :, for now
        userName.text = currentAlbumInfo.userName.Replace(":", " ");
        // An empty guild shows the general_no_label string instead.
        userGuild.text = (currentAlbumInfo.userGuild == string.Empty ? pellaNo.gtVariableTable.GetString("general_no_label") : currentAlbumInfo.userGuild);
        songName.text = currentAlbumInfo.songName;
        songGenre.text = currentAlbumInfo.songGenre;
        // Plain digits, because LikeAnimationFinished parses this text back.
        sales.text = string.Empty + currentAlbumInfo.sales;
    }

    private void HideCurrentAlbum(RawImage swapImage)
    {
        // Before the first album has been shown there is nothing to slide away.
        if (!hasDisplayedFirstAlbum)
            return;

        DisableButtons();
    
        // The outgoing image tweens to x = -700 while the next album loads or slides in.
        previousAlbum = swapImage;
        currentAlbumReady = false;

        //Throw away album
        gtTweener.AddTween(previousAlbum.GetComponent<pellaNo.UI.gtImage>(), 500, gtTweener.EProgressStyle.Linear, true, true).TweenXRect(-700);
    }

    private void ShowCurrentAlbum()
    {
        currentAlbumReady = true;

        // Starts off to the right at (700, 13) and tweens to x = 0; the buttons re-enable only
        // when CurrentAlbumShown fires at the end.
        currentAlbum.GetComponent<RectTransform>().anchoredPosition = new Vector2(700, 13);

        //Bring In new album
        gtTweener.AddTween(currentAlbum.GetComponent<pellaNo.UI.gtImage>(), 500, gtTweener.EProgressStyle.Linear, true, true).TweenXRect(0).WithCallback(CurrentAlbumShown);
    }

    private void CurrentAlbumShown(gtEvent data)
    {
        EnableButtons();
    }

    //Event Handlers
    public void OnSkipButtonClicked()
    {
        DisableButtons();
        FetchNextAlbum();
    }

    public void OnPromoteButtonClicked()
    {
        bool isFriend = false;
        // Friend status only feeds the analytics event.
        if (NetworkManager.Instance.userInfo.m_User.friends.Contains(currentAlbumInfo.userID))
            isFriend = true;

        StarAnalyticsEvents.AlbumResharedEvent(isFriend);

        // Broadcasts the album, then does everything a like does, including the vote and moving on
        // to the next album.
        StarNoticeProcess.NotificationUserAlbumBroadcast(currentAlbumInfo.albumID, currentAlbumInfo.songName);

        OnLikeButtonClicked();
    }

    public void OnLikeButtonClicked()
    {
        bool isFriend = false;
        if (NetworkManager.Instance.userInfo.m_User.friends.Contains(currentAlbumInfo.userID))
            isFriend = true;

        StarAnalyticsEvents.AlbumLikedEvent(isFriend);

        // The success callback is null, so only a failure shows a dialog. The buttons stay
        // disabled until the next album has slid in.
        RestAlbumVote vote = new RestAlbumVote(currentAlbumInfo.albumID, null,
            delegate(AppProtos.Error error)
            {
                string errorString = string.Empty;
                if (error != null)
                {
                    errorString = error.message.ToString();
                }
                if (StarDialogManager.Instance != null)
                {
                    string dialogHeader = pellaNo.gtVariableTable.GetStringWithFailedLoc("album_feed_vote_fail");
                    StarDialogManager.Instance.SetupDialog(dialogHeader, errorString, pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok"), delegate(object x)
                        {
                            StarDialogManager.Instance.Hide();
                        });
                }
                StarDialogManager.Instance.Show();
            });
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(vote));
        DisableButtons();

        StartCoroutine(LikeAnimationFinished());
    }

    public IEnumerator LikeAnimationFinished()
    {
        // Adds 5% to the displayed sales and truncates: 200 becomes 210, and 15 becomes 15 (15.75
        // truncated). Only the label changes; currentAlbumInfo.sales is not updated.
        int newSalesValue = (int)(int.Parse(sales.text) + (int.Parse(sales.text) * 0.05f));
        Safe.SetText(sales, newSalesValue.ToString());

        if (salesParticles != null)
        {
            salesParticles.Clear();
            salesParticles.Play();

            // Waits one particle-system duration before advancing; without particles it advances
            // at once.
            yield return new WaitForSeconds(salesParticles.duration);
        }

        FetchNextAlbum();
    }

    public void OnProfileButtonClicked()
    {
        StarProfilePage.Instance.InitializeProfile(currentAlbumInfo.userName.Replace(":", " "), currentAlbumInfo.userID);
        StarProfilePage.Instance.Open();
    }

    public void OnInfoButtonClicked()
    {
        StarDialogManager.Instance.SetupDialog(
            gtVariableTable.FillInString("%general_album_info_header%"),
            gtVariableTable.FillInString("%general_album_info_body%"),
            gtVariableTable.GetString("general_okay"),
            null, null, null, -1, -1);

        StarDialogManager.Instance.Show();
    }

    private void ShowInfo()
    {
        // Skips while any tween runs or the info is already open, so hasDisplayedFirstAlbum is set
        // only on the first real opening.
        if (infoChanging || barsChanging || infoOpen)
            return;

        hasDisplayedFirstAlbum = true;
        Safe.SetActive(message, false);
        Safe.SetActive(waitMessage, false);

        infoOpen = true;
        infoChanging = true;

        // All tweens use the duration 200, but only the name bar's tween carries the callback that
        // clears infoChanging.
        gtTweener.AddTween(nameBar.GetComponent<pellaNo.UI.gtImage>(), 200, gtTweener.EProgressStyle.Linear, true, true).TweenYRect(2).WithCallback(FinishedTogglingInfo);
        // The promotion bar shows only when a sender other than the author, and not empty,
        // promoted the album.
        if (currentAlbumInfo.userID == currentAlbumInfo.senderID || string.IsNullOrEmpty(currentAlbumInfo.senderID))
        {
            promotionBar.SetActive(false); 
        }
        else
        {
            promotionBar.SetActive(true); 
        }
        
        gtTweener.AddTween(promotionBar.GetComponent<pellaNo.UI.gtImage>(), 200, gtTweener.EProgressStyle.Linear, true, true).TweenYRect(-48);
        gtTweener.AddTween(songBar.GetComponent<pellaNo.UI.gtImage>(), 200, gtTweener.EProgressStyle.Linear, true, true).TweenYRect(-231);
        gtTweener.AddTween(songSales.GetComponent<pellaNo.UI.gtImage>(), 200, gtTweener.EProgressStyle.Linear, true, true).TweenYRect(-1);
        gtTweener.AddTween(hideButtonImage.GetComponent<pellaNo.UI.gtImage>(), 200, gtTweener.EProgressStyle.Linear, true, true).TweenYRect(-176);

    }

    private void HideInfo()
    {
        if (infoChanging || barsChanging || !infoOpen)
            return;
        
        // Shows the empty-feed message when no album messages remain, and the waiting message
        // otherwise.
        if (NetworkManager.Instance.userInfo.albumMsgs.Count == 0)
            Safe.SetActive(message, true);
        else
            Safe.SetActive(waitMessage, true);

        infoOpen = false;
        infoChanging = true;

        gtTweener.AddTween(nameBar.GetComponent<pellaNo.UI.gtImage>(), 200, gtTweener.EProgressStyle.Linear, true, true).TweenYRect(50).WithCallback(FinishedTogglingInfo);
        if (currentAlbumInfo.userID == currentAlbumInfo.senderID)
            promotionBar.SetActive(false);
        else
            promotionBar.SetActive(true);
        gtTweener.AddTween(promotionBar.GetComponent<pellaNo.UI.gtImage>(), 200, gtTweener.EProgressStyle.Linear, true, true).TweenYRect(50);
        gtTweener.AddTween(songBar.GetComponent<pellaNo.UI.gtImage>(), 200, gtTweener.EProgressStyle.Linear, true, true).TweenYRect(-307);
        gtTweener.AddTween(songSales.GetComponent<pellaNo.UI.gtImage>(), 200, gtTweener.EProgressStyle.Linear, true, true).TweenYRect(-231);
        gtTweener.AddTween(hideButtonImage.GetComponent<pellaNo.UI.gtImage>(), 200, gtTweener.EProgressStyle.Linear, true, true).TweenYRect(-307);

    }

    private void FinishedTogglingInfo(gtEvent data)
    {
        infoChanging = false;
    }

    public void OnToggleBarsClicked()
    {
        // Bars toggle only while the info is open and no tween is running; the rotation tween's
        // callback clears barsChanging.
        if (barsChanging || infoChanging || !infoOpen)
            return;

        barsChanging = true;

        // Collapsing moves the bars and rotates the hide-button image to 180; opening restores the
        // ShowInfo positions and a rotation of 0.
        if (barsOpen)
        {
            barsOpen = false;
            gtTweener.AddTween(promotionBar.GetComponent<pellaNo.UI.gtImage>(), 200, gtTweener.EProgressStyle.Linear, true, true).TweenYRect(0);
            gtTweener.AddTween(songBar.GetComponent<pellaNo.UI.gtImage>(), 200, gtTweener.EProgressStyle.Linear, true, true).TweenYRect(-307);
            gtTweener.AddTween(hideButtonImage.GetComponent<pellaNo.UI.gtImage>(), 200, gtTweener.EProgressStyle.Linear, true, true).TweenYRect(-213);
            gtTweener.AddTween(hideButtonImage.GetComponent<pellaNo.UI.gtImage>(), 200, gtTweener.EProgressStyle.Linear, true, false).TweenZRotate(180).WithCallback(FinishedTogglingBars);
        }
        else
        {
            barsOpen = true;
            gtTweener.AddTween(promotionBar.GetComponent<pellaNo.UI.gtImage>(), 200, gtTweener.EProgressStyle.Linear, true, true).TweenYRect(-48);
            gtTweener.AddTween(songBar.GetComponent<pellaNo.UI.gtImage>(), 200, gtTweener.EProgressStyle.Linear, true, true).TweenYRect(-231);
            gtTweener.AddTween(hideButtonImage.GetComponent<pellaNo.UI.gtImage>(), 200, gtTweener.EProgressStyle.Linear, true, true).TweenYRect(-176);
            gtTweener.AddTween(hideButtonImage.GetComponent<pellaNo.UI.gtImage>(), 200, gtTweener.EProgressStyle.Linear, true, false).TweenZRotate(0).WithCallback(FinishedTogglingBars);
        }
    }

    private void FinishedTogglingBars(gtEvent data)
    {
        barsChanging = false;
    }

    //Button Toggle
    private void DisableButtons()
    {
        likeButton.interactable = false;
        shareButton.interactable = false;
        skipButton.interactable = false;
        profileButton.interactable = false;
    }

    private void EnableButtons()
    {
        likeButton.interactable = true;
        shareButton.interactable = true;
        skipButton.interactable = true;
        profileButton.interactable = true;
    }



    //Unity Methods
    void Start()
    {
        // Starts with the info hidden, turning infoOpen false so that the first ShowInfo call can
        // run.
        HideInfo();
        // The back key calls Close, which removes this entry again.
        BackKeyManager.Instance.AddToStack(gameObject, Close);
    }

    void OnLevelWasLoaded(int level)
    {
        // Reopens the feed after each scene load, disabling the buttons until an album slides in.
        Open();
    }

    void Update()
    {
        // Fetches whenever the feed is open, nothing is loading, no album is on screen and no info
        // tween is running; an empty feed does nothing here.
        if (!loading &&
            !currentAlbumReady &&
            open &&
            !infoChanging)
        {
            if(NetworkManager.Instance.userInfo.albumMsgs.Count > 0)
                FetchNextAlbum();
        }

        if (failed)
        {
            // Retries from the front message. QueueAlbum skips its busy guard only while failed is
            // still true, so the flag is cleared after the call.
            QueueAlbum(queuedAlbum);
            failed = false;
        }
    }
}
