// The album jobs, each through the game's own classes on the booted game and the REST stand-in: publishing a song
// album, the cover editor, song sales, the album feed and its votes, the leaderboards with their reward tiers, and
// the vote and bracket-change messages a sync brings. The scenes' screens, the album prefabs and the song window are
// the ones the start makes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using AppProtos;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    [Collection("game")]
    public class AlbumJobTests
    {
        readonly GameFixture game;

        public AlbumJobTests(GameFixture fixture)
        {
            game = fixture;
        }

        // Another player on the same server, as the game on another device speaks to it.
        class OtherPlayer
        {
            static readonly HttpClient http = new HttpClient();
            readonly MySerializer serializer = new MySerializer();
            public PayloadSecurity Security;

            public OtherPlayer(string device)
            {
                Call<LoginResponse>("login", new LoginRequest { unityId = device }, true);
                Call<SyncResponse>("sync", new SyncRequest { user = new User { username = device + ":Player" }, dirtyIndicator = 1 << 12 }, true);
            }

            public T Call<T>(string cmd, object request, bool hashed = false)
            {
                var body = new MemoryStream();
                var security = request.GetType().GetProperty("payloadSecurity");
                if (Security != null && security != null) security.SetValue(request, Security);
                serializer.Serialize(body, request);
                var message = new HttpRequestMessage(HttpMethod.Post, NetworkManager.Instance.Hostname + "/api/" + cmd) { Content = new ByteArrayContent(body.ToArray()) };
                string key = (Security == null ? string.Empty : Security.sessionKey) + "YOUR_PAYLOAD_KEY";
                if (hashed) message.Headers.Add("hash", Convert.ToHexString(MD5.HashData(body.ToArray().Concat(Encoding.UTF8.GetBytes(key)).ToArray())));
                var reply = http.Send(message);
                Assert.True(reply.IsSuccessStatusCode, cmd + " refused");
                var answer = (T)serializer.Deserialize(reply.Content.ReadAsStream(), null, typeof(T));
                Security = (PayloadSecurity)typeof(T).GetProperty("payloadSecurity").GetValue(answer);
                return answer;
            }

            // A published album with the default cover, broadcast to the other players.
            public Album Publish(string songName, int bracketWeight = 0)
            {
                var album = new Album { songName = songName, genre = "pop", baseSales = 40, bracketWeight = bracketWeight };
                album.content.Add(StarAlbumEditor.ConvertAlbumCoverToByteArray(StarAlbumEditor.GenerateDefaultAlbum()));
                var upsert = new UpsertAlbumsRequest();
                upsert.albums.Add(album);
                album = Call<UpsertAlbumsResponse>("upsertalbums", upsert).albums[0];
                var publish = new PublishAlbumsRequest();
                publish.albums.Add(album);
                album = Call<PublishAlbumsResponse>("publishalbums", publish).albums[0];
                var notice = new NotificationRequest();
                var broadcast = new NotificationUserAlbumBroadcast { title = songName };
                broadcast.albumIds.Add(album.id);
                notice.notificationUserAlbumBroadcasts.Add(broadcast);
                Call<NotificationResponse>("notice", notice);
                return album;
            }

            public LeaderboardEntry Rank(Album album)
            {
                var request = new RankLeaderboardRequest();
                var rank = new RankLeaderboard { key = album.bracketKey };
                rank.albumIds.Add(album.id);
                request.rankLeaderboard.Add(rank);
                return Call<RankLeaderboardResponse>("albumrank", request).rankLeaderboardList[0].leaderboardEntries[0];
            }
        }

        // The game goes to a scene; the screen of its own that the start made there.
        T OpenScene<T>(string scene, Action open = null) where T : UnityEngine.Object
        {
            if (open != null) open();
            else pellaNo.Manager.gtGameManager.StartSceneTransition(scene);
            Assert.True(game.RunUntil(() => Application.loadedLevelName == scene && Faded(), 20), "no " + scene);
            return UnityEngine.Object.FindObjectOfType<T>();
        }

        // The scene change is over, its fade with it: a character that ends loading while the scene fades in fades it
        // in once more.
        static bool Faded()
        {
            var manager = pellaNo.Manager.gtGameManager.instance;
            return !manager.inTransition() && pellaNo.gtTweener.GetTweenObjectIndex(manager.transitionObject) < 0;
        }

        // A new song through the song loop in play, from a full inspiration: the next scene change brings the song quest's
        // call, whose answer starts the recording; at home its audition's call opens the song window, where the song is
        // named, given a cover (the default, or the one chooseCover picks) and published by Done; the recording's working
        // stage resets inspiration, and its result and the quest's collect finish the loop. The player walks back, the
        // song quest open again.
        StarPlayerInfo.SongInfo PublishSong(string name, Action<StarSongCreationPopup> chooseCover = null)
        {
            var player = StarPlayerInfo.Instance;
            var projects = pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance;
            string from = Application.loadedLevelName;
            int next = projects.GetNextProjectID(), quest = pellaNo.gtVariableTable.GetValue("song_quest_1");
            try
            {
                player.SetCurrency(gtHelpers.Hash("inspiration"), player.m_GoalInsp);
                game.AnswerCall(from, "You're full of ideas! Come home and record a new song.", "Let's record!");
                Assert.Equal(1, pellaNo.gtVariableTable.GetValue("song_loop_active"));
                Assert.Equal(0, pellaNo.gtVariableTable.GetValue("song_loop_start"));
                var recording = projects.ProjectInstanceList.Last();
                Assert.Equal("song_recording", recording.projectDef.name);
                Assert.Equal((int)pellaNo.GameSystems.EProjectStage.Audition, recording.basicData.stage);

                game.AnswerCall("house_estrella", "The studio is ready. Time to record your new song!", "Start recording");
                var popup = GameObject.Find("SceneHudCanvas/SongCreateHudObject").GetComponent<StarSongCreationPopup>();
                Assert.True(popup.m_Window.activeSelf, "no song window");
                File.Delete(StarAlbumRenderer.GetActiveAlbumTextureFilePath());
                popup.m_SongNameField.GetComponent<Text>().text = name;
                popup.NextButton();
                if (chooseCover != null)
                {
                    chooseCover(popup);
                    popup = GameObject.Find("SceneHudCanvas/SongCreateHudObject").GetComponent<StarSongCreationPopup>();
                }
                popup.DoneButton();
                var song = player.GetCurrentSong();
                Assert.True(game.RunUntil(() => song.m_BracketKey.Length > 0 && !StarNoticeProcess.InProgress, 20), "album not published");
                Assert.True(game.RunUntil(() => File.Exists(StarAlbumRenderer.GetActiveAlbumTextureFilePath()), 20), "no cover thumbnail");
                Assert.True(game.RunUntil(() => Faded() && recording.basicData.stage == (int)pellaNo.GameSystems.EProjectStage.Working && player.m_CurInsp == 0, 20), "recording not working");
                game.FinishSongLoopProject(recording, "song_quest_1");
                Assert.Equal(0, pellaNo.gtVariableTable.GetValue("song_loop_active"));
                Assert.Equal(0, pellaNo.gtVariableTable.GetValue("song_loop_start"));
                Assert.True(song.m_IsFinished);
                return song;
            }
            finally
            {
                // The player walks on: no finished project stays the scene's, nor the recording that Done named.
                pellaNo.gtVariableTable.SetValue("song_quest_1", quest);
                projects.SetNextProjectID(next);
                game.Submit("loadscene " + from);
                game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == from, 30);
            }
        }

        // The server's copy of an album, through the game's own request.
        Album FindAlbum(string albumId)
        {
            RestFindAlbums found = null;
            StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(new RestFindAlbums(new List<string> { albumId }, r => found = r, e => { })));
            Assert.True(game.RunUntil(() => found != null, 10), "findalbums failed");
            return found.PayloadReply.albums.Single();
        }

        // The song loop in play, from a full inspiration, through the song window: the album the REST stand-in holds.
        [Fact]
        public void PublishSongAlbum()
        {
            var song = PublishSong("Night Drive");
            var album = FindAlbum(song.m_AlbumID);
            Assert.Equal("Night Drive", album.songName);
            // Its genre: the song window's two wheels' picks, a mood (song_descriptors) and a genre.
            var moods = Enumerable.Range(0, pellaNo.gtVariableTable.ListManager.GetListSize(gtHelpers.Hash("song_descriptors:mood")))
                .Select(i => pellaNo.gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("song_descriptors:mood"), i));
            Assert.Contains(song.m_SongDescription1, moods);
            Assert.Equal(song.m_SongDescription1 + " pop", album.genre);
            Assert.Equal(NetworkUserProxy.Instance.ZenmetorId, album.authorId);
            Assert.Equal(song.m_BracketKey, album.bracketKey);
            Assert.NotEqual(0, album.datePublished);
            Assert.NotNull(StarAlbumEditor.ConvertByteArrayToAlbumCover(album.content[0]).backgroundData);
        }
    
        // The album feed scene's screen; no sales burst: the like would wait out its five seconds.
        StarAlbumFeed FeedScreen(Action open = null)
        {
            var feed = OpenScene<StarAlbumFeed>("album_feed", open);
            feed.salesParticles = null;
            return feed;
        }

        // Waits for the feed to show the named song, skipping the albums queued before it.
        void ShowSong(StarAlbumFeed feed, string name)
        {
            Assert.True(game.RunUntil(() =>
            {
                if (!feed.likeButton.interactable) return false;
                if (feed.songName.text == name) return true;
                feed.OnSkipButtonClicked();
                return false;
            }, 30), name + " not shown");
        }

        [Fact]
        public void AlbumFeedVotes()
        {
            var friend = new OtherPlayer("feed-friend");
            var album = friend.Publish("Feed Song");
            var userInfo = NetworkManager.Instance.userInfo;
            StarGameManager.Instance.DemandSave(true);
            Assert.True(game.RunUntil(() => userInfo.FindAlbumFeedMessage(album.id) != null, 20), "broadcast not received");
            var feed = FeedScreen();
            ShowSong(feed, "Feed Song");
            // Its author's profile opens from the feed with the author's name.
            feed.OnProfileButtonClicked();
            Assert.Equal("feed-friend Player", StarProfilePage.Instance.title.text);
            Assert.True(StarProfilePage.Instance.blockUserButton.gameObject.activeSelf);
            StarProfilePage.Instance.OnCloseClicked();
            feed.OnLikeButtonClicked();
            Assert.True(game.RunUntil(() => friend.Rank(album).voteCounter == 1 && userInfo.FindAlbumFeedMessage(album.id) == null, 20), "vote not counted");

            // The acknowledged broadcast does not come back; a second vote, on the album shared again, counts once.
            StarGameManager.Instance.DemandSave(true);
            Assert.False(game.RunUntil(() => userInfo.FindAlbumFeedMessage(album.id) != null, 2));
            feed = FeedScreen(() => StarDeepLinkController.HandleCoverFeedDeepLink(album.id));
            ShowSong(feed, "Feed Song");
            feed.OnPromoteButtonClicked();
            Assert.True(game.RunUntil(() => !feed.likeButton.interactable && !StarNoticeProcess.InProgress, 20));
            var sync = friend.Call<SyncResponse>("sync", new SyncRequest(), true);
            Assert.Contains(sync.notificationUserAlbumBroadcasts, b => b.albumIds.Contains(album.id) && b.senderId == NetworkUserProxy.Instance.ZenmetorId);
            Assert.Equal(1, friend.Rank(album).voteCounter);
            feed.Close();
            Assert.True(game.RunUntil(() => Application.loadedLevelName != "album_feed" && Faded(), 20));
        }
    
        // The REST stand-in's route for cmd wrapped to count the requests that match; the count, and the undo.
        static Func<int> CountRequests<T>(string cmd, Func<T, bool> match, out Action undo)
        {
            var routes = (Dictionary<string, Func<byte[], object>>)typeof(RestServer.Server).GetField("routes", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Program.Rest);
            var route = routes[cmd];
            int count = 0;
            routes[cmd] = body =>
            {
                if (match((T)new MySerializer().Deserialize(new MemoryStream(body), null, typeof(T)))) System.Threading.Interlocked.Increment(ref count);
                return route(body);
            };
            undo = () => routes[cmd] = route;
            return () => count;
        }

        // The queued album of an author the player has blocked (from the author's profile page) is skipped: asked for
        // once, its broadcast acknowledged once and dropped; the next player's album, broadcast once the feed is empty, shows.
        [Fact]
        public void AlbumFeedSkipsABlockedAuthorsAlbum()
        {
            var author = new OtherPlayer("feed-blocked");
            var blocked = author.Publish("Blocked Song");
            var userInfo = NetworkManager.Instance.userInfo;
            StarGameManager.Instance.DemandSave(true);
            Assert.True(game.RunUntil(() => userInfo.FindAlbumFeedMessage(blocked.id) != null, 20), "broadcast not received");
            string msgId = userInfo.FindAlbumFeedMessage(blocked.id).msgID;
            StarProfilePage.Instance.InitializeProfile("feed-blocked Player", author.Security.zenmetorId);
            StarProfilePage.Instance.blockUserButton.onClick.Invoke();
            StarDialogManager.Instance.OnClickRight();
            Assert.True(StarPlayerInfo.Instance.IsBlockedPlayerId(author.Security.zenmetorId));

            Action undoFinds, undoAcks;
            var finds = CountRequests<FindAlbumsRequest>("findalbums", q => q.albumIds.Contains(blocked.id), out undoFinds);
            var acks = CountRequests<AckRequest>("ack", q => q.ackEntries.Any(e => e.notificationId == msgId), out undoAcks);
            try
            {
                var feed = FeedScreen();
                // The feed runs dry on the blocked album, the ones before it skipped; an album broadcast later shows.
                Assert.True(game.RunUntil(() => { if (feed.likeButton.interactable) feed.OnSkipButtonClicked(); return userInfo.albumMsgs.Count == 0; }, 30), "feed not emptied");
                new OtherPlayer("feed-next").Publish("Next Song");
                StarGameManager.Instance.DemandSave(true);
                ShowSong(feed, "Next Song");
                Assert.Null(userInfo.FindAlbumFeedMessage(blocked.id));
                Assert.True(game.RunUntil(() => acks() > 0, 10), "not acknowledged");
                Assert.Equal(1, acks());
                Assert.Equal(1, finds());
                feed.Close();
                Assert.True(game.RunUntil(() => Application.loadedLevelName != "album_feed" && Faded(), 20));
            }
            finally
            {
                undoFinds();
                undoAcks();
            }
        }

        static List<string> Shown(StarScrollListUI list)
        {
            return list.content.GetComponentsInChildren<StarLeaderboardListEntry>().Select(e => e.rankText.text + " " + e.songNameText.text).ToList();
        }

        [Fact]
        public void Leaderboards()
        {
            var song = PublishSong("Chart Climber");
            var friend = new OtherPlayer("chart-friend");
            var theirs = friend.Publish("Runner Up", song.m_BracketWeight);
            var vote = new VoteAlbumsRequest();
            vote.albumIds.Add(song.m_AlbumID);
            friend.Call<VoteAlbumsResponse>("votealbums", vote);
            var mine = new Album { id = song.m_AlbumID, bracketKey = song.m_BracketKey };
            string myRank = friend.Rank(mine).rank + " Chart Climber";
            Assert.True(friend.Rank(mine).rank < friend.Rank(theirs).rank);

            var hud = OpenScene<StarLeaderboardHud>("leaderboard");
            Assert.True(game.RunUntil(() => Shown(hud.scrollList).Contains(myRank) && Shown(hud.scrollList).Contains(friend.Rank(theirs).rank + " Runner Up"), 20), "bracket not shown");
            Assert.Equal(3, hud.rewardsPopup.tierRewardsParent.childCount);
            // A row opens its author's profile: the other's with its buttons, the player's own without.
            var rows = hud.scrollList.content.GetComponentsInChildren<StarLeaderboardListEntry>();
            rows.Single(e => e.songNameText.text == "Runner Up").ViewUserProfile();
            Assert.Equal("chart-friend Player", StarProfilePage.Instance.title.text);
            Assert.True(StarProfilePage.Instance.reportUserButton.gameObject.activeSelf);
            rows.Single(e => e.songNameText.text == "Chart Climber").ViewUserProfile();
            Assert.False(StarProfilePage.Instance.reportUserButton.gameObject.activeSelf);
            StarProfilePage.Instance.OnCloseClicked();

            hud.OnPressGlobalBracket();
            var global = new Album { id = song.m_AlbumID, bracketKey = DesignVariables.GlobalLeaderboardKey };
            Assert.True(game.RunUntil(() => !hud.globalButton.interactable && Shown(hud.scrollList).Contains(friend.Rank(global).rank + " Chart Climber"), 20), "global board not shown");

            hud.OnPressMySingles();
            Assert.True(game.RunUntil(() => Shown(hud.mySinglesScrollList).Contains(myRank), 20), "singles not shown");
            hud.OnExit();
            Assert.True(game.RunUntil(() => Application.loadedLevelName != "leaderboard" && !pellaNo.Manager.gtGameManager.instance.inTransition(), 20));
        }
    
        // The album maker's menu entries of one kind, once the menu shows them (the menu before is gone after a frame).
        T[] Entries<T>(StarAlbumMenuController menu) where T : Component
        {
            T[] entries = null;
            EngineLoop.Frame();
            Assert.True(game.RunUntil(() => (entries = menu.GetComponentsInChildren<T>()).Length > 0, 10), typeof(T).Name + " not shown");
            return entries;
        }

        // The cover's Characters category, from the sticker's menu: the romantic contact (Ann, met in play) listed and
        // put on the cover; its pose menu lists the shipped poses: the free one applies, the one for gems at level 2 is
        // refused below that level, then without the gems (the out-of-currency popup instead), then bought.
        void CharactersAndPoses(StarAlbumMenuController menu, AlbumNavigationMenu navigation)
        {
            var player = StarPlayerInfo.Instance;
            int level = player.m_CurLevel, gems = player.m_Prem;
            // The player's level, which only the game sets.
            Action<int> setLevel = l => typeof(StarPlayerInfo).GetProperty("m_CurLevel").SetValue(player, l);
            navigation.OnClickPrev();
            Entries<StickerSelectRow>(menu);
            navigation.OnClickPrev();
            Entries<AlbumStickerCategoryButton>(menu);
            navigation.OnClickPrev();
            Entries<DecorationCategoryOption>(menu)[1].OnClick();
            Entries<CharacterGroupOption>(menu)[1].OnClick();
            Entries<CharacterOption>(menu).Single(o => o.characterName.text == "Ann Lee").OnClick();
            var character = menu.albumEditor.albumTfm.GetComponentInChildren<StarAlbumCharacter>();
            Assert.Equal(1, StarAlbumRenderer.Instance.DecorationCount<StarAlbumCharacter>());
            Entries<StarAlbumLayerModifier>(menu);
            try
            {
                setLevel(1);
                navigation.OnClickPrev();
                var poses = Entries<AlbumCharacterPoseButton>(menu);
                Assert.Equal(new[] { "Wave", "Dance" }, poses.Select(p => p.poseDisplayName.text));
                poses[0].OnClick();
                Assert.Equal("Wave", character.ProtoExport().poseName);
                Assert.False(poses[1].thisButton.interactable);
                Assert.Equal("LEVEL 2", poses[1].buyBanner.levelLockText.text);

                setLevel(2);
                player.SetCurrency(gtHelpers.Hash("prem"), 5);
                character.OnButtonClick();
                Entries<StarAlbumLayerModifier>(menu);
                navigation.OnClickPrev();
                var dance = Entries<AlbumCharacterPoseButton>(menu)[1];
                Assert.False(dance.thisButton.interactable);
                dance.buyBanner.buyButton.onClick.Invoke();
                Assert.True(StarDialogManager.Instance.m_NeedCurrencyPopup.gameObject.activeSelf, "no popup");
                StarDialogManager.Instance.m_NeedCurrencyPopup.HidePopup();
                Assert.Equal(5, player.m_Prem);
                Assert.False(dance.thisButton.interactable);

                player.SetCurrency(gtHelpers.Hash("prem"), 15);
                dance.buyBanner.buyButton.onClick.Invoke();
                Assert.True(game.RunUntil(() => dance.thisButton.interactable, 10), "pose not bought");
                Assert.Equal(5, player.m_Prem);
                dance.OnClick();
                Assert.Equal("Dance", character.ProtoExport().poseName);
            }
            finally
            {
                setLevel(level);
                player.SetCurrency(gtHelpers.Hash("prem"), gems);
            }
        }

        // A text put on the cover from its design menu, in the shipped style, coloured and typed.
        void AddText(StarAlbumMenuController menu, string typed, Color colour)
        {
            // The category opens once it shows unlocked (it counts the cover's texts five times a second).
            var category = Entries<DecorationCategoryOption>(menu)[2];
            Assert.True(game.RunUntil(() => !category.locked, 5), "text style locked");
            category.OnClick();
            Entries<TextStyleOption>(menu).Single(o => o.previewText.text == "Classic").OnClick();
            Entries<ColorGrid>(menu).Single().SetSelectionColor(colour);
            menu.albumEditor.albumTfm.GetComponentInChildren<StarAlbumText>().GetComponentInChildren<Text>().text = typed;
        }

        [Fact]
        public void CoverEditor()
        {
            // The song loop's song window: its cover button opens the album maker scene; its menus: a new album, a text
            // typed in its style and coloured, a sticker of the pack.
            game.MeetContacts();
            int albums = StarPlayerInfo.Instance.m_Albums.Count;
            void ChooseCover(StarSongCreationPopup popup)
            {
                var menu = OpenScene<StarAlbumMenuController>("album_maker", popup.ChooseCoverButton);
                var navigation = UnityEngine.Object.FindObjectOfType<AlbumNavigationMenu>();
                Entries<NewAlbumOption>(menu)[0].OnClick();
                AddText(menu, "Live!", Color.red);
                navigation.OnClickPrev();
                Entries<TextStyleOption>(menu);
                navigation.OnClickPrev();
                Entries<DecorationCategoryOption>(menu)[0].OnClick();
                Entries<AlbumStickerCategoryButton>(menu).Single().OnClick();
                Entries<StickerSelectRow>(menu).Single().leftImage.OnClick();
                Entries<StarAlbumLayerModifier>(menu);
                Assert.Equal(1, StarAlbumRenderer.Instance.DecorationCount<StarAlbumSticker>());
                CharactersAndPoses(menu, navigation);

                // Back saves the album and shows the albums; a second new one saved too, both get their picture.
                navigation.OnClickBack();
                var saved = StarPlayerInfo.Instance.m_Albums.Last();
                Assert.Equal("album_default", saved.backgroundData.backgroundName);
                var text = saved.textDataList.Single(t => t.textString == "Live!");
                Assert.Equal(1f, text.fontColorR);
                Assert.Equal("Arial", text.fontName);
                Assert.Equal("star", saved.stickerDataList.Single().stickerName);
                Entries<NewAlbumOption>(menu)[0].OnClick();
                Entries<DecorationCategoryOption>(menu);
                navigation.OnClickBack();
                Assert.Equal(albums + 2, StarPlayerInfo.Instance.m_Albums.Count);
                var options = Entries<SelectAlbumOption>(menu);
                Assert.True(game.RunUntil(() => options.All(o => o.previewImage.texture != null) && File.Exists(StarAlbumRenderer.GetIndexedTextureFilePath(albums + 1)), 20), "albums not drawn");

                // The first, picked, is drawn to main_album.png and offers Edit and Use.
                var overlay = UnityEngine.Object.FindObjectOfType<ChooseAlbumOverlay>();
                File.Delete(StarAlbumRenderer.GetMainAlbumTextureFilePath());
                options.Single(o => o.albumIndex == albums).OnButtonClick();
                Assert.True(game.RunUntil(() => File.Exists(StarAlbumRenderer.GetMainAlbumTextureFilePath()), 20), "no main_album.png");
                Assert.True(overlay.useCoverButton.activeSelf && overlay.transform.Find("EditButton").gameObject.activeSelf);

                // Edit opens it in the editor with its text, font and sticker, each of its parts outlined. Its text is retyped
                // as the editor allows: the text's outline tapped shows the widget, whose delete button deletes it, and a new
                // one is typed; Back saves the change.
                overlay.transform.Find("EditButton").GetComponent<Button>().onClick.Invoke();
                StarAlbumText edited = null;
                Assert.True(game.RunUntil(() => !StarAlbumEditor.isLoading && (edited = menu.albumEditor.albumTfm.GetComponentInChildren<StarAlbumText>()) != null, 20), "cover not opened");
                var editedText = edited.GetComponentInChildren<Text>();
                Assert.Equal("Live!", editedText.text);
                Assert.Equal("Arial", editedText.font.name);
                Assert.Equal(1, StarAlbumRenderer.Instance.DecorationCount<StarAlbumSticker>());
                var outlines = StarRectTransformProxyController.Instance.GetComponentsInChildren<StarRectTransformProxySelector>();
                Assert.Equal(3, outlines.Length);
                var widget = StarWidgetController.Instance.gameObject.GetComponentInChildren<StarRectTransformProxy>(true);
                Assert.False(widget.gameObject.activeSelf);
                outlines.First(o => { o.GetComponent<Button>().onClick.Invoke(); return StarSelectionHandler.Instance.selectedObj == edited; });
                Assert.True(widget.gameObject.activeSelf);
                widget.transform.Find("DeleteButton").GetComponent<Button>().onClick.Invoke();
                Assert.False(widget.gameObject.activeSelf);
                Assert.True(game.RunUntil(() => edited == null, 5), "text not deleted");
                Assert.Equal(2, StarRectTransformProxyController.Instance.GetComponentsInChildren<StarRectTransformProxySelector>().Length);
                AddText(menu, "Encore!", Color.white);
                navigation.OnClickBack();
                Assert.Equal("Encore!", saved.textDataList.Single().textString);

                // Use goes back to the song window with that cover, which publishing the song sends.
                Entries<SelectAlbumOption>(menu).Single(o => o.albumIndex == albums).OnButtonClick();
                Assert.True(game.RunUntil(() => !StarAlbumEditor.isLoading && !StarAlbumRenderer.Instance.isRendering, 20), "cover not drawn");
                overlay.useCoverButton.GetComponent<Button>().onClick.Invoke();
                Assert.True(game.RunUntil(() => Application.loadedLevelName != "album_maker" && Faded(), 20), "album maker not left");
                popup = GameObject.Find("SceneHudCanvas/SongCreateHudObject").GetComponent<StarSongCreationPopup>();
                Assert.True(popup.m_CoverSelectionWindow.activeSelf && popup.m_AlbumImage.texture != null);
            }
            var song = PublishSong("Cover Story", ChooseCover);
            Assert.Equal("Encore!", StarAlbumEditor.ConvertByteArrayToAlbumCover(FindAlbum(song.m_AlbumID).content[0]).textDataList.Single().textString);
            StarPlayerInfo.Instance.m_Albums.RemoveRange(albums, 2);
        }

        [Fact]
        public void SongSales()
        {
            var song = PublishSong("Promo Tour");
            var promo = new StarPlayerInfo.CompletedProject(new PlayerSave.CompletedProject());
            int sales = StarSongSales.GetSalesForProject(1.5f, 1f, new List<string>());
            Assert.True(sales > 0);
            song.UpdateClientSideProjectSales(promo, sales);
            song.UpdateClientSideProjectSales(promo, sales);
            Assert.Equal(sales, song.ClientSideProjectSales);
            Assert.True(game.RunUntil(() => FindAlbum(song.m_AlbumID).projectSales == sales, 20), "sales not upserted");
        }

        [Fact]
        public void BracketChangeMessage()
        {
            // The server's brackets run one second for this test, so the album's period ends within it; the
            // player's albums published before end with it too, and the bracket weight they move is put back.
            long day = Program.Rest.bracketMs;
            int weight = StarPlayerInfo.Instance.m_BracketWeight;
            Program.Rest.bracketMs = 1000;
            try
            {
                var song = PublishSong("Last Call");
                var over = DateTime.UtcNow.AddSeconds(1);
                Assert.True(game.RunUntil(() => DateTime.UtcNow > over, 2));
                var inbox = NetworkManager.Instance.userInfo.userInbox;
                StarGameManager.Instance.DemandSave(true);
                Assert.True(game.RunUntil(() => inbox.OfType<ClientMsgChangeBracket>().Any(m => m.msgID.Contains(song.m_AlbumID)), 20), "no bracket message");

                // Alone in its bracket, the album is promoted.
                SongFinishedBracketChangeMessageSaveData saved;
                Assert.True(StarPlayerInfo.Instance.TryGetSongFinishedMessageData(song.m_AlbumID, out saved));
                Assert.Equal(1, saved.FinalBracketRank);
                Assert.Equal(SongFinishedBracketChangeMessageSaveData.BracketChangeType.Promotion, saved.BracketChange);
                var message = inbox.OfType<ClientMsgChangeBracket>().Single(m => m.msgID.Contains(song.m_AlbumID));
                Assert.Equal("inbox_title_bracket_change_Promotion", message.titleLocTag);
                Assert.DoesNotContain("_songInfo_null", message.LocalizedBody);

                // Acknowledged by the player, it leaves the inbox and its saved data is marked.
                message.AckMessage(AckEntry.AckType.ACCEPTED, null);
                Assert.True(saved.Acknowledged);
                Assert.DoesNotContain(message, inbox);
            }
            finally
            {
                Program.Rest.bracketMs = day;
                StarPlayerInfo.Instance.m_BracketWeight = weight;
            }
        }

        [Fact]
        public void VoteMessagesAfterSync()
        {
            var song = PublishSong("Fan Favourite");
            var friend = new OtherPlayer("fan");
            var vote = new VoteAlbumsRequest();
            vote.albumIds.Add(song.m_AlbumID);
            friend.Call<VoteAlbumsResponse>("votealbums", vote);

            // The designers' refresh time, set to look at every sync (as an A/B override sets it), then put back.
            var lists = pellaNo.gtVariableTable.ListManager;
            var rows = new List<List<string>> { new List<string> { "key", "value" } };
            for (int i = 0; i < lists.GetListSize("designer_variables:key"); i++) rows.Add(new List<string> { lists.GetItemAtIndex("designer_variables:key", i), lists.GetItemAtIndex("designer_variables:value", i) });
            lists.LoadDataOverwrite_CSV("designer_variables", rows.Concat(new[] { new List<string> { "VotesReceivedRefreshTimeMinutes", "0" } }).ToList());
            try
            {
                var inbox = NetworkManager.Instance.userInfo.userInbox;
                StarGameManager.Instance.DemandSave(true);
                Assert.True(game.RunUntil(() => inbox.OfType<ClientMsgVotesReceived>().Any(m => m.msgID.Contains(song.m_AlbumID)), 20), "no vote message");
                var message = inbox.OfType<ClientMsgVotesReceived>().Single(m => m.msgID.Contains(song.m_AlbumID));
                var saved = StarPlayerInfo.Instance.LatestVoteReceivedMessage(song.m_AlbumID);
                Assert.Equal(1, saved.CurrentVotes);
                Assert.Equal((long)FindAlbum(song.m_AlbumID).baseSales, song.ServerSideVoterSales);
            }
            finally
            {
                lists.LoadDataOverwrite_CSV("designer_variables", rows);
            }
        }
    }
}
