#if UNITY_EDITOR
using UnityEditor;
#endif

using UnityEngine;
using System;
using System.Collections.Generic;
using AppProtos;
using System.Linq;
using UnityEngine.UI;

public class StarLeaderboardHud : SingletonMonoBehaviour<StarLeaderboardHud>
{
    public Button globalButton;
    public Button localButton;

    public GameObject mySinglesPopup;
    public StarScrollListUI mySinglesScrollList;
    public GameObject mySinglesLoadingGroup;

    public LeaderboardRewardsPopup rewardsPopup;

    public StarScrollListUI scrollList;
    public StarLeaderboardListEntry albumArtPopup;

    public GameObject playerHasNoSinglesGroup;
    public Text bracketClosingTimeText;
    public Text bracketName;
    public Image bracketBanner;
    public GameObject bracketLoadingGroup;
    public GameObject promoteLoadingGroup;

    private State currentState = State.Empty;
    private bool pullingServerData;
    private DateTime bracketCloseTime = new DateTime();
    private List<StarLeaderboardListEntry.Data> leaderboardDatas;

    public static int DebugFakeLeaderboardEntries = 0;

    private enum State
    {
        Empty,
        GlobalBracket,
        LocalBracket,
    }

	private void Start()
    {
        // Turn off the entry popup
        Safe.SetActive(albumArtPopup, false);

        Safe.SetActive(rewardsPopup, false);
        Safe.SetActive(promoteLoadingGroup, false);

        StarPlayerInfo.SongInfo currentSong = StarPlayerInfo.Instance.GetCurrentSong();
        if (currentSong != null)
        {
            ChangeState(State.LocalBracket);
        }
        else
        {
            ChangeState(State.GlobalBracket);
        }

        //turns off our player's ability to do things they shouldn't while in this menu
        StarGameManager.Instance.GetComponent<StarInputHandler>().DisableAll();
		
        Safe.SetActive(playerHasNoSinglesGroup, false);
		Safe.SetActive(mySinglesPopup, false);
        
        BackKeyManager.Instance.AddToStack(gameObject, OnExit);
    }

    private void Update()
    {        
        if (currentState == State.LocalBracket)
        {
            if (bracketCloseTime.Ticks == gtHelpers.epoch.Ticks)
            {
                string bracketExpiredString = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_bracket_expired");
                Safe.SetText(bracketClosingTimeText, bracketExpiredString);
            }
            else
            {                
                TimeSpan timeLeft = bracketCloseTime - gtHelpers.GetCurrentTimeDateTime();
                if (timeLeft.TotalMilliseconds > 0)
                {
                    string bracketCloseString = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_end_time");
                    Safe.SetText(bracketClosingTimeText, 
                        string.Format(bracketCloseString, 
                            ((int)timeLeft.TotalHours).ToString("D2"), 
                            timeLeft.Minutes.ToString("D2"), 
                            timeLeft.Seconds.ToString("D2")));
                }
                else
                {
                    string bracketExpiredString = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_bracket_expired");
                    Safe.SetText(bracketClosingTimeText, bracketExpiredString);
                }
            }
        }
    }
    
    public void PopulateLocalBracket(string bracketKey, int bracketWeight)
    {
        Safe.SetInteractable(globalButton, true);
        Safe.SetInteractable(localButton, false);

        currentState = State.LocalBracket;

        Safe.SetActive(bracketLoadingGroup, true);
        Safe.SetActive(scrollList, false);
       
        SetupBracketUI(bracketWeight.ToString()); //on local brakcet we use the weight as the key

        pullingServerData = true;
        var restLeaderboard = new RestLeaderboard(bracketKey, 550, OnPullLocalBracketSuccess, OnPullLocalBracketFailure);
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restLeaderboard));
    }

    private void OnPullLocalBracketSuccess(RestLeaderboard restLeaderboard)
    {
        if (scrollList == null)
        {
            return; // Trippy bug, may happen if a user presses the back key on the UI while awaiting a server response.
        }

        var response = restLeaderboard.PayloadReply;

        Safe.SetActive(bracketClosingTimeText, true);
        bracketCloseTime = gtHelpers.epoch.AddSeconds(response.dateReward / 1000L);
                
        if (response.leaderboardEntries.Count == 0 &&
            StarPlayerInfo.Instance.GetCurrentSong() != null)
        {
            pullingServerData = false;
            ChangeState(State.GlobalBracket);

            string title = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_no_active_single_title");
            string desc = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_no_active_single_body");

            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(title, desc, pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok"),
                (object x) =>
                {
                    pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
                });
            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Show();

            return;
        }

        // Get all the album IDs in this leaderboard
        List<string> albumIds = response.leaderboardEntries.Select(x => x.albumId).ToList();
        var restFindAlbums = new RestFindAlbums(albumIds, delegate(RestFindAlbums success)
        {
            Safe.SetActive(bracketLoadingGroup, false);
            Safe.SetActive(scrollList, true);

            pullingServerData = false;

            if (scrollList == null)
            {
                return; // Trippy bug, may happen if a user presses the back key on the UI while awaiting a server response.
            }


            var topAlbumsResponse = success.PayloadReply;
            var topAlbums = topAlbumsResponse.albums;
            leaderboardDatas = new List<StarLeaderboardListEntry.Data>();

            // Build the local leaderboard data from all the albums
            for (int i = 0; i < topAlbums.Count; i++)
            {
                var album = topAlbums[i];
                var entry = response.leaderboardEntries.Find(x => x.albumId == album.id);
                int rank = entry.rank;
                long score = (long)entry.score;

                if ( rank < 0 )
                {
                    continue;
                }
                
                if (score < 0)
                {
                    continue;
                }
 

                leaderboardDatas.Add(new StarLeaderboardListEntry.Data(album, rank, score));
                
            }

            for(int i = 0; i < DebugFakeLeaderboardEntries; ++i)
            {
                Album fakeAlbum = new Album();
                fakeAlbum.authorId = "Fake Author";
                fakeAlbum.songName = "Fake Song Name";
                fakeAlbum.genre = "Fake Genre";
                
                leaderboardDatas.Add(new StarLeaderboardListEntry.Data(fakeAlbum, leaderboardDatas.Count + 1, -i));
            }


            // Sort the leaderboard data by rank
            leaderboardDatas.Sort((dataA, dataB) => dataA.rank.CompareTo(dataB.rank));

            // Set the data on the scroll list which will invoke a display refresh
            scrollList.SetData(leaderboardDatas.ToArray());

            // Set the scroll list to the first entry
            scrollList.SnapToEntry(0);
            OnPressYourSpot();

        }, OnPullLocalBracketAlbumsFailure);

        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restFindAlbums));
    }

    private void OnPullLocalBracketAlbumsFailure(Error error)
    {
        pullingServerData = false;
        DisplayErrorDialog("OnPullLocalLeaderboardAlbumsFailure", error);

    }

    private void DisplayErrorDialog(string titleLocTag, Error error)
    {
        string title = pellaNo.gtVariableTable.GetStringWithFailedLoc(titleLocTag);
        string button = pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok");
        string headerAndErrorString = "No error provided by server.";

        if ( error != null )
        {
            headerAndErrorString = "Error Message: \n" + error.message.ToString();
        }
        
        if (pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance != null)
        {
            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(title, headerAndErrorString, button,
                    (object x) =>
                    {
                        pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
                    });

            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Show();
        }
    }

    private void OnPullLocalBracketFailure(Error error)
    {
        pullingServerData = false;

        Safe.SetActive(bracketLoadingGroup, false);
        Safe.SetActive(scrollList, true);
        currentState = State.Empty;
        Safe.SetInteractable(localButton, true);

        DisplayErrorDialog("leaderboard_local_pull_fail", error);
    }

    private void SetupBracketUI(string bracketDataKey)
    {
        LeaderboardDataSchema localBracketData = pellaNo.gtVariableTable.ListManager.GetRecord<LeaderboardDataSchema>("leaderboard", "key", bracketDataKey);
        
        if (localBracketData == null)
        {
            return;
        }

        // Setup the brackets name in the UI
        string locTag = "leaderboard_hud_bracket_"+bracketDataKey+"_title";
        Safe.SetText(bracketName, pellaNo.gtVariableTable.GetStringWithFailedLoc(locTag));
       
        if (rewardsPopup != null)
        {
            rewardsPopup.Init(localBracketData);
        }
    }

    private void PopulateGlobalLeaderboard()
    {
        Safe.SetInteractable(globalButton, false);
        Safe.SetInteractable(localButton, true);

        Safe.SetActive(bracketLoadingGroup, true);
        Safe.SetActive(scrollList, false);

        pullingServerData = true;

        // Make a Rest Leaderboard call to get the leaderboard entries for the most popular albums
        SetupBracketUI("global");

        //set the global an never ends string
        string neverEndsString = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_global_never_ends");
        Safe.SetText(bracketClosingTimeText, neverEndsString);

        var restLeaderboard = new RestLeaderboard(DesignVariables.GlobalLeaderboardKey, 100, OnPullGlobalLeaderboardSuccess, OnPullGlobalLeaderboardFailure);
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restLeaderboard));
    }

    private void OnPullGlobalLeaderboardSuccess(RestLeaderboard restLeaderboard)
    {
        if (scrollList == null)
        {
            return; // Trippy bug, may happen if a user presses the back key on the UI while awaiting a server response.
        }

        var response = restLeaderboard.PayloadReply;

        // Get all the album IDs in this leaderboard
        List<string> albumIds = response.leaderboardEntries.Select(x => x.albumId).ToList();
        var restFindAlbums = new RestFindAlbums(albumIds, delegate(RestFindAlbums topAlbums)
        {
            Safe.SetActive(bracketLoadingGroup, false);
            Safe.SetActive(scrollList, true);

            pullingServerData = false;

            if (scrollList == null)
            {
                return; // Trippy bug, may happen if a user presses the back key on the UI while awaiting a server response.
            }

            var topAlbumsResponse = topAlbums.PayloadReply;
            leaderboardDatas = new List<StarLeaderboardListEntry.Data>();

            // If we've recieved no albums, let's show a nice popup on "No Hit Singles!"
            if (topAlbumsResponse.albums.Count == 0)
            {
                string localTitle = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_global_empty_title");
                string localDesc = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_global_empty_body");
                string buttonText = pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok");

                if (pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance != null)
                {
                    pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(localTitle, localDesc, buttonText,
                        (object x) =>
                        {
                            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
                        });

                    pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Show();
                }

                scrollList.SetData(null);
                scrollList.SnapToEntry(0);
                return;
            }

            // Build the list of all 
            for (int i = 0; i < topAlbumsResponse.albums.Count; i++)
            {
                var album = topAlbumsResponse.albums[i];
                var entry = response.leaderboardEntries.Find(x => x.albumId == album.id);

                int rank = entry.rank;
                long score = (long)entry.score;

                if (rank < 0 )
                {
                    continue;
                }

                if ( score < 0)
                {
                    continue;
                }

                leaderboardDatas.Add(new StarLeaderboardListEntry.Data(album, rank, score));
                
            }

            for(int i = 0; i < DebugFakeLeaderboardEntries; ++i)
            {
                Album fakeAlbum = new Album();
                fakeAlbum.authorId = "Fake Author";
                fakeAlbum.songName = "Fake Song Name";
                fakeAlbum.genre = "Fake Genre";
                
                leaderboardDatas.Add(new StarLeaderboardListEntry.Data(fakeAlbum, leaderboardDatas.Count + 1, -i));
            }


            // Sort the leaderboard data by rank
            leaderboardDatas.Sort((dataA, dataB) => dataA.rank.CompareTo(dataB.rank));

            // Set the data on the scroll list which will invoke a display refresh
            scrollList.SetData(leaderboardDatas.ToArray());

            // Set the scroll list to the first entry
            scrollList.SnapToEntry(0);
        }, OnPullGlobalLeaderboardFailure);
	    
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restFindAlbums));
    }

    private void OnPullGlobalLeaderboardFailure(Error error)
    {
        pullingServerData = false;

        DisplayErrorDialog("on_pull_global_leaderboard_fail", error);
    }

    private void OnPullMySinglesSuccess(RestFindUserAlbums findUserAlbums)
    {
        pullingServerData = false;

        if (scrollList == null)
        {
            return; // Trippy bug, may happen if a user presses the back key on the UI while awaiting a server response.
        }

        var payload = findUserAlbums.PayloadReply;
        var foundAlbums = payload.albums;

        List<StarLeaderboardListEntry.Data> mySinglesLeaderboardDatas = new List<StarLeaderboardListEntry.Data>();
        List<Album> activeAlbums = new List<Album>();

        foreach (var album in foundAlbums)
        {
            StarPlayerInfo.SongInfo songInfo =
                StarPlayerInfo.Instance.m_SongInfo.Find(localAlbum => (localAlbum.m_AlbumID == album.id));

            // if we can't locate that album locally, it means we deleted it and the server hasn't yet gotten the memo,
            // so we just ignore it.
            if (songInfo == null)
            {
                continue;
            }

            // this will backfill missing global keys locally, this is a one time 
            if (string.IsNullOrEmpty(songInfo.m_GlobalKey))
            {
                songInfo.m_GlobalKey = album.globalKey;
            }

            // if the player still has an active single, we have to wait to get the rank from the server.
            if (album.finalBracketRank == -1)
            {
                activeAlbums.Add(album);
            }
            else
            {
                long score = (long)album.finalScore + album.projectSales;
                int rank = album.finalBracketRank;

                if (rank < 0)
                {
                    continue;
                }
                if (score < 0)
                {
                    continue;
                }

                mySinglesLeaderboardDatas.Add(new StarLeaderboardListEntry.Data(album, rank, score));
            }
        }

        // if we found some active albums, make the rest calls to load those in
        if (activeAlbums.Count > 0)
        {
            int rankRequestsReturned = 0;

            foreach (var album in activeAlbums)
            {
                List<string> albumKeys = new List<string>() { album.id };
                var rankAlbum = new RestRankLeaderboard(album.bracketKey, albumKeys, delegate (RestRankLeaderboard success)
                    {
                        // if this active album is already ranked add it to our list
                        if (success.PayloadReply.rankLeaderboardList[0].leaderboardEntries.Count > 0)
                        {
                            AppProtos.LeaderboardEntry entry = success.PayloadReply.rankLeaderboardList[0].leaderboardEntries[0];
                            AppProtos.Album tempAlbum = activeAlbums.Find(x => x.id == entry.albumId);
                            int rank = entry.rank;
                            long score = (long)entry.score;

                            if (rank >= 0 && score >= 0)
                            {
                                mySinglesLeaderboardDatas.Add(new StarLeaderboardListEntry.Data(tempAlbum, rank, score));
                            }
                        }

                        // show the singles when we hear back from all our active singles
                        rankRequestsReturned++;

                        if (rankRequestsReturned == activeAlbums.Count)
                        {
                            mySinglesLeaderboardDatas.Sort((a, b) => b.album.dateCreated.CompareTo(a.album.dateCreated));
                            Safe.SetActive(mySinglesScrollList, true);
                            Safe.SetActive(mySinglesLoadingGroup, false);
                            // Set the data on the scroll list which will invoke a display refresh
                            mySinglesScrollList.SetData(mySinglesLeaderboardDatas.ToArray());

                            // Set the scroll list to the first entry
                            mySinglesScrollList.SnapToEntry(0);
                        }
                    },
                    delegate (Error failure)
                    {
                        // show the singles list if we failed to hear back about some of the active singles
                        rankRequestsReturned++;

                        if (rankRequestsReturned == activeAlbums.Count)
                        {
                            mySinglesLeaderboardDatas.Sort((a, b) => b.album.dateCreated.CompareTo(a.album.dateCreated));
                            Safe.SetActive(mySinglesScrollList, true);
                            Safe.SetActive(mySinglesLoadingGroup, false);
                            // Set the data on the scroll list which will invoke a display refresh
                            mySinglesScrollList.SetData(mySinglesLeaderboardDatas.ToArray());

                            // Set the scroll list to the first entry
                            mySinglesScrollList.SnapToEntry(0);
                        }
                    }
                    );

                StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(rankAlbum));
            }
        }
        else // sort the singles and show the list
        {
            mySinglesLeaderboardDatas.Sort((a, b) => a.album.dateCreated.CompareTo(b.album.dateCreated));
            mySinglesLeaderboardDatas.Sort((a, b) => b.album.dateCreated.CompareTo(a.album.dateCreated));

            // Set the data on the scroll list which will invoke a display refresh
            mySinglesScrollList.SetData(mySinglesLeaderboardDatas.ToArray());

            // Set the scroll list to the first entry
            mySinglesScrollList.SnapToEntry(0);

            Safe.SetActive(mySinglesScrollList, true);
            Safe.SetActive(mySinglesLoadingGroup, false);
        }
    }

    private void OnPullMySinglesFail(Error error)
    {
        pullingServerData = false;

        string errorMessage = string.Empty;

        if ( error != null )
        {
            errorMessage = error.message.ToString();
        }

        if (pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance != null)
        {
            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(
                string.Empty,
                "OnPullSinglesFail \n" +  errorMessage,
                "Okay",
                (object x) =>
                {
                    pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
                }
                );

            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Show();
        }
    }

    private void ChangeState(State newState)
    {
        if (currentState == newState)
            return;

        // If we are still pulling data from the server, don't allow state changes until the current action is complete
        if (pullingServerData)
            return;

        Safe.SetActive(playerHasNoSinglesGroup, false);

        switch (newState)
        {
            default:
                break;

            case State.GlobalBracket:
                PopulateGlobalLeaderboard();
                break;

            case State.LocalBracket:
                {
                    // if we don't have a current song let's show a popup that tells the player that to view the leaderboards
                    // they need to create a song first
                    if (StarPlayerInfo.Instance.GetCurrentSong() == null)
                    {
                        DisplayNoCurrentSongPopup();
                        return;
                    }
                    string bracketKey = StarPlayerInfo.Instance.GetCurrentSong().m_BracketKey;

                    PopulateLocalBracket(bracketKey, StarPlayerInfo.Instance.GetCurrentSong().m_BracketWeight);
                }
                break;
        }

        currentState = newState;
    }

    public void DisplayNoCurrentSongPopup()
    {
        string title = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_no_active_single_title");
        string desc  = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_no_active_single_body");

        pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(title,desc, pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok"),
            (object x) =>
            {
                pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
            });
        pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Show();
    }

    public void OnPressGlobalBracket()
    {
        // Populate the global leaderboard
        ChangeState(State.GlobalBracket);
    }

    public void OnPressLocalBracket()
    {
        // Populate the players local bracket
        ChangeState(State.LocalBracket);
    }

    public void OnPressMySingles()
    {
        if ( StarPlayerInfo.Instance.m_SongInfo.Count == 0 )
        {
            string title = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_my_singles_empty_title");
            string desc = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_my_singles_empty_body");

            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(title, desc, pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok"),
            (object x) =>
            {
                pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
            });

            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Show();

            return;
        }

        pullingServerData = true;

        Safe.SetActive(mySinglesLoadingGroup, true);
        Safe.SetActive(mySinglesPopup, true);

        Safe.SetActive(mySinglesScrollList, false);

        //adds our close pop up method to our back button list
        BackKeyManager.Instance.AddToStack(mySinglesPopup, ExitMySingles);

        RestFindUserAlbums restFindUserAlbums = new RestFindUserAlbums(OnPullMySinglesSuccess, OnPullMySinglesFail);
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restFindUserAlbums));
    }

    public void ExitMySingles()
    {
        Safe.SetActive(mySinglesPopup, false);
        BackKeyManager.Instance.RemoveFromStack(mySinglesPopup);
    }

    public void OnPressGotoTop()
    {
        scrollList.SnapToEntry(0);
    }

    public void OnPressYourSpot()
    {
        if (scrollList == null)
        {
            return;
        }

        if (leaderboardDatas == null || leaderboardDatas.Count == 0)
        {
            string title = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_empty_my_spot_title");
            string desc = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_empty_my_spot_body");

            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(title, desc, pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok"),
            (object x) =>
            {
                pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
            });
            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Show();

            return;
        }

        StarPlayerInfo.SongInfo currentSong = StarPlayerInfo.Instance.GetCurrentSong();

        if (currentSong == null)
        {
            string title = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_no_active_single_title");
            string desc = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_my_spot_no_active_song_body");

            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(title, desc, pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok"),
            (object x) =>
            {
                pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
            });
            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Show();
            
            return;
        }
        
        int yourSpot = leaderboardDatas.FindIndex(x => x.album.authorId == NetworkUserProxy.Instance.ZenmetorId && StarPlayerInfo.Instance.FindSongByAlbumID(x.album.id) != null);

        // If we couldn't find the current song and we are on the global leaderboard, let the user know
        if (yourSpot == -1 && (currentState == State.GlobalBracket))
        {
            string title = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_my_song_not_global_title");
            string desc = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_my_song_not_global_body");

            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(title, desc, pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok"),
            (object x) =>
            {
                pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
            });
            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Show();

            return;
        }

        scrollList.SnapToEntry(yourSpot);
    }

    public void OnInfoPressed()
    {
        string title = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_how_it_works_title");
        string desc  = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_how_it_works_body");

        pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(title, desc, pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok"),
        (object x) =>
        {
            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
        });
        pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Show();
    }

    public void OnExit()
    {
        BackKeyManager.Instance.RemoveFromStack(gameObject);
        pellaNo.Manager.gtGameManager.StartSceneTransition(StarGameManager.Instance.GetPreviousLocation());
    }

    public void DisplayAlbumArt(StarLeaderboardListEntry.Data entryData)
    {
        albumArtPopup.SetData(entryData);
        Safe.SetActive(albumArtPopup, true);
        BackKeyManager.Instance.AddToStack(albumArtPopup.gameObject, OnCloseArtPopup);
    }

    public void OnCloseArtPopup()
    {
        Safe.SetActive(albumArtPopup, false);
        BackKeyManager.Instance.RemoveFromStack(albumArtPopup.gameObject);
    }
}
