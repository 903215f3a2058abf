using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using pellaNo;
using pellaNo.GameSystems;
using pellaNo.Manager;
using pellaNo.Objects;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Game content: language and strings, data bundles from the data server, A/B tests, the intro video,
    // moving between locations.
    [Collection("game")]
    public class ContentJobTests
    {
        readonly GameFixture game;

        public ContentJobTests(GameFixture game)
        {
            this.game = game;
        }

        // The game restarted, as the code restarts it (or a console command that restarts it), and run to its first location.
        void Reboot(bool toLocation = true, string command = null)
        {
            if (command != null) game.Submit(command);
            else StarGameManager.Instance.Restart();
            Assert.True(game.RunUntil(() => Application.loadedLevelName == "loadscene", 10f));
            if (!toLocation) return;
            Assert.True(game.RunUntil(() => GameFixture.InLocation, 90f));
            game.PastTheDailySpin();
        }

        [Fact]
        public void ChangingTheLanguageRestartsTheGameWithItsTexts()
        {
            Assert.Equal("Okay", gtVariableTable.FillInString("%general_okay%"));
            try
            {
                game.Submit("language fr");
                // The load screen shows its stages and its tips in the language.
                var tips = Resources.Load<TextAsset>("LoadScreneText/LoadingTips_fr").text.Split('\n');
                Assert.True(game.RunUntil(() => StarProjectLoadScene.Instance != null && StarProjectLoadScene.Instance.loadingText.text == "Connexion au serveur"
                    && tips.Contains(StarProjectLoadScene.Instance.tipText.text), 30f));
                Assert.True(game.RunUntil(() => GameFixture.InLocation && gtVariableTable.FillInString("%general_okay%") == "D'accord", 90f));
                Assert.Equal("Échec du téléchargement", gtVariableTable.GetString("error_download_title"));
            }
            finally
            {
                game.Submit("language en");
                Assert.True(game.RunUntil(() => GameFixture.InLocation && gtVariableTable.FillInString("%general_okay%") == "Okay", 90f));
                PlayerPrefs.DeleteKey("OverrideLang");
            }
        }

        // The data server's folder: the client and data manifests under the game's bundle path, and each bundle
        // (a zip of files laid out like Resources) under <name>/<crc>/<name>.bytes.
        static string DataServer(bool forceUpdate, params Tuple<string, string, string>[] bundleFiles)
        {
            string root = Path.Combine(Path.GetTempPath(), "game-cdn-" + Guid.NewGuid().ToString("N"));
            string dir = Path.Combine(root, APluginManager.getAssetBundlePath("files").Substring("files/".Length));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "ClientManifest_" + gtApplication.GetAppVersion() + ".json"),
                "{\"DownloadManifest\":[{\"clientVersions\":[{\"forceUpdate\":" + (forceUpdate ? "true" : "false")
                + ",\"dataVersions\":[{\"version\":\"1.0.0\",\"release\":\"2000-01-01\"},{\"version\":\"9.0.0\",\"release\":\"2999-01-01\"}]}]}]}");
            string clothes = "clothes." + (gtHelpers.GetIs2xDevice() ? "2x" : "1x");
            var names = new List<string> { clothes };
            foreach (var f in bundleFiles) if (!names.Contains(f.Item1)) names.Add(f.Item1);
            var manifest = new StringBuilder("{\"dataVersions\":[");
            for (int i = 0; i < names.Count; i++)
            {
                string crc = (1000 + i).ToString();
                manifest.Append(i > 0 ? "," : "").Append("{\"name\":\"" + names[i] + "\",\"crc\":\"" + crc + "\",\"assetSize\":\"\"}");
                string bundle = Path.Combine(dir, names[i], crc);
                Directory.CreateDirectory(bundle);
                using (var zip = ZipFile.Open(Path.Combine(bundle, names[i] + ".bytes"), ZipArchiveMode.Create))
                    foreach (var f in bundleFiles)
                        if (f.Item1 == names[i])
                            using (var w = new StreamWriter(zip.CreateEntry(f.Item2).Open())) w.Write(f.Item3);
            }
            File.WriteAllText(Path.Combine(dir, "DataVersionManifest_1.0.0.json"), manifest.Append("]}").ToString());
            return root;
        }

        static Tuple<string, string, string> File_(string bundle, string path, string text)
        {
            return Tuple.Create(bundle, path, text);
        }

        // Back to the shipped data: the bundle catalog dropped with the object that holds it, the stand-in's manifests.
        void BackToResources(string root)
        {
            Environment.SetEnvironmentVariable("REST_SERVER_FILES", null);
            Directory.Delete(root, true);
            if (StarAssetBundleManager.Instance != null) UnityEngine.Object.DestroyImmediate(StarAssetBundleManager.Instance.gameObject);
            Reboot();
        }

        [Fact]
        public void WithBundlesTheDataServersManifestsAndBundlesAreUsedAndAForcedUpdateIsReported()
        {
            string strings = "{\"general_okay\":\"Okay (bundle)\"}";
            string root = DataServer(true, File_("strings", "GameContent/Strings/content_strings.json", strings));
            Environment.SetEnvironmentVariable("REST_SERVER_FILES", root);
            try
            {
                Reboot(false);
                StarDialogManager dialog = null;
                Assert.True(game.RunUntil(() => (dialog = gtStaticComponent<StarDialogManager>.Instance) != null && dialog.isOpened, 60f));
                Assert.Contains("An update", dialog.mainText.text);
                dialog.OnClickCenter();
                game.RunUntil(() => false, 1f);
                Assert.Equal("loadscene", Application.loadedLevelName);

                File.WriteAllText(Directory.GetFiles(root, "ClientManifest_*", SearchOption.AllDirectories)[0],
                    File.ReadAllText(Directory.GetFiles(root, "ClientManifest_*", SearchOption.AllDirectories)[0]).Replace("true", "false"));
                Reboot();
                Assert.True(StarAssetBundleManager.Instance.DoesAssetBundleExist("strings"));
                Assert.Equal("1.0.0", StarAssetBundleManager.Instance.GetAssetBundleVersion());
                Assert.Equal("Okay (bundle)", gtVariableTable.GetString("general_okay"));
                Assert.False(gtStringManager.Instance.ContainsKey("player_string_he"));
            }
            finally
            {
                BackToResources(root);
            }
            Assert.Equal("Okay", gtVariableTable.GetString("general_okay"));
        }

        // A case split 30/70 that the player's hashed group puts in the low group; `set_abgroup 90` and its restart
        // put the player in the high group.
        [Fact]
        public void ThePlayersAbGroupPicksItsDataOverrides()
        {
            string id = NetworkUserProxy.Instance.ZenmetorId;
            string name = Enumerable.Range(0, 1000).Select(i => "savetest" + i).First(n => Mathf.Abs(gtHelpers.Hash(id + n)) % 100 < 30);
            string root = DataServer(false,
                File_("abtests", "ABTests.csv", "name,requirements,groups,start,end\n" + name + ",level>=0,slow=30;fast=70,2000-01-01,2999-01-01\n"),
                File_(name + "_slow", "content.txt", "lists:designer_variables.csv"),
                File_(name + "_slow", "designer_variables.csv", "key,value,save_time\nsave_time,120,120\n"),
                File_(name + "_fast", "content.txt", "lists:designer_variables.csv"),
                File_(name + "_fast", "designer_variables.csv", "key,value,save_time\nsave_time,15,15\n"));
            Environment.SetEnvironmentVariable("REST_SERVER_FILES", root);
            try
            {
                Reboot();
                Assert.Equal(name + ";", StarGameDataDownload.TestCasesNames());
                Assert.Equal("slow;", StarGameDataDownload.TestGroupNames());
                Assert.Equal("120", gtVariableTable.ListManager.GetItemAtIndex("designer_variables:save_time", 0));

                Reboot(true, "set_abgroup 90");
                Assert.Equal("fast;", StarGameDataDownload.TestGroupNames());
                Assert.Equal("15", gtVariableTable.ListManager.GetItemAtIndex("designer_variables:save_time", 0));
            }
            finally
            {
                PlayerPrefs.DeleteKey("ABGROUP");
                BackToResources(root);
            }
            Assert.Equal("30", gtVariableTable.ListManager.GetItemAtIndex("designer_variables:save_time", 0));
        }

        [Fact]
        public void TheIntroVideoPlaysAtStartAndTheLoadGoesOnWhenItEnds()
        {
            gtVariableTable.SetValue("intro_video", 0);
            Reboot();
            Assert.Equal(1, gtVariableTable.GetValue("intro_video"));
        }

        // The music video screen (the options menu's button opens it for the last video a sale showed): the video is
        // fetched from its address into the cache and played; when it ends the screen says so, and
        // closing it goes back to the location the player came from.
        [Fact]
        public void TheWatchVideoScreenPlaysTheFetchedVideoAndGoesBackWhenClosed()
        {
            string from = Application.loadedLevelName, name = "video" + Guid.NewGuid().ToString("N");
            string root = Path.Combine(Path.GetTempPath(), name), cached = Path.Combine(Application.temporaryCachePath, name + ".mp4");
            Directory.CreateDirectory(root);
            File.WriteAllBytes(Path.Combine(root, name + ".mp4"), new byte[] { 0, 0, 0, 24 });
            Environment.SetEnvironmentVariable("REST_SERVER_FILES", root);
            gtVariableTable.SetString("star_watch_video_filename", name);
            gtVariableTable.SetString("star_watch_video_url", "http://127.0.0.1:" + game.Port + "/files/" + name + ".mp4");
            try
            {
                gtGameManager.StartSceneTransition("watch_video");
                StarWatchVideo screen = null;
                Assert.True(game.RunUntil(() => GameFixture.InLocation && (screen = UnityEngine.Object.FindObjectOfType<StarWatchVideo>()) != null
                    && screen.titleText.text == gtVariableTable.GetString("video_done_playing_title"), 30f));
                Assert.True(StarVideoTools.lastPlaySuccess);
                Assert.Equal(new byte[] { 0, 0, 0, 24 }, File.ReadAllBytes(cached));
                screen.OnLeftButtonClick();
                Assert.True(game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == from, 30f));
            }
            finally
            {
                Environment.SetEnvironmentVariable("REST_SERVER_FILES", null);
                Directory.Delete(root, true);
                File.Delete(cached);
                if (Application.loadedLevelName != from)
                {
                    game.Submit("loadscene " + from);
                    Assert.True(game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == from, 30f));
                }
            }
        }

        [Fact]
        public void MovingToALocationLoadsItsSceneAndAnUnknownPlaceIsRefused()
        {
            string from = Application.loadedLevelName;
            try
            {
                game.Submit("loadscene nowhere");
                game.RunUntil(() => false, 0.5f);
                Assert.Equal(from, Application.loadedLevelName);
                game.Submit("loadscene restaurant_starbeans");
                Assert.True(game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == "restaurant_starbeans", 30f));
            }
            finally
            {
                game.Submit("loadscene " + from);
                Assert.True(game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == from, 30f));
            }
        }
    

        // The player's look as the clothing save group on disk holds it, by slot.
        static Dictionary<int, PlayerSave.Customization> SavedLook()
        {
            byte[] file = File.ReadAllBytes(StarProtoBufSerialization.savePath + "GROUP_CLOTHINGINFO");
            var group = (PlayerSave.SaveGroup)StarProtoBufSerialization.LoadDataArray(ref file, typeof(PlayerSave.SaveGroup));
            var section = group.sections.Find(s => s.typeId == gtHelpers.Hash("PCID"));
            var clothing = (PlayerSave.PlayerClothingData)StarProtoBufSerialization.PlayerSerializer.Deserialize(
                new MemoryStream(section.componentData), null, typeof(PlayerSave.PlayerClothingData));
            return clothing.playerCustomizations.ToDictionary(p => p.key, p => p.value);
        }

        // The character creation scene's name box: an empty or blocked name (blocked_names) is refused with a dialog,
        // a good one is stored on the player. The scene's start gives the player the starting clothes of its gender
        // (<gender>_starting_customizations) and a look made of them; finishing the creation takes the player to the
        // first location and the look is saved with the player's clothing.
        [Fact]
        public void CreatingTheCharacterStoresItsNameRefusesABlockedOneAndGoesToTheFirstLocation()
        {
            string from = Application.loadedLevelName;
            var player = StarPlayerInfo.Instance;
            string first = player.m_CharacterFirstName, last = player.m_CharacterLastName;
            var dialog = StarDialogManager.Instance;
            var tables = new[] { player.m_OwnedCustomizations, player.m_OwnedColors };
            var owned = Array.ConvertAll(tables, t => t.Keys.Cast<int>().ToDictionary(k => k, k => t[k]));
            var look = player.m_PlayerCustomizations.Keys.Cast<int>().ToDictionary(k => k, k => player.m_PlayerCustomizations[k]);
            int hairs = gtHelpers.Hash("hairs"), hairColor = gtHelpers.Hash("hairs_colors");
            var entry = GameObject.Find("/SceneHudCanvas/NameEntryBox").GetComponent<StarNameEntry>();
            try
            {
                foreach (var refused in new[] { new[] { "Ada", "" }, new[] { "john", "DOE" } })
                {
                    entry.firstNameInput.text = refused[0];
                    entry.lastNameInput.text = refused[1];
                    entry.OnDoneButtonClicked();
                    Assert.True(dialog.isDialogOpened());
                    Assert.Equal(first, player.m_CharacterFirstName);
                    dialog.OnClickCenter();
                    Assert.True(game.RunUntil(() => !dialog.isDialogOpened(), 5f));
                }
                entry.firstNameInput.text = "Ada";
                entry.lastNameInput.text = "Stone";
                entry.OnDoneButtonClicked();
                Assert.False(dialog.isDialogOpened());
                Assert.Equal("Ada Stone", player.m_CharacterFirstName + " " + player.m_CharacterLastName);
                Assert.False(entry.holder.activeSelf);

                // The scene, as the start makes it: the boy and the girl, each a skeleton dressed by its clothing slots.
                player.m_PlayerCustomizations.Clear();
                game.Submit("loadscene character_creation");
                Assert.True(game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == "character_creation", 30f));
                var creation = UnityEngine.Object.FindObjectOfType<StarPlayerCreation>();
                Assert.True(game.RunUntil(() => player.m_PlayerCustomizations.ContainsKey(hairColor), 5f));
                creation.FinishedWithCreation();
                Assert.True(game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == "restaurant_starbeans", 30f));
                var saved = SavedLook();
                Assert.Equal("short", gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash((player.m_isBoy ? "boy" : "girl") + ":customizations"), saved[hairs].customizationIndex));
                Assert.Equal(0x663300FFu, saved[hairColor].color);
            }
            finally
            {
                player.SetName(first, last);
                for (int i = 0; i < tables.Length; i++)
                {
                    tables[i].Clear();
                    foreach (var p in owned[i]) tables[i].Add(p.Key, p.Value);
                }
                player.m_PlayerCustomizations.Clear();
                foreach (var p in look) player.m_PlayerCustomizations.Add(p.Key, p.Value);
                if (Application.loadedLevelName != from)
                {
                    game.Submit("loadscene " + from);
                    Assert.True(game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == from, 30f));
                }
            }
        }

        // The location loaded by the console, with the first quest finished (its success opens Starbeans).
        void GoTo(string scene)
        {
            game.FinishTheFirstQuest();
            game.Submit("loadscene " + scene);
            game.Arrive(scene);
        }

        // Each location holds a door to each other place; a tap on its button walks there: from home to downtown, on to
        // Starbeans and back home. A door to a locked place (its navlock_<scene> 0) shows its locked look and a tap on it
        // stays; once the place is unlocked, the next scene's door shows its normal look.
        [Fact]
        public void DoorsWalkFromHomeToDowntownAndStarbeansAndBack()
        {
            string from = Application.loadedLevelName, home = StarPlayerInfo.Instance.m_HomeLocation;
            GoTo(home);
            Func<pellaNo.UI.gtButton> starbeansDoor = () => UnityEngine.Object.FindObjectsOfType<NavigationButton>()
                .Single(d => d.targetLocationNames[0] == "restaurant_starbeans").GetComponentInChildren<pellaNo.UI.gtButton>();
            try
            {
                game.Submit("setvar navlock_restaurant_starbeans 0");
                game.Submit("loadscene " + home);
                game.Arrive(home);
                Assert.Equal("door_locked_button(Clone)", starbeansDoor().name);
                starbeansDoor().GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                Assert.False(game.RunUntil(() => gtGameManager.instance.inTransition(), 1f));
            }
            finally { game.Submit("setvar navlock_restaurant_starbeans 1"); }
            game.WalkTo("downtown");
            Assert.Equal("door_button(Clone)", starbeansDoor().name);
            foreach (string place in new[] { "restaurant_starbeans", home })
                game.WalkTo(place);
            GoTo(from);
        }

        // Outside, by the HUD's travel button, the travel screen's place other than the current one, shown, tapped, pays its
        // entrance cost (location_info) in cash and goes there: from downtown to Starbeans, and back.
        [Fact]
        public void TravellingToANeighbourhoodPaysItsEntranceCostsAndGoesThere()
        {
            string from = Application.loadedLevelName;
            game.FinishTheFirstQuest();
            game.WalkTo("downtown");
            StarPlayerInfo.Instance.Reward("cash", 150);
            foreach (var trip in new[] { Tuple.Create("restaurant_starbeans", 50), Tuple.Create("downtown", 100) })
            {
                var button = UnityEngine.Object.FindObjectOfType<StarTravelButton>();
                Assert.True(game.RunUntil(() => button.rootButton.enabled, 5f));
                button.rootButton.onClick.Invoke();
                var list = button.travelWindow.GetComponent<StarTravelWindow>().travelList;
                StarTravelListEntry place = null;
                Assert.True(game.RunUntil(() => (place = list.GetComponentsInChildren<StarTravelListEntry>(true).SingleOrDefault(e => e.locationName == trip.Item1 && !e.isPlayerCity && e.gameObject.activeInHierarchy)) != null, 5f));
                // The rewards waiting there land first.
                gtRewardManager.Instance.TriggerAllRewards();
                game.RunUntil(() => false, 2f);
                int cash = StarPlayerInfo.Instance.m_Cash;
                place.transform.GetChild(place.transform.childCount - 1).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                Assert.Equal(cash - trip.Item2, StarPlayerInfo.Instance.m_Cash);
                game.Arrive(trip.Item1);
            }
            GoTo(from);
        }

        // At home the HUD's travel button stays greyed; outside (downtown), tapped, it opens the travel screen listing its
        // city and the city's places, and closes it at the next tap.
        [Fact]
        public void TravelButtonOpensTheTravelScreenWithThePlacesAndClosesIt()
        {
            string from = Application.loadedLevelName;
            game.FinishTheFirstQuest();
            game.WalkTo(StarPlayerInfo.Instance.m_HomeLocation);
            Assert.False(game.RunUntil(() => UnityEngine.Object.FindObjectOfType<StarTravelButton>().rootButton.enabled, 1f));
            game.WalkTo("downtown");
            var button = UnityEngine.Object.FindObjectOfType<StarTravelButton>();
            Assert.True(game.RunUntil(() => button.rootButton.enabled, 5f));
            Assert.False(button.travelWindow.activeSelf);
            button.rootButton.onClick.Invoke();
            Assert.True(button.travelWindow.activeSelf);
            var list = button.travelWindow.GetComponent<StarTravelWindow>().travelList;
            string[] places = null;
            Assert.True(game.RunUntil(() => (places = list.GetComponentsInChildren<StarTravelListEntry>(true).Select(e => e.locationName).ToArray()).Length == 3, 5f));
            Assert.Equal(new[] { "downtown", "downtown", "restaurant_starbeans" }, places);
            // The next tap counts once the screen has slid in.
            game.RunUntil(() => false, 1f);
            button.rootButton.onClick.Invoke();
            Assert.True(game.RunUntil(() => !button.travelWindow.activeSelf, 5f));
            GoTo(from);
        }
    }
}
