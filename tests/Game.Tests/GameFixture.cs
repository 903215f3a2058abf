using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using pellaNo;
using pellaNo.GameSystems;
using pellaNo.Manager;
using pellaNo.Objects;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The game booted once for every game test, as the start boots it: the REST stand-in and the game-server stand-in
    // on this machine, the first scene's objects, then frames until the first location shows. Saves and the REST
    // stand-in's data go to a fresh folder.
    public class GameFixture : IDisposable
    {
        public GameFixture()
        {
            string folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_PATH", folder);
            Environment.SetEnvironmentVariable("REST_SERVER_DATA", Path.Combine(folder, "RestServer"));
            Port = FreePort();
            // The game-server stand-in the chat of every location logs in to, on ports of its own, as the start points it.
            int lb = FreePort();
            EdgePort = FreePort();
            chatServer = new GameServer.Server();
            chatServer.Start(lb, EdgePort);
            Environment.SetEnvironmentVariable("GAME_SERVER_LB_PORT", lb.ToString());
            Program.Boot(Port);
            if (!RunUntil(() => InLocation, 120f))
                throw new InvalidOperationException("The game did not reach its first location.");
        }

        public int Port { get; private set; }
        public int EdgePort { get; private set; }
        readonly GameServer.Server chatServer;

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // A location shows: the load stages are over and no scene change is under way.
        public static bool InLocation
        {
            get { return Application.loadedLevelName != "loadscene" && !gtGameManager.instance.inTransition(); }
        }

        // Runs frames until the condition holds; false if it doesn't within the given seconds.
        public bool RunUntil(Func<bool> condition, float seconds)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                    return false;
                EngineLoop.Frame();
                Thread.Sleep(2);
            }
            return true;
        }

        // A line typed on the debug console; the console's answer.
        public string Submit(string line)
        {
            return Program.Submit(line);
        }

        // The shipped first quest finished through the game's own path, unless it already is: at Starbeans the manager
        // calls and gives it (its quest line opens it by itself); the answer asks the player's name (done with none, the
        // box refuses it with a dialog; a good one is kept) and opens Starbeans, so the player walks out to downtown and
        // back by the doors; then talking with the manager at his spot meets its goal, and his answer starts the first gig
        // there, played to its result; then the quest is collected on the goals HUD. Its success turns on the jobs that
        // wait for the end of the FTUE (the daily spin, evergreen calls, deleting contacts, ...) and the manager's call that
        // rings back where the player came from.
        public void FinishTheFirstQuest()
        {
            if (gtVariableTable.GetValue("ftue3_done") == 1) return;
            string from = Application.loadedLevelName;
            Submit("loadscene restaurant_starbeans");
            var quests = gtSingleton<QuestDataManager>.Instance;
            if (!RunUntil(() => InLocation && Application.loadedLevelName == "restaurant_starbeans" && StarPhoneChatWindow.Instance.m_InPhoneCall, 30f))
                throw new InvalidOperationException("The manager did not call.");
            StarPhoneChatWindow.Instance.PhoneAnimationCompleteEvent();
            Answer(StarPhoneChatWindow.Instance, "On my way!");
            if (quests.GetActiveQuestById(gtHelpers.Hash("first_gig")) == null)
                throw new InvalidOperationException("The call gave no quest.");
            var box = GameObject.Find("/SceneHudCanvas/NameEntryBox").GetComponent<StarNameEntry>();
            var dialog = StarDialogManager.Instance;
            if (!RunUntil(() => box.holder.activeSelf, 10f))
                throw new InvalidOperationException("The name box did not show.");
            box.firstNameInput.text = box.lastNameInput.text = "";
            box.OnDoneButtonClicked();
            if (!dialog.isDialogOpened() || !box.holder.activeSelf)
                throw new InvalidOperationException("An empty name was taken.");
            dialog.OnClickCenter();
            RunUntil(() => !dialog.isDialogOpened(), 5f);
            box.firstNameInput.text = "Kim";
            box.lastNameInput.text = "Vale";
            box.OnDoneButtonClicked();
            if (box.holder.activeSelf || StarPlayerInfo.Instance.m_CharacterFirstName + " " + StarPlayerInfo.Instance.m_CharacterLastName != "Kim Vale")
                throw new InvalidOperationException("The name was not kept.");
            WalkTo("downtown");
            WalkTo("restaurant_starbeans");
            var manager = GameObject.Find("manager").GetComponent<StarChatWindow>();
            int cash = StarPlayerInfo.Instance.m_Cash;
            manager.ChatWindow.OnClick();
            Answer(manager, "I won't let you down!");
            // The answer starts the first gig there, the quest's goal, which stays open until the gig's result: the stage
            // tapped fills its meter, the consumables window opens at 60% (dismissed), and a full meter shows the gig's
            // result; closed, its cash collected and a level-up it brings taken, as the player does, the quest is collected,
            // once: its 100 cash paid with the gig's, the level-up's and the thanks call's 50, nothing more.
            var projects = gtStaticComponent<ProjectManager>.Instance;
            ProjectInstance gig = null;
            RunUntil(() => InLocation && (gig = projects.CurrActiveProject) != null && gtVariableTable.GetValue("is_working") == 1, 30f);
            if (gig == null || gig.projectDef.name != "first_gig_project")
                throw new InvalidOperationException("The manager's answer started no gig.");
            if (quests.GetActiveQuestById(gtHelpers.Hash("first_gig")) == null || gtVariableTable.GetValue("ftue3_done") == 1)
                throw new InvalidOperationException("The first quest did not wait for the gig.");
            var consumables = gtStaticComponent<StarConsumableManager>.Instance;
            while (gig.basicData.performanceRating < 0.6f) TapTheStageTask(gig);
            if (!RunUntil(() => consumables.consumableWindowBox.activeSelf, 10f))
                throw new InvalidOperationException("No consumables window at 60%.");
            consumables.DismissWindowButton();
            while (projects.ProjectInstanceList.Contains(gig)) TapTheStageTask(gig);
            var result = UnityEngine.Object.FindObjectOfType<StarProjectComplete>();
            if (!RunUntil(() => result.projectCompletePopup.activeSelf && result.m_Project.m_ProjectDefName == "first_gig_project", 10f))
                throw new InvalidOperationException("No result for the first gig.");
            RunUntil(() => false, 1.5f);
            cash += result.m_Rewards.Where(r => r.First == "cash").Sum(r => r.Second) + 100 + 50;
            result.CloseDialog();
            RunUntil(() => !result.projectCompletePopup.activeSelf, 5f);
            gtRewardManager.Instance.TriggerAllRewards();
            var levelUp = UnityEngine.Object.FindObjectOfType<StarLevelUpDialog>();
            if (RunUntil(() => levelUp.levelUpPopup.activeSelf, 2f))
            {
                cash += Convert.ToInt32(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_data:cash_reward"), StarPlayerInfo.Instance.m_CurLevel - 1));
                levelUp.GiveLevelUpReward();
            }
            CloseTheTweet();
            UnityEngine.Object.FindObjectOfType<StarGoalsHud>().OnClickCollect();
            if (gtVariableTable.GetValue("ftue3_done") != 1)
                throw new InvalidOperationException("The first quest did not finish.");
            AnswerCall(from, "Great first gig! The crowd loved you.", "Thanks!");
            gtRewardManager.Instance.TriggerAllRewards();
            RunUntil(() => false, 2f);
            if (StarPlayerInfo.Instance.m_Cash != cash)
                throw new InvalidOperationException("The first quest paid " + StarPlayerInfo.Instance.m_Cash + " cash in all, not " + cash + ".");
            // The first evergreen social call comes at once, from a contact of the kind it calls for (the manager, a
            // friend, for a hangout; for a date, with no romantic contact yet, it waits a day): it rings outside, at once
            // where the player is (downtown or Starbeans), else at Starbeans, which the console loads; he turns it down and
            // goes back.
            var social = gtSingleton<ChatDataManager>.Instance.m_chatTrees.LastOrDefault(t => t.name == "Evergreen Social Chat");
            if (social == null) return;
            if (gtVariableTable.GetValue("is_outside") == 0)
            {
                Submit("loadscene restaurant_starbeans");
                RunUntil(() => InLocation && Application.loadedLevelName == "restaurant_starbeans", 30f);
            }
            AnswerCall(Application.loadedLevelName, social.nodes[0].text[0], "Not right now.");
            if (from == Application.loadedLevelName) return;
            if (gtGameManager.GetLocationDataFromSceneName(from) != null) WalkTo(from);
            else Submit("loadscene " + from);
            RunUntil(() => InLocation && Application.loadedLevelName == from, 30f);
        }

        // Max and Ann met at Starbeans as in play, unless they are contacts already: once the first quest is done, Max
        // waits at the manager's spot and Ann at the date spot, and each chat's answer adds its NPC (Max a friend, Ann a
        // romantic contact).
        public void MeetContacts()
        {
            FinishTheFirstQuest();
            var contacts = StarGameManager.Instance.GetComponent<StarContactManager>();
            if (contacts.IsContact(1) && contacts.IsContact(2)) return;
            WalkTo("restaurant_starbeans");
            foreach (var meet in new[] { Tuple.Create(1, "manager", "Let's be friends!"), Tuple.Create(2, "invite_date", "Can I call you sometime?") })
            {
                if (contacts.IsContact(meet.Item1)) continue;
                var spot = GameObject.Find(meet.Item2).GetComponent<StarChatWindow>();
                spot.ChatWindow.OnClick();
                Answer(spot, meet.Item3);
            }
            if (!contacts.IsContact(1) || !contacts.IsContact(2))
                throw new InvalidOperationException("Max and Ann were not met.");
        }

        // An open chat's option picked by its text, once the chat shows it; the chat then closes (an answer that changes the
        // scene ends the chat with its scene).
        public void Answer(StarChatWindow chat, string option)
        {
            if (!RunUntil(() => chat.ChatWindow.m_windowState == StarChatUIObject.ChatWindowState.Opened, 10f))
                throw new InvalidOperationException("The chat did not open.");
            UnityEngine.Object.FindObjectsOfType<StarChatOptionUIObject>().Single(o => o.optionText.text.text == option).OnClick(null);
            if (!RunUntil(() => chat == null || chat.ChatWindow.m_windowState == StarChatUIObject.ChatWindowState.Closed, 10f))
                throw new InvalidOperationException("The chat did not close.");
        }

        // The daily spin that a start or a resume shows once the first quest is done and the redress time has passed: as
        // the player must before the game goes on, the free spin is taken, its prize (cash in the shipped wheel) shown and
        // collected, and once the wheel has changed the prize's slot, leaving goes home.
        public void PastTheDailySpin()
        {
            if (Application.loadedLevelName != "daily_spin") return;
            var spin = UnityEngine.Object.FindObjectOfType<DailySpinManager>();
            spin.OnSpinButtonClicked();
            if (!RunUntil(() => spin.popupNumberBack.activeSelf && !spin.popupIcon.activeSelf, 10f))
                throw new InvalidOperationException("The daily spin showed no prize.");
            spin.OnThanksClicked();
            RunUntil(() => false, 0.5f);
            spin.OnLeaveClicked();
            if (!RunUntil(() => InLocation && Application.loadedLevelName != "daily_spin", 30f))
                throw new InvalidOperationException("The daily spin did not go home.");
        }

        // The location shows; the one-time sale's menu, which pops up on entering one, closed as the player closes it: a
        // tap reaches the scene only while no window holds its camera.
        public void Arrive(string scene)
        {
            Assert.True(RunUntil(() => InLocation && Application.loadedLevelName == scene, 30f), scene);
            if (StarOneTimeSaleMenu.Instance != null) StarOneTimeSaleMenu.Instance.OnCancelButton();
            Assert.True(RunUntil(() => StarOneTimeSaleMenu.Instance == null, 5f));
        }

        // The player walks to the given place through the start's door to it, as in play: the door names no project, so
        // the place makes its own current. Where no door leads there (a screen, the place itself), the console first
        // loads another place.
        public void WalkTo(string place)
        {
            Func<NavigationButton> door = () => UnityEngine.Object.FindObjectsOfType<NavigationButton>().SingleOrDefault(d => d.targetLocationNames[0] == place);
            string here = door() != null ? Application.loadedLevelName : place == "downtown" ? "restaurant_starbeans" : "downtown";
            if (here != Application.loadedLevelName) Submit("loadscene " + here);
            Arrive(here);
            // A window that a call or a dialog opened holds the camera until it has closed.
            Assert.True(RunUntil(() => !SceneCamera.Instance.isHudCamera, 10f), "a window holds the camera");
            door().GetComponentInChildren<UnityEngine.UI.Button>().onClick.Invoke();
            Arrive(place);
        }

        // The phone call that rings at the fade-in of the given scene, answered: its page shown, its option taken. The
        // player walks to another place; the console loads a screen, or the place he is in again.
        public void AnswerCall(string scene, string page, string option)
        {
            if (scene != Application.loadedLevelName && gtGameManager.GetLocationDataFromSceneName(scene) != null) WalkTo(scene);
            else Submit("loadscene " + scene);
            if (!RunUntil(() => InLocation && Application.loadedLevelName == scene && StarPhoneChatWindow.Instance != null && StarPhoneChatWindow.Instance.m_InPhoneCall, 30f))
                throw new InvalidOperationException("No call at " + scene + ".");
            var phone = StarPhoneChatWindow.Instance;
            phone.PhoneAnimationCompleteEvent();
            if (!RunUntil(() => phone.ChatWindow.m_windowState == StarChatUIObject.ChatWindowState.Opened, 10f))
                throw new InvalidOperationException("The call did not open.");
            Assert.Equal(page, phone.ChatWindow.mainChatContent.text.text);
            UnityEngine.Object.FindObjectsOfType<StarChatOptionUIObject>().Single(o => o.optionText.text.text == option).OnClick(null);
            // An answer that changes the scene ends the call with its scene.
            if (!RunUntil(() => phone == null || !phone.m_InPhoneCall, 10f))
                throw new InvalidOperationException("The call did not end.");
        }

        // One round of the gig's stage task at Starbeans: its marker shown (after its cooldown), a tap opens its bubble, its
        // clicks spend energy, each once the bar has filled, and its project points, collected, go to the gig's meter.
        public void TapTheStageTask(ProjectInstance gig)
        {
            // A tap reaches the stage only while no call or window holds the camera.
            Assert.True(RunUntil(() => !SceneCamera.Instance.isHudCamera, 2f), "a window holds the camera");
            var task = UnityEngine.Object.FindObjectsOfType<StarTaskObject>().Single(t => gtHelpers.Hash(t.TaskDefinitionId) == gig.projectDef.pTaskGroups[0].groupName);
            StarTaskUIObject marker = null;
            Assert.True(RunUntil(() => (marker = task.GetComponentInChildren<StarTaskUIObject>()) != null && task.IsActive() && marker.gameObject.activeSelf, 15f), "no stage task");
            StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("energy"), 5);
            marker.button.onClick.Invoke();
            Assert.True(RunUntil(() => marker.ProgressBarText.gameObject.activeSelf, 5f));
            for (int i = 0; i < task.Definition.TotalClicks; i++)
            {
                RunUntil(() => false, 0.5f);
                marker.button.onClick.Invoke();
            }
            Assert.True(RunUntil(() => !task.IsActive(), 5f), "the round did not end");
            float rating = gig.basicData.performanceRating + task.Definition.Rewards.Single(r => r.Name == "project").Amount / gig.basicData.targetPerformanceRating;
            gtRewardManager.Instance.TriggerAllRewards();
            Assert.True(RunUntil(() => gig.basicData.performanceRating > rating - 0.01f || !gtStaticComponent<ProjectManager>.Instance.ProjectInstanceList.Contains(gig), 10f), "no project points");
        }

        // The Starbeans gig that the evergreen pro call offers (brought by level 10, as below, the player's level put back
        // once it came), taken at Starbeans, and its audition passed through the manager's call there: on, the player at
        // Starbeans.
        public ProjectInstance StartTheStarbeansGig()
        {
            FinishTheFirstQuest();
            var chats = gtSingleton<ChatDataManager>.Instance;
            ChatTreeData call = null;
            var player = StarPlayerInfo.Instance;
            int level = player.m_CurLevel, xp = player.m_CurXP, goal = player.m_GoalXP;
            try
            {
                GiveLevelsTo10();
                Assert.True(RunUntil(() => (call = chats.m_chatTrees.LastOrDefault(t => t.name == "Evergreen Pro Chat")) != null, 5f), "no call");
                Submit("loadscene restaurant_starbeans");
                Assert.True(RunUntil(() => InLocation && Application.loadedLevelName == "restaurant_starbeans", 30f));
                chats.ChatOptionSelected(call.nodes[0].options[0], (ok, node) => { });
            }
            finally
            {
                SetLevel(level, xp, goal);
                chats.m_chatTrees.Remove(call);
                gtVariableTable.SetValue("evergreen_pro_call_pending", 0);
            }
            var gig = gtStaticComponent<ProjectManager>.Instance.ProjectInstanceList.Last();
            Assert.Equal("evgn_pro_restaurant_starbeans", gig.projectDef.name);
            AnswerCall("restaurant_starbeans", "The stage is set for your gig. Ready?", "Let's play!");
            Assert.True(RunUntil(() => InLocation && gtVariableTable.GetValue("is_working") == 1, 30f));
            Assert.Same(gig, gtStaticComponent<ProjectManager>.Instance.CurrActiveProject);
            return gig;
        }

        // The player raised a level at a time to 10, past the evergreen pro call's level threshold, by the console's
        // givelevel, each level-up reading that level's data, its dialog closed and its rewards collected as the player
        // does.
        public void GiveLevelsTo10()
        {
            var dialog = UnityEngine.Object.FindObjectOfType<StarLevelUpDialog>();
            for (int i = StarPlayerInfo.Instance.m_CurLevel; i < 10; i++)
            {
                Submit("givelevel 1");
                if (StarPlayerInfo.Instance.m_showLevelUpDialog) dialog.GiveLevelUpReward();
            }
            gtRewardManager.Instance.TriggerAllRewards();
            Assert.Equal(10, StarPlayerInfo.Instance.m_CurLevel);
        }

        // The player's level and xp put back (which only the game sets).
        public void SetLevel(int level, int xp, int goal)
        {
            typeof(StarPlayerInfo).GetProperty("m_CurLevel").SetValue(StarPlayerInfo.Instance, level);
            typeof(StarPlayerInfo).GetProperty("m_CurXP").SetValue(StarPlayerInfo.Instance, xp);
            StarPlayerInfo.Instance.m_GoalXP = goal;
        }

        // The tweet a gig's result queued, which shows at once and holds the phone's calls, closed as the player closes it;
        // a rank-up its fame brings taken, its reward collected.
        public void CloseTheTweet()
        {
            int tweets = StarPlayerInfo.Instance.m_Tweeters.Count;
            if (tweets == 0) return;
            Assert.True(RunUntil(() => StarHudTweeter.Instance.m_IsTweetOpen, 5f), "no tweet");
            StarHudTweeter.Instance.OnCloseButtonClicked();
            Assert.True(RunUntil(() => StarPlayerInfo.Instance.m_Tweeters.Count < tweets, 5f), "the tweet stayed");
            if (!StarPlayerInfo.Instance.m_showRankUpDialog) return;
            UnityEngine.Object.FindObjectOfType<StarLevelUpDialog>().GiveRankUpReward();
            gtRewardManager.Instance.TriggerAllRewards();
        }

        // A gig a failed test left on, taken off, so that the next call comes.
        public void EndTheGig(ProjectInstance gig)
        {
            if (gig == null || !gtStaticComponent<ProjectManager>.Instance.ProjectInstanceList.Contains(gig)) return;
            gtStaticComponent<ProjectManager>.Instance.RemoveProceduralProject(gig.basicData.uniqueId);
            gtVariableTable.SetValue("evergreen_pro_active", 0);
        }

        // A song loop's project through its working stage to its result, closed, which ends its quest.
        public void FinishSongLoopProject(ProjectInstance project, string quest)
        {
            var projects = gtStaticComponent<ProjectManager>.Instance;
            projects.RewardCollected(project, (int)project.basicData.targetPerformanceRating);
            // The results waiting before it (another job's) are closed first, as the player closes them.
            var dialog = UnityEngine.Object.FindObjectOfType<StarProjectComplete>();
            int cash = StarPlayerInfo.Instance.m_Cash;
            bool shown = false;
            for (int i = 0; i < 5 && !shown; i++)
            {
                if (!RunUntil(() => dialog.projectCompletePopup.activeSelf, 10f))
                    throw new InvalidOperationException("No result for " + project.projectDef.name + ".");
                shown = dialog.m_Project.m_ProjectDefName == project.projectDef.name;
                RunUntil(() => false, 1.5f);
                dialog.CloseDialog();
                RunUntil(() => !dialog.projectCompletePopup.activeSelf, 5f);
            }
            // Its cash collected, as the player taps it.
            gtRewardManager.Instance.TriggerAllRewards();
            if (!RunUntil(() => StarPlayerInfo.Instance.m_Cash > cash, 10f))
                throw new InvalidOperationException("The result of " + project.projectDef.name + " paid nothing.");
            // Its goal met, the quest (which pays nothing) is collected at once.
            var quests = gtSingleton<QuestDataManager>.Instance;
            if (!RunUntil(() => quests.GetActiveQuestById(gtHelpers.Hash(quest)) == null, 10f))
                throw new InvalidOperationException("The result did not finish " + quest + ".");
        }

        public void Dispose()
        {
            EngineLoop.Quit();
            chatServer.Stop();
        }
    }

    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
