/*
 * Fills one leaderboard row from a Data record and handles the row's buttons. SetData writes the
 * text, the bracket look and the MyAlbum state into the row, and it can start an asynchronous
 * cover render that FinishedLoadingAlbumArt completes. The button handlers read the stored
 * entryData, so SetData must run before any of them. They query the bracket on the server, hand
 * off to the leaderboard HUD or the profile page, or render the cover for sharing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using pellaNo.Manager;
using AppProtos;
using pellaNo;
using PlayerSave;

public class StarLeaderboardListEntry : StarScrollListUIEntry
{
    public Text authorText;
    public Text songNameText;
    public Text rankText;
    public Text bracketNameText;
    public List<Image> bracketColoredImages = new List<Image>();
    public GameObject guildGroup;
    public Text guildNameText;
    public Text albumSoldCountText;
    public bool truncateAlbumSoldCount;
    public Text genreText;
    public Animator stateAnimator;
    public RawImage targetAlbumArtImage;
    public bool renderAlbumOnStart;
    public GameObject albumLoadingGroup;
    public Button viewBracketButton;
    /// <summary>
    /// Row contents from the last SetData; every button handler reads its album.
    /// </summary>
    Data entryData;
	/// <summary>
	/// When true, the song-name text shows the album id instead of the song name.
	/// </summary>
	public static bool DebugAlbumID = false;
    public override void SetData(object data)
    {
        entryData = data as Data;
        // Null data leaves every field of the row as it was.
        if (data == null) { return; }

        // Colons in creatorName are shown as spaces, so "a:b" becomes "a b"; ViewUserProfile does
        // the same.
        Safe.SetText(authorText, entryData.album.creatorName.Replace(":", " "));
		if (DebugAlbumID)
		{
			Safe.SetText(songNameText, entryData.album.id);
		}
		else
		{
        	Safe.SetText(songNameText, entryData.album.songName);
		}
        string guildName = entryData.album.guildName;
        Safe.SetText(guildNameText, guildName );
        // The guild group is hidden when the album has no guild name.
        Safe.SetActive(guildGroup, !string.IsNullOrEmpty(guildName));
        Safe.SetText(rankText, entryData.rank.ToString());
        if (truncateAlbumSoldCount)
        {
            Safe.SetText(albumSoldCountText, StarUtilities.FormatNumber(entryData.totalSales));
        }
        else
        {
            // "N0" groups digits with no decimals, so 1234567 shows as 1,234,567 in an English
            // culture.
            Safe.SetText(albumSoldCountText, entryData.totalSales.ToString("N0"));
        }
        Safe.SetText(genreText, entryData.album.genre);

        // The bracket's display row is keyed by bracketWeight as a string, so weight 3 looks up
        // key "3" in the leaderboard table. When no row matches, the bracket name and colors are
        // not written.
        LeaderboardDataSchema leaderboardDataSchema = gtVariableTable.ListManager.GetRecord<LeaderboardDataSchema>("leaderboard",
            "key",
            entryData.album.bracketWeight.ToString());

        if( leaderboardDataSchema != null )
        {
            Safe.SetText(bracketNameText, leaderboardDataSchema.LocalizedName );

            foreach( Image image in bracketColoredImages )
            {
                Safe.SetColor( image, leaderboardDataSchema.Color );
            }
        }

        if (stateAnimator != null)
        {
            StarPlayerInfo.SongInfo saveDataSong = StarGameManager.Instance.m_Player.FindSongByAlbumID(entryData.album.id);
            // MyAlbum needs both the current user's id as author and a matching song in the local
            // save; either one alone gives NotMyAlbum.
            bool isMyAlbum = entryData.album.authorId == NetworkUserProxy.Instance.ZenmetorId && saveDataSong != null;

            // A zero-length cross-fade snaps the animator straight to the state.
            stateAnimator.CrossFade(isMyAlbum ? "MyAlbum" : "NotMyAlbum", 0);
        }

        if (renderAlbumOnStart && StarAlbumRenderer.Exists())
        {
            // Shows the loading group and hides a cleared image until FinishedLoadingAlbumArt
            // swaps them back.
            Safe.SetActive(albumLoadingGroup, true);
            Safe.SetActive(targetAlbumArtImage, false);
            Safe.SetColor(targetAlbumArtImage, Color.clear);

            StarAlbumRenderer.Instance.Reset();

            // Only the first element of content is decoded as the cover.
            var album = StarAlbumEditor.ConvertByteArrayToAlbumCover( entryData.album.content[0] );
            StarAlbumRenderer.Instance.RenderAlbum(album, targetAlbumArtImage, TextureRenderer.RenderQuality.HIGH_RES, false, null, FinishedLoadingAlbumArt);          
        }

        if(viewBracketButton != null)
        {
            // The bracket button is interactable only when finalBracketRank is -1.
            bool finishedTournament = entryData.album.finalBracketRank == -1;
            viewBracketButton.interactable = finishedTournament;
        }
    }

    public void OnViewBracket()
    {
        if(StarLeaderboardHud.Exists)
        {
            // Key and weight are copied before the request, so the callbacks use the values this
            // row had when the button was pressed.
            string bracketKey = entryData.album.bracketKey;
            int bracketWeight = entryData.album.bracketWeight;
            // Requests the bracket with 1 as the second argument. A reply with entries closes the
            // singles popup and opens the local bracket; an empty reply and a failure both show
            // the same cannot-view dialog.
            RestLeaderboard restLeaderboard = new RestLeaderboard(bracketKey, 1, (success) =>
            {
                if(success.PayloadReply.leaderboardEntries.Count > 0)
                {
                    Safe.SetActive(StarLeaderboardHud.Instance.mySinglesPopup,false);
                    StarLeaderboardHud.Instance.PopulateLocalBracket(bracketKey, bracketWeight);
                }
                else
                {
                    string title = gtVariableTable.GetStringWithFailedLoc("leaderboard_cannot_view_local_bracket_because_finished_title");
                    string msg = gtVariableTable.GetStringWithFailedLoc("leaderboard_cannot_view_local_bracket_because_finished_body");

                    StarDialogManager.Instance.SetupDialog(title, msg, gtVariableTable.GetStringWithFailedLoc("general_ok"), (btn) => {
                        StarDialogManager.Instance.Hide();
                    });
                    StarDialogManager.Instance.Show();
                }
            },
            (failure) => {
                string title = gtVariableTable.GetStringWithFailedLoc("leaderboard_cannot_view_local_bracket_because_finished_title");
                string msg = gtVariableTable.GetStringWithFailedLoc("leaderboard_cannot_view_local_bracket_because_finished_body");

                StarDialogManager.Instance.SetupDialog(title, msg, gtVariableTable.GetStringWithFailedLoc("general_ok"), (btn) => {
                    StarDialogManager.Instance.Hide();
                });
                StarDialogManager.Instance.Show();
            });
            StarGameManager.Instance.StartCoroutine( NetworkManager.Instance.RestCall(restLeaderboard) );
        }
    }

    public void OnPressAlbumArt()
    {
        if(StarLeaderboardHud.Exists)
        {
            StarLeaderboardHud.Instance.DisplayAlbumArt(entryData);
        }
    }

    public void OnPromote()
    {
        if(StarLeaderboardHud.Exists)
        {
            Safe.SetActive(StarLeaderboardHud.Instance.promoteLoadingGroup, true);
        }
        StarAlbumRenderer.Instance.Reset();
        var album = StarAlbumEditor.ConvertByteArrayToAlbumCover( entryData.album.content[0] );
        string albumId = entryData.album.id;
        // The completion callback joins the deep-link code and the localized text with a space,
        // shares them with the rendered PNG, logs the promote event and hides the promote loading
        // group again.
        StarAlbumRenderer.Instance.RenderAlbumToMain(album, false, () =>
        {
			string deeplinkAlbumCode = StarDeepLinkController.GenerateCoverArtDeepLink(albumId);
            string linktext = gtVariableTable.GetStringWithFailedLoc( "general_deep_linking_text" );
            StarSocialShareImage.ShareMainAlbumPNG(string.Format("{0} {1}", deeplinkAlbumCode, linktext));
            StarAnalyticsEvents.AlbumPromoteEvent();

            if(StarLeaderboardHud.Exists)
            {
                Safe.SetActive(StarLeaderboardHud.Instance.promoteLoadingGroup, false);
            }
        });
    }

    public void ViewUserProfile()
    {
        if(StarProfilePage.Exists)
        {
            StarProfilePage.Instance.InitializeProfile(entryData.album.creatorName.Replace(":", " "), entryData.album.authorId);
			StarProfilePage.Instance.Open();
		}    
    }

    /// <summary>
    /// Render callback: restores the white tint and swaps the loading group for the finished art.
    /// </summary>
    public void FinishedLoadingAlbumArt()
    {
        Safe.SetColor(targetAlbumArtImage, Color.white);
        Safe.SetActive(albumLoadingGroup, false);
        Safe.SetActive(targetAlbumArtImage, true);
    }

    /// <summary>
    /// Holds what SetData shows: the album, its leaderboard rank and its total sales.
    /// </summary>
    public class Data
    {
        public Album album;
        public int rank;
        public long totalSales;

        public Data(Album album, int rank, long totalSales)
        {
            this.album = album;
            this.rank = rank;
            this.totalSales = totalSales;
        }
    }
}
