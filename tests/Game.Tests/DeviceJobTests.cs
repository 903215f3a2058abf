// The device-service jobs (shared/maps/jobs.md rows 45-48, 50), each through the game's own classes on the booted game
// and the platform stand-ins: notifications, options and credits, social sign-in and sharing, support, analytics.
using System.IO;
using System.Linq;
using AndroidDevice;
using pellaNo;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    [Collection("game")]
    public class DeviceJobTests
    {
        readonly GameFixture game;

        public DeviceJobTests(GameFixture fixture)
        {
            game = fixture;
        }

        // The options menu that options_menu holds, opened as the HUD opens it.
        StarOptionsMenu OptionsMenu()
        {
            pellaNo.Manager.gtGameManager.StartSceneTransition("options_menu");
            Assert.True(game.RunUntil(() => Application.loadedLevelName == "options_menu" && GameFixture.InLocation, 30f), "no options menu");
            return Object.FindObjectOfType<StarOptionsMenu>();
        }

        [Fact]
        public void NotificationsAreScheduledOnPauseOnlyWhileTheOptionsLeaveThemOn()
        {
            var menu = OptionsMenu();
            menu.gameObject.SetActive(true);
            try
            {
                Assert.True(ANotificationManager.IsEnabled());
                EngineLoop.Pause(true);
                Assert.Contains("Your fans miss you! Come back and play.", Device.ScheduledNotifications.Values);
                EngineLoop.Pause(false);

                menu.OnNotificationsClicked();
                Assert.False(ANotificationManager.IsEnabled());
                StarGameManager.Instance.GetComponent<StarNotificationManager>().RemoveAllNotifications();
                EngineLoop.Pause(true);
                Assert.Empty(Device.ScheduledNotifications);
                EngineLoop.Pause(false);
            }
            finally
            {
                if (!ANotificationManager.IsEnabled()) menu.OnNotificationsClicked();
                menu.OnExitOptionsMenuClicked();
                game.RunUntil(() => Application.loadedLevelName != "options_menu" && GameFixture.InLocation, 30f);
                game.PastTheDailySpin();
            }
        }

        [Fact]
        public void OptionsKeepTheSoundSettingOpenLinksAndRollTheCredits()
        {
            var menu = OptionsMenu();
            menu.gameObject.SetActive(true);
            bool muted = StarSFXManager.isMuted;
            try
            {
                game.RunUntil(() => menu.transform.Find("Buttons/PlayGamesButton") != null, 5f);
                menu.OnSoundClicked();
                Assert.Equal(!muted, StarSFXManager.isMuted);
                Assert.Equal(!muted ? 1 : 0, gtVariableTable.GetValue("is_muted"));

                menu.OnPrivacyClicked();
                menu.OnForumClicked();
                Assert.Equal(new[] { "http://www.studio.example/legal", "http://forums.studio.example/forumdisplay.php?210-Official-Forums" },
                    Application.openedURLs.Skip(Application.openedURLs.Count - 2));

                menu.OnCreditsClicked();
                var credits = menu.creditsPopup.GetComponent<StarCredits>();
                Assert.True(game.RunUntil(() => credits.ScrollParent.transform.childCount > 0, 5f));
                Assert.Equal(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("credits:job"), 0),
                    credits.ScrollParent.transform.GetChild(0).GetComponent<Text>().text);
                menu.OnCreditsCloseClicked();
                Assert.False(menu.creditsPopup.activeSelf);
            }
            finally
            {
                StarSFXManager.isMuted = muted;
                menu.OnExitOptionsMenuClicked();
                game.RunUntil(() => Application.loadedLevelName != "options_menu" && GameFixture.InLocation, 30f);
            }
        }

        [Fact]
        public void SignInIsRefusedSoTheGameStaysOnItsGuestAccountAndSharesToOtherApps()
        {
            string zenmetorId = NetworkUserProxy.Instance.ZenmetorId;
            StarGameManager.Instance.GetComponent<StarFacebookManager>().LoginToFB();
            ASocialManager.Instance.FacebookLogin();
            ASocialManager.Instance.SignInPGS();
            var share = Program.Window<StarSocialShareImage>(null);
            share.gameObject.SetActive(true);
            File.WriteAllBytes(Application.persistentDataPath + "/main_album.png", new byte[0]);
            share.callShareMainAlbum();
            for (int i = 0; i < 3; i++) EngineLoop.Frame();

            Assert.False(ASocialManager.Instance.IsFacebookLoggedIn());
            Assert.False(ASocialManager.Instance.isSignedInPGS());
            Assert.True(string.IsNullOrEmpty(NetworkUserProxy.Instance.FacebookLoginId));
            Assert.Equal(zenmetorId, NetworkUserProxy.Instance.ZenmetorId);
            Assert.Equal(Application.persistentDataPath + "/main_album.png", Device.SharedFiles.Last());
        }

        // The options menu's help button shows the unread count (none, its marker hidden) and, tapped, opens support for
        // the player; its QQ button reads "QQ" while logged out, and a tap leaves the player logged out, with no dialog.
        [Fact]
        public void OptionsMenuHelpButtonOpensSupportWithNoUnreadRepliesAndItsQQButtonLeavesThePlayerLoggedOut()
        {
            var menu = OptionsMenu();
            try
            {
                var help = menu.GetComponentInChildren<HelpShiftButton>();
                Assert.True(game.RunUntil(() => help.notificationCount.text == "0", 5f));
                Assert.False(help.notificationObject.activeSelf);
                help.GetComponent<Button>().onClick.Invoke();
                Assert.Equal(NetworkUserProxy.Instance.ZenmetorId, SupportDesk.SupportService.UserId);
                Assert.Equal(AJavaTools.DeviceInfo.GetAndroidID(), SupportDesk.SupportService.UserData["Android_ID"]);

                var qq = menu.GetComponentInChildren<StarQQLogin>();
                Assert.Equal("QQ", qq.loginStatus.text);
                qq.GetComponent<Button>().onClick.Invoke();
                Assert.False(StarQQLogin.isLoggedIn);
                Assert.False(StarDialogManager.Instance.isDialogOpened());
            }
            finally
            {
                menu.OnExitOptionsMenuClicked();
                game.RunUntil(() => Application.loadedLevelName != "options_menu" && GameFixture.InLocation, 30f);
            }
        }

        // The game manager's StarAnalytics started the game's own analytics client at boot (and its geolocation): game
        // events go to it and to the stats service, the stats manager's own events to the stats service alone.
        [Fact]
        public void GameEventsReachTheAnalyticsServices()
        {
            Assert.Contains(AnalyticsService.Recorder.Events, e => e.Service == "Geolocation");
            int before = AnalyticsService.Recorder.Events.Count;
            StarAnalyticsEvents.AlbumShareEvent();
            AStatsManager.Instance.NotificationToggleEvent(true);
            Assert.Equal(new[] { "Kontagent:ALBUM_SHARED", "ZenmetorAnalytics:ALBUM_SHARED", "Kontagent:NOTIFICATION_TURNED_ON" },
                AnalyticsService.Recorder.Events.Skip(before).Select(e => e.Service + ":" + e.Name));
        }
    }
}
