// The account and save jobs (shared/maps/jobs.md rows 3-8), each from the booted game on the REST stand-in: init on
// resuming, logging in on a relaunch (also to a restarted server), merging accounts, saving and loading locally, the
// sync on the save timer, and wiping the save from the options menu.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using AppProtos;
using pellaNo;
using pellaNo.Manager;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("game")]
    public class AccountJobTests
    {
        readonly GameFixture game;

        public AccountJobTests(GameFixture fixture)
        {
            game = fixture;
        }

        static long DeviceNow
        {
            get { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
        }

        static string SaveFile
        {
            get { return StarProtoBufSerialization.savePath + "GROUP_GAMEINFO"; }
        }

        // The game on another device, speaking the game's protocol to the same server.
        class Device
        {
            static readonly HttpClient Http = new HttpClient();
            PayloadSecurity security;

            public Device(string loginId)
            {
                Call<LoginResponse>("login", new LoginRequest { id = loginId, unityId = "device-" + Guid.NewGuid().ToString("N") });
            }

            public string ZenmetorId { get { return security.zenmetorId; } }

            public T Call<T>(string cmd, object request)
            {
                var field = request.GetType().GetProperty("payloadSecurity");
                if (field != null && security != null) field.SetValue(request, security);
                var body = new MemoryStream();
                new MySerializer().Serialize(body, request);
                var message = new HttpRequestMessage(HttpMethod.Post, NetworkManager.Instance.Hostname + "/api/" + cmd) { Content = new ByteArrayContent(body.ToArray()) };
                byte[] key = Encoding.UTF8.GetBytes((security == null ? string.Empty : security.sessionKey) + "YOUR_PAYLOAD_KEY");
                message.Headers.Add("hash", Convert.ToHexString(MD5.HashData(body.ToArray().Concat(key).ToArray())));
                var reply = Http.Send(message);
                Assert.True(reply.IsSuccessStatusCode, cmd + " refused");
                var answer = (T)new MySerializer().Deserialize(reply.Content.ReadAsStream(), null, typeof(T));
                security = (PayloadSecurity)typeof(T).GetProperty("payloadSecurity").GetValue(answer) ?? security;
                return answer;
            }
        }

        // The save timer's sync, asked for as the game asks for it, run to its answer.
        void Sync()
        {
            string before = PlayerPrefs.GetString("lastWebSave_string", "0");
            StarGameManager.Instance.DemandSave(true);
            Assert.True(game.RunUntil(() => !StarSyncProcess.InProgress && PlayerPrefs.GetString("lastWebSave_string", "0") != before, 20), "no sync");
        }

        void SaveLocally()
        {
            DateTime before = File.GetLastWriteTimeUtc(SaveFile);
            StarGameManager.Instance.DemandSave(false);
            Assert.True(game.RunUntil(() => File.GetLastWriteTimeUtc(SaveFile) > before, 10), "no local save");
        }

        // The game starts over (the player relaunches it, or a merge or wipe restarts it) and runs to a location.
        void Relaunched(Action restart)
        {
            restart();
            Assert.True(game.RunUntil(() => Application.loadedLevelName == "loadscene", 10), "no restart");
            Assert.True(game.RunUntil(() => GameFixture.InLocation, 60), "no location after the restart");
            game.PastTheDailySpin();
        }

        [Fact]
        public void InitOnResumeSetsTheServerTime()
        {
            gtHelpers.SetServerTime(DeviceNow - 3600000);
            try
            {
                StarGameManager.Instance.OnApplicationPause(true);
                StarGameManager.Instance.OnApplicationPause(false);
                Assert.True(game.RunUntil(() => !StarInitProcess.InProgress && Math.Abs(gtHelpers.GetCurrentTimeMilliSeconds() - DeviceNow) < 5000, 20));
            }
            finally
            {
                gtHelpers.SetServerTime(DeviceNow);
            }
        }

        [Fact]
        public void InitRefusedForItsChecksumShowsTheCorruptedVersionDialog()
        {
            PayloadSecurity security = NetworkManager.Instance.GetPayloadSecurity();
            NetworkManager.Instance.SetPayloadSecurity(new PayloadSecurity { sessionKey = "not-this-session" });
            var dialogs = StarDialogManager.Instance;
            try
            {
                StarInitProcess.Init();
                Assert.True(game.RunUntil(() => !StarInitProcess.InProgress, 20));
                Assert.True(dialogs.isOpened);
                Assert.Contains("corrupted version", dialogs.mainText.text);
            }
            finally
            {
                NetworkManager.Instance.SetPayloadSecurity(security);
                dialogs.Hide();
            }
        }

        [Fact]
        public void LogInOnRelaunchStoresTheSessionAndTakesTheNewerWebSave()
        {
            string me = NetworkUserProxy.Instance.ZenmetorId, session = NetworkUserProxy.Instance.PayloadSecurity.sessionKey;
            gtVariableTable.SetValue("account_test_login", 1);
            Sync();
            gtVariableTable.SetValue("account_test_login", 2);
            SaveLocally();
            // The same account syncs later on another device, so the server's save is the newer one.
            game.RunUntil(() => DeviceNow > long.Parse(PlayerPrefs.GetString("lastWebSave_string", "0")), 5);
            new Device(NetworkUserProxy.Instance.ClientLoginId).Call<SyncResponse>("sync", new SyncRequest());

            Relaunched(() => gtGameManager.instance.Restart());
            Assert.Equal(me, NetworkUserProxy.Instance.ZenmetorId);
            Assert.Equal(me, NetworkManager.Instance.userInfo.m_User.zenmetorId);
            Assert.NotEqual(session, NetworkUserProxy.Instance.PayloadSecurity.sessionKey);
            Assert.Equal(1, gtVariableTable.GetValue("account_test_login"));
        }

        [Fact]
        public void NewUserOnThisDeviceChoosesTheOldSaveInTheMergeDialog()
        {
            string me = NetworkUserProxy.Instance.ZenmetorId;
            gtVariableTable.SetValue("account_test_merge", 4);
            Sync();
            // The start doesn't yet put the loadscene's dialog in it (reported): it is added there while this test runs.
            Action<string> start = EngineLoop.SceneLoading;
            EngineLoop.SceneLoading = scene =>
            {
                start(scene);
                if (scene != "loadscene" || StarDialogManager.Exists()) return;
                var manager = StarGameManager.Instance;
                int dialog = Array.FindIndex(manager.additionalComponents, c => c is StarDialogManager);
                UnityEngine.Object.Instantiate(manager.additionalComponents[dialog]).transform.SetParent(manager.transform);
                manager.additionalComponents[dialog] = null;
            };
            try
            {
                game.Submit("new_net");
                Assert.True(game.RunUntil(() => StarDialogManager.Exists() && StarDialogManager.Instance.isOpened, 30), "no merge dialog");
                Assert.Equal("loadscene", Application.loadedLevelName);
                Assert.StartsWith("We found a previous save on your device!", StarDialogManager.Instance.mainText.text);

                Relaunched(() => StarDialogManager.Instance.OnClickRight());
            }
            finally
            {
                EngineLoop.SceneLoading = start;
            }
            Assert.Equal(me, NetworkUserProxy.Instance.ZenmetorId);
            Assert.Equal(4, gtVariableTable.GetValue("account_test_merge"));
        }

        [Fact]
        public void LocalSaveIsWrittenAndReadBackOnRelaunch()
        {
            Sync();
            gtVariableTable.SetValue("account_test_local", 3);
            SaveLocally();

            Relaunched(() => gtGameManager.instance.Restart());
            Assert.Equal(3, gtVariableTable.GetValue("account_test_local"));
        }

        [Fact]
        public void RestartedServerLogsTheDeviceInToItsUserWithTheLastSyncedSave()
        {
            string me = NetworkUserProxy.Instance.ZenmetorId;
            gtVariableTable.SetValue("account_test_kept", 6);
            Sync();
            // The device takes its own save as the older one (as after a refused sync), so it loads the server's.
            PlayerPrefs.SetString("lastWebSave_string", "0");
            Program.Rest.Stop();
            var restarted = new RestServer.Server(24 * 60);
            try
            {
                restarted.Start(game.Port);
                Relaunched(() => gtGameManager.instance.Restart());
            }
            finally
            {
                restarted.Stop();
                Program.Rest.Start(game.Port);
            }
            Assert.Equal(me, NetworkUserProxy.Instance.ZenmetorId);
            Assert.Equal(6, gtVariableTable.GetValue("account_test_kept"));
        }

        [Fact]
        public void SaveTimerSyncPutsTheSaveOnTheServerAndWaitingNoticesInTheInbox()
        {
            string me = NetworkUserProxy.Instance.ZenmetorId;
            var friend = new Device(null);
            var invite = new NotificationUserFriendInvite { senderName = "Dee Vice", source = SourceType.SOURCE_USER, dateCreated = 1000 };
            invite.receiverIds.Add(me);
            friend.Call<NotificationResponse>("notice", new NotificationRequest { notificationUserFriendInvites = { invite } });

            Sync();
            Assert.Contains(NetworkManager.Instance.userInfo.userInbox.OfType<WebMsgFriendInvite>(), m => m.FriendZenmetorID == friend.ZenmetorId);
            var request = new FindClothingInfoRequest();
            request.zenmetorIds.Add(me);
            var stored = friend.Call<FindClothingInfoResponse>("findcltinfo", request).zenmetorIdClothings.Single();
            Assert.Equal(File.ReadAllBytes(StarProtoBufSerialization.savePath + "GROUP_CLOTHINGINFO"), stored.currentClothing);
        }

        [Fact]
        public void WipeConfirmedInTheOptionsMenuResetsThePlayerAndStartsAFreshSave()
        {
            string me = NetworkUserProxy.Instance.ZenmetorId;
            gtVariableTable.SetValue("account_test_wipe", 5);
            Sync();
            var options = new GameObject("OptionsMenu");
            options.SetActive(false);
            options.AddComponent<StarOptionsMenu>().OnRestartButtonClicked();
            Assert.True(StarDialogManager.Instance.isOpened);

            Relaunched(() => StarDialogManager.Instance.OnClickRight());
            Assert.Equal(me, NetworkUserProxy.Instance.ZenmetorId);
            Assert.Equal(0, gtVariableTable.GetValue("account_test_wipe"));
            UnityEngine.Object.Destroy(options);
        }
    }
}
