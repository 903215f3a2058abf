using System;
using System.Collections.Generic;
using System.Linq;
using pellaNo;
using pellaNo.GameSystems;
using pellaNo.Manager;
using pellaNo.Objects;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The play jobs: quests and goals, quest events, command lists, projects, consumables, progress, evergreen
    // calls, the rush timer, tap tasks, house parties and the debug console, each from its entry point in the booted
    // game, on the shipped data.
    [Collection("game")]
    public class PlayJobTests
    {
        readonly GameFixture game;

        public PlayJobTests(GameFixture game)
        {
            this.game = game;
        }

        static StarPlayerInfo Player { get { return StarPlayerInfo.Instance; } }
        static ProjectManager Projects { get { return gtStaticComponent<ProjectManager>.Instance; } }

        // A new player's first quest: its quest line opens it, the manager calls at Starbeans and gives it (the answer
        // asks the player's name and opens Starbeans, so the player walks out and back by its doors), talking with him
        // at his spot meets its goal and starts the first gig, played there to its result, and collecting it sets its flags
        // (the fixture's path).
        [Fact]
        public void FirstQuestComesByItselfAndTalkingWithTheManagerAtStarbeansFinishesIt()
        {
            game.FinishTheFirstQuest();
            Assert.Null(gtSingleton<QuestDataManager>.Instance.GetActiveQuestById(gtHelpers.Hash("first_gig")));
            Assert.Equal(2, gtVariableTable.GetValue("first_gig"));
            Assert.Equal(1, gtVariableTable.GetValue("talked_to_manager"));
            Assert.Equal(1, gtVariableTable.GetValue("ftue3_done"));
            Assert.Equal(1, gtVariableTable.GetValue("changed_name"));
            Assert.False(Player.m_showNameEntryDialog);
        }

        [Fact]
        public void QuestEventRunsItsRegisteredHandler()
        {
            Assert.Equal(">> run event set_string", game.Submit("runevent set_string gig_name;First_gig"));
            Assert.Equal("First_gig", gtVariableTable.GetString("gig_name"));
        }

        [Fact]
        public void CommandListsSetRolesRanksAndVariables()
        {
            Assert.NotNull(Projects.GetRoleById(gtHelpers.Hash("performance")));
            Assert.Contains("Local Act", StarUtilities.FameRanksName);
            gtVariableTable.SetValue("first_gig_done", 0);
            gtVariableTable.SetValue("gigs_open", 0);
            StarCommandMethods.RunCommandList("var_setter");
            Assert.Equal(1, gtVariableTable.GetValue("gigs_open"));
        }

        // The Starbeans gig, from its audition to its working stage, a consumable used, its rewards and its end.
        [Fact]
        public void ProjectRunsFromAuditionToRewardsAndEnds()
        {
            string from = Application.loadedLevelName;
            ProjectInstance gig = null;
            try
            {
                gig = game.StartTheStarbeansGig();
                int done = Player.m_ProjectsComplete;
                Assert.Equal((int)EProjectStage.Working, gig.basicData.stage);

                Player.GiveConsumable(StarConsumableManager.ConsumableType.Professional, 1);
                int stock = Player.NumConsumables(StarConsumableManager.ConsumableType.Professional);
                Projects.RewardCollected(gig, 5);
                gtStaticComponent<StarConsumableManager>.Instance.UseConsumableButton();
                Assert.Equal(StarConsumableManager.ConsumableType.Professional, gig.usedConsumable);
                Assert.Equal(stock - 1, Player.NumConsumables(StarConsumableManager.ConsumableType.Professional));

                Projects.RewardCollected(gig, 5);
                Assert.DoesNotContain(gig, Projects.ProjectInstanceList);
                Assert.Equal(done + 1, Player.m_ProjectsComplete);
                Assert.Contains(Player.m_CompletedProjects, p => p.m_ProjectDefName == gig.projectDef.name);

                // The complete dialog shows with its rating; closing it takes the project off the list and pays its rewards.
                var dialog = UnityEngine.Object.FindObjectOfType<StarProjectComplete>();
                Assert.True(game.RunUntil(() => dialog.projectCompletePopup.activeSelf, 5f));
                game.RunUntil(() => false, 1.5f);
                int cash = Player.m_Cash;
                int pending = Player.m_CompletedProjects.Count;
                dialog.CloseDialog();
                Assert.True(game.RunUntil(() => Player.m_CompletedProjects.Count == pending - 1, 5f));
                game.CloseTheTweet();
                gtRewardManager.Instance.TriggerAllRewards();
                Assert.True(game.RunUntil(() => Player.m_Cash > cash, 10f));
            }
            finally
            {
                game.EndTheGig(gig);
                game.Submit("loadscene " + from);
                game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == from, 30f);
            }
        }

        // A level-up in play: from a new player's level and xp, the Starbeans gig played to a full meter pays its role's
        // most xp, level 2's threshold; the level-up dialog shows the text of that level, and closing it pays its cash.
        [Fact]
        public void AFullGigPaysXpThatLevelsUpAndTheDialogShowsItsText()
        {
            string from = Application.loadedLevelName;
            ProjectInstance gig = null;
            try
            {
                gig = game.StartTheStarbeansGig();
                // The results that the tests before left waiting closed and paid, and a level-up they left open closed, as
                // the player closes them; then a new player's level and xp (which only the game sets).
                var dialog = UnityEngine.Object.FindObjectOfType<StarLevelUpDialog>();
                var results = UnityEngine.Object.FindObjectOfType<StarProjectComplete>();
                while (Player.m_CompletedProjects.Count > 0 && game.RunUntil(() => results.projectCompletePopup.activeSelf, 10f))
                {
                    game.RunUntil(() => false, 1.5f);
                    results.CloseDialog();
                    game.RunUntil(() => !results.projectCompletePopup.activeSelf, 5f);
                    gtRewardManager.Instance.TriggerAllRewards();
                }
                game.RunUntil(() => false, 1f);
                if (Player.m_showLevelUpDialog) dialog.GiveLevelUpReward();
                game.SetLevel(1, 0, int.Parse(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_data:xp_req"), 1)));
                // The level-up popup is hidden until a level-up shows it.
                Assert.False(dialog.levelUpPopup.activeSelf);
                while (Projects.ProjectInstanceList.Contains(gig)) game.TapTheStageTask(gig);
                var xp = gig.role.projectRewards[gtHelpers.Hash("xp")];
                Assert.Equal(xp.maxReward, CloseTheGigsResult(gig).Single(r => r.First == "xp").Second);
                Assert.True(game.RunUntil(() => Player.m_CurLevel == 2, 10f), "no level-up");

                // It shows once no other dialog is open.
                string text = "Level 2! More energy, room for more ideas and a new pose for your album covers.";
                game.RunUntil(() => dialog.levelUpPopup.activeSelf && dialog.levelUpText.text == text, 5f);
                Assert.Equal(text, dialog.levelUpText.text);
                int cash = Player.m_Cash;
                dialog.GiveLevelUpReward();
                Assert.False(Player.m_showLevelUpDialog);
                gtRewardManager.Instance.TriggerAllRewards();
                int pay = int.Parse(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_data:cash_reward"), 1));
                Assert.True(game.RunUntil(() => Player.m_Cash >= cash + pay, 10f));
            }
            finally
            {
                game.EndTheGig(gig);
                game.Submit("loadscene " + from);
                game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == from, 30f);
            }
        }

        // During the Starbeans gig the stage's task (of the gig's platform) pays project points: each round raises the
        // gig's meter, the consumables window opens once it passes 60%, and a full meter ends the gig with the best rating,
        // whose result pays the role's most cash (an untouched meter's, its least).
        [Fact]
        public void TappingTheStageTaskFillsTheGigsMeterOpensTheConsumablesWindowAndGivesTheBestResult()
        {
            string from = Application.loadedLevelName;
            var consumables = gtStaticComponent<StarConsumableManager>.Instance;
            ProjectInstance gig = null;
            try
            {
                gig = game.StartTheStarbeansGig();
                float untouched = gig.basicData.performanceRating;
                game.TapTheStageTask(gig);
                Assert.True(gig.basicData.performanceRating > untouched && gig.basicData.performanceRating < 0.6f);
                Assert.False(consumables.consumableWindowBox.activeSelf);
                game.TapTheStageTask(gig);
                Assert.True(game.RunUntil(() => consumables.consumableWindowBox.activeSelf, 10f), "no consumables window");
                Assert.True(gig.basicData.performanceRating >= 0.6f && gig.basicData.performanceRating < 1f);
                consumables.DismissWindowButton();
                while (Projects.ProjectInstanceList.Contains(gig)) game.TapTheStageTask(gig);
                var cash = gig.role.projectRewards[gtHelpers.Hash("cash")];
                Assert.True(cash.maxReward > cash.minReward);
                Assert.Equal(cash.maxReward, CloseTheGigsResult(gig).Single(r => r.First == "cash").Second);
            }
            finally
            {
                consumables.DismissWindowButton();
                game.EndTheGig(gig);
                game.Submit("loadscene " + from);
                game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == from, 30f);
            }
        }

        // During the Starbeans gig the location bar shows the gig's name and its time left, and a round of the stage's task
        // fills another of its meter's segments.
        [Fact]
        public void DuringAGigTheLocationBarShowsItsNameTimeLeftAndAMeterFillingWithItsRating()
        {
            string from = Application.loadedLevelName;
            ProjectInstance gig = null;
            try
            {
                gig = game.StartTheStarbeansGig();
                var bar = UnityEngine.Object.FindObjectOfType<StarLocationHud>();
                Func<int> full = () => Enumerable.Range(1, 5).Count(i => bar.projectMeter.transform.Find("Meter/MeterFull/MeterFull" + i).gameObject.activeSelf);
                Assert.True(game.RunUntil(() => bar.timeText.text.text.Length > 0, 5f));
                Assert.Matches("^([0-9]+[hms] )+$", bar.timeText.text.text);
                Assert.True(bar.projectContainer.activeSelf);
                Assert.Equal("Gig at Starbeans", bar.projectText.text.text);
                int before = full();
                game.TapTheStageTask(gig);
                Assert.True(game.RunUntil(() => full() > before, 5f), "no segment filled");
            }
            finally
            {
                game.EndTheGig(gig);
                game.Submit("loadscene " + from);
                game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == from, 30f);
            }
        }

        // The gig's result, at its best rating, closed as the player closes it: its rewards (collected) and its to-do's
        // (collected on the goals HUD).
        List<Pair<string, int>> CloseTheGigsResult(ProjectInstance gig)
        {
            var dialog = UnityEngine.Object.FindObjectOfType<StarProjectComplete>();
            // The results waiting before it (another job's) are closed first.
            for (int i = 0; ; i++)
            {
                Assert.True(game.RunUntil(() => dialog.projectCompletePopup.activeSelf, 10f), "no result");
                if (dialog.m_Project.m_ProjectDefName == gig.projectDef.name || i == 5) break;
                game.RunUntil(() => false, 1.5f);
                dialog.CloseDialog();
                game.RunUntil(() => !dialog.projectCompletePopup.activeSelf, 5f);
            }
            Assert.Equal(gig.projectDef.name, dialog.m_Project.m_ProjectDefName);
            Assert.Equal(1f, dialog.m_Project.m_ProjectRating);
            var rewards = dialog.m_Rewards.ToList();
            game.RunUntil(() => false, 1.5f);
            dialog.CloseDialog();
            Assert.True(game.RunUntil(() => !dialog.projectCompletePopup.activeSelf, 5f));
            game.CloseTheTweet();
            gtRewardManager.Instance.TriggerAllRewards();
            UnityEngine.Object.FindObjectOfType<StarGoalsHud>().OnClickCollect();
            return rewards;
        }

        [Fact]
        public void EvergreenProCallOffersGigsAtUnlockedLocations()
        {
            var chats = gtSingleton<ChatDataManager>.Instance;
            int lockState = gtVariableTable.GetValue("navlock_restaurant_starbeans");
            gtVariableTable.SetValue("navlock_restaurant_starbeans", 1);
            try
            {
                Assert.Equal(">> run event create_evergreen_pro_project", game.Submit("runevent create_evergreen_pro_project ;"));
                var call = chats.m_chatTrees.Last();
                Assert.Equal("Evergreen Pro Chat", call.name);
                Assert.Equal(StarEvergreenManager.numProOptions, call.nodes.Count);
                var audition = call.nodes[0].options[0].onSelectOutcome.outcomeEvents.First(e => e.eventType == "start_evergreen_pro_audition");
                Assert.Equal("restaurant_starbeans", audition.eventParams[0]);
                Assert.Contains(audition.eventParams[1], new[] { "open_mic", "acoustic_set" });
                Assert.Equal("performance", audition.eventParams[2]);
                Assert.Equal(1, gtVariableTable.GetValue("evergreen_pro_call_pending"));
                chats.m_chatTrees.Remove(call);
            }
            finally
            {
                gtVariableTable.SetValue("navlock_restaurant_starbeans", lockState);
                gtVariableTable.SetValue("evergreen_pro_call_pending", 0);
            }
        }

        // Once the first quest is done, the evergreen pro call comes by itself to a player past its level threshold (at
        // level 10, the player's level put back after) with few goals; it names the Starbeans platform it offers. Each
        // offer, the first at once and the other after "What else do you have?", runs its gig at Starbeans from the
        // audition to the result dialog and its rewards, and its to-do with it.
        [Fact]
        public void EvergreenProCallComesByItselfOnceTheFirstQuestIsDoneAndEachOfferRunsItsGig()
        {
            game.FinishTheFirstQuest();
            var chats = gtSingleton<ChatDataManager>.Instance;
            ChatTreeData call = null;
            string from = Application.loadedLevelName;
            int level = Player.m_CurLevel, xp = Player.m_CurXP, goal = Player.m_GoalXP;
            try
            {
                game.GiveLevelsTo10();
                Assert.True(game.RunUntil(() => (call = chats.m_chatTrees.LastOrDefault(t => t.name == "Evergreen Pro Chat")) != null, 5f), "no call");
                Assert.Matches("^Hi, this is Blue Records! We'd like you for our (Open Mic|Acoustic Set) at Starbeans\\. Are you in\\?$", call.nodes[0].text[0]);
                RunProOffer(call, false);
                // The gig done, the next call comes; its other offer is taken.
                chats.m_chatTrees.Remove(call);
                Assert.True(game.RunUntil(() => (call = chats.m_chatTrees.LastOrDefault(t => t.name == "Evergreen Pro Chat")) != null, 5f), "no next call");
                game.SetLevel(level, xp, goal);
                RunProOffer(call, true);
            }
            finally
            {
                game.SetLevel(level, xp, goal);
                chats.m_chatTrees.Remove(call);
                gtVariableTable.SetValue("evergreen_pro_call_pending", 0);
                if (Application.loadedLevelName != from) game.Submit("loadscene " + from);
                game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == from, 30f);
            }
        }

        // The call answered as the phone does (its first offer, or the next after "What else do you have?"), "I'm in!" makes
        // the gig and its to-do; the audition at Starbeans passed through its call, the gig is played there, and the result
        // dialog closed pays its rewards and completes the to-do's task.
        void RunProOffer(ChatTreeData call, bool next)
        {
            var chats = gtSingleton<ChatDataManager>.Instance;
            var quests = gtSingleton<QuestDataManager>.Instance;
            // The call rings outside, as at Starbeans.
            game.Submit("loadscene restaurant_starbeans");
            Assert.True(game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == "restaurant_starbeans", 30f));
            var offer = chats.GetChatNodeForCall(gtHelpers.Hash(Application.loadedLevelName));
            Assert.Same(call.nodes[0], offer);
            if (next)
            {
                Assert.Equal("What else do you have?", offer.options[1].text);
                chats.ChatOptionSelected(offer.options[1], (ok, node) => offer = (ChatNodeData)node);
                Assert.Same(call.nodes[1], offer);
            }
            string type = System.Text.RegularExpressions.Regex.Match(offer.text[0], "our (.+) at Starbeans").Groups[1].Value;
            Assert.Equal("I'm in!", offer.options[0].text);
            chats.ChatOptionSelected(offer.options[0], (ok, node) => { });
            var gig = Projects.ProjectInstanceList.Last();
            Assert.Equal("evgn_pro_restaurant_starbeans", gig.projectDef.name);
            Assert.Equal((int)EProjectStage.Audition, gig.basicData.stage);
            var todo = quests.GetActiveQuests().Last(q => q.linkedQuest.fileName == "evergreen_pro_todo");
            Assert.Equal(type + " at Starbeans", todo.linkedQuest.localizedName);
            Assert.Equal("Play the " + type + " at Starbeans", todo.linkedQuest.questGoals[0].localizedName);

            // Entered again, Starbeans holds the audition, and the manager's call there ends it.
            game.AnswerCall("restaurant_starbeans", "The stage is set for your gig. Ready?", "Let's play!");
            Assert.True(game.RunUntil(() => GameFixture.InLocation && gtVariableTable.GetValue("is_working") == 1, 30f));
            Assert.Same(gig, Projects.CurrActiveProject);

            Projects.RewardCollected(gig, 10);
            Assert.DoesNotContain(gig, Projects.ProjectInstanceList);
            var dialog = UnityEngine.Object.FindObjectOfType<StarProjectComplete>();
            Assert.True(game.RunUntil(() => dialog.projectCompletePopup.activeSelf, 5f));
            game.RunUntil(() => false, 1.5f);
            int cash = Player.m_Cash;
            dialog.CloseDialog();
            Assert.True(game.RunUntil(() => todo.activeGoals[0].currentStatus == GoalStatus.Complete, 5f));
            game.CloseTheTweet();
            gtRewardManager.Instance.TriggerAllRewards();
            Assert.True(game.RunUntil(() => Player.m_Cash > cash, 10f));
            Assert.Equal(0, gtVariableTable.GetValue("evergreen_pro_active"));
            UnityEngine.Object.FindObjectOfType<StarGoalsHud>().OnClickCollect();
        }

        // Once the first quest is done, an evergreen social call comes in when its timer is due (the last call ended a
        // day ago) from a contact of the kind it calls for (Ann, met at Starbeans, romantic, for a date; the manager or
        // Max, friends, for a hangout); picking a time makes its to-do, whose title and tasks read the shipped strings.
        [Fact]
        public void EvergreenSocialCallComesWhenItsTimerIsDueAndItsTodoHasATitleAndTasks()
        {
            game.MeetContacts();
            var chats = gtSingleton<ChatDataManager>.Instance;
            var quests = gtSingleton<QuestDataManager>.Instance;
            var evergreen = StarGameManager.Instance.GetComponent<StarEvergreenManager>();
            ChatTreeData call = null;
            QuestData todo = null;
            try
            {
                // Each due timer rolls for a call (the first always comes); a call of a kind no contact has waits again.
                for (int i = 0; i < 20 && call == null; i++)
                {
                    gtVariableTable.SetValue("prev_evgsocial_endtime", (int)gtHelpers.GetCurrentTimeSeconds() - 25 * 3600);
                    game.RunUntil(() => (call = chats.m_chatTrees.LastOrDefault(t => t.name == "Evergreen Social Chat")) != null, 0.2f);
                }
                Assert.NotNull(call);
                var node = call.nodes[0];
                Assert.DoesNotContain(":NULL<<", node.text[0]);
                chats.ChatOptionSelected(node.options[0], (ok, next) => { });
                todo = quests.GetQuests().Last(q => q.fileName == "evergreen_social_todo");
                Assert.Matches("^(Date with|Hang Out with) [A-Z][a-z]+$", todo.localizedName);
                Assert.Matches("^Wait until .+$", todo.questGoals[0].localizedName);
                Assert.Matches("^(Go on the date|Hang out) at Starbeans$", todo.questGoals[1].localizedName);
            }
            finally
            {
                if (call != null) chats.m_chatTrees.Remove(call);
                // The to-do taken off the goals, as a missed one is.
                quests.GetActiveQuests().RemoveAll(q => q.linkedQuest == todo);
                var goals = gtSingleton<QuestUIManager>.Instance.m_goals;
                foreach (var goal in goals.FindAll(g => g.goalData.linkedQuest == todo))
                {
                    if (goal.goalItem != null) UnityEngine.Object.Destroy(goal.goalItem);
                    goals.Remove(goal);
                }
                evergreen.updateEndTimeToNow();
            }
        }

        [Fact]
        public void RushingADateWaitIsRefusedWithoutGemsAndPaidWithThemAndTheDateRunsAtStarbeans()
        {
            // Starbeans, where the date runs, opens with the first quest.
            game.FinishTheFirstQuest();
            var quests = gtSingleton<QuestDataManager>.Instance;
            game.Submit("runevent date_string evgn_type;date");
            Assert.Equal(">> run event create_evergreen_social_todo", game.Submit("runevent create_evergreen_social_todo 0;2;restaurant_starbeans"));
            game.Submit("runevent TODO evergreen_social_todo");
            var todo = quests.GetActiveQuests().Single(q => q.linkedQuest.fileName == "evergreen_social_todo");
            uint left = quests.GetGoalTimeRemaining(todo.activeGoals[0], todo.startTime);
            Assert.True(left > 0);

            int gems = Player.m_Prem;
            Player.SetCurrency(gtHelpers.Hash("prem"), 0);
            StarTimeSkip.Instance.SetupDialog(todo.idHash, (int)left);
            Assert.Equal("Skip the Wait?", StarDialogManager.Instance.titleText.text);
            Assert.Matches("^Finish \"Date with [^\"]*\" now for [1-9][0-9]* gems\\?$", StarDialogManager.Instance.mainText.text);
            StarTimeSkip.Instance.AcceptDialog(null);
            Assert.Equal(0, Player.m_Prem);
            Assert.True(quests.GetGoalTimeRemaining(todo.activeGoals[0], todo.startTime) > 0);
            Assert.True(StarDialogManager.Instance.m_NeedCurrencyPopup.gameObject.activeSelf);
            StarDialogManager.Instance.m_NeedCurrencyPopup.HidePopup();

            Player.SetCurrency(gtHelpers.Hash("prem"), 100);
            StarTimeSkip.Instance.SetupDialog(todo.idHash, (int)left);
            StarTimeSkip.Instance.AcceptDialog(null);
            Assert.True(Player.m_Prem < 100);
            Assert.Equal(0u, quests.GetGoalTimeRemaining(todo.activeGoals[0], todo.startTime));
            Assert.True(game.RunUntil(() => todo.activeGoals[0].currentStatus == GoalStatus.Complete, 5f));
            var date = Projects.ProjectInstanceList.Single(p => p.basicData.uniqueId == gtVariableTable.GetValue("evgn_project_id"));
            Assert.Equal("evgn_date_restaurant_starbeans", date.projectDef.name);
            Assert.Contains(Player.m_Guests, g => g.projectId == date.basicData.uniqueId && g.anchor == "invite_date");

            // The date runs at Starbeans as a called one does: its guest shows at the date spot, whose chat ends the
            // audition. The player walks there through the door.
            string from = Application.loadedLevelName;
            try
            {
                game.WalkTo("restaurant_starbeans");
                Assert.Same(date, Projects.CurrActiveProject);
                var spot = GameObject.Find("invite_date");
                Assert.Equal("npc_specific_2", spot.GetComponent<StarNPCComponent>().NPCUniqueId);
                spot.GetComponent<StarChatWindow>().ChatWindow.OnClick();
                game.Answer(spot.GetComponent<StarChatWindow>(), "Let's sit down!");
                Assert.Equal((int)EProjectStage.Working, date.basicData.stage);
                Assert.True(game.RunUntil(() => GameFixture.InLocation && GameObject.Find("invite_date") != spot, 30f), "the date did not go on");
            }
            finally
            {
                Projects.RemoveProceduralProject(date.basicData.uniqueId);
                Player.SetCurrency(gtHelpers.Hash("prem"), gems);
                game.Submit("loadscene " + from);
                game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == from, 30f);
            }
        }

        // The goals HUD's button opens the goals window on the active quest's card with its goals (an evergreen date's
        // to-do, whose first goal waits until the date, with its rush button), and closes it; with no quest it stays
        // closed. The quests other jobs left are set aside meanwhile.
        [Fact]
        public void GoalsButtonOpensTheActiveQuestsCardWithItsGoalsAndClosesIt()
        {
            game.FinishTheFirstQuest();
            var quests = gtSingleton<QuestDataManager>.Instance;
            var active = quests.GetActiveQuests();
            var goals = gtSingleton<QuestUIManager>.Instance.m_goals;
            var otherQuests = active.ToList();
            var otherGoals = goals.ToList();
            active.Clear();
            goals.Clear();
            var hud = UnityEngine.Object.FindObjectOfType<StarGoalsHud>();
            var button = hud.transform.Find("GoalsButton").GetComponent<UnityEngine.UI.Button>();
            try
            {
                button.onClick.Invoke();
                game.RunUntil(() => false, 1f);
                Assert.False(hud.IsGoalsOpen());
                Assert.Equal(0, hud.m_GoalCardContainer.transform.childCount);

                game.Submit("runevent date_string evgn_type;date");
                game.Submit("runevent create_evergreen_social_todo 0;0;restaurant_starbeans");
                game.Submit("runevent TODO evergreen_social_todo");
                var todo = active.Single();
                button.onClick.Invoke();
                Assert.True(game.RunUntil(() => hud.IsGoalsOpen(), 5f));
                var card = hud.m_GoalCardContainer.GetComponentsInChildren<StarGoalsCard>().Single();
                Assert.Equal(todo.linkedQuest.localizedName, card.m_CardTitle.text);
                Assert.True(card.m_CardTitleBGSelected.activeSelf);
                var rows = card.m_TaskContainer.GetComponentsInChildren<StarGoalTask>(true);
                Assert.Equal(todo.linkedQuest.questGoals.Select(g => g.localizedName), rows.Select(r => r.m_TaskText.text));
                Assert.Equal(new[] { true, false }, rows.Select(r => r.m_SkipButton.activeSelf));
                button.onClick.Invoke();
                Assert.True(game.RunUntil(() => !hud.IsGoalsOpen() && hud.m_GoalCardContainer.transform.childCount == 0, 5f));
            }
            finally
            {
                active.Clear();
                active.AddRange(otherQuests);
                goals.Clear();
                goals.AddRange(otherGoals);
            }
        }

        // Starbeans, loaded by the console; the location the test started from, loaded back.
        void AtStarbeans(Action test)
        {
            string from = Application.loadedLevelName;
            game.Submit("loadscene restaurant_starbeans");
            Assert.True(game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == "restaurant_starbeans", 30f));
            try { test(); }
            finally
            {
                game.Submit("loadscene " + from);
                game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == from, 30f);
            }
        }

        // Starbeans' tip jar shows its marker; a tap opens the bubble, the next ones spend energy (with too little, a tap
        // offers energy) until it pays its cash; it comes back after its cooldown, its marker shown for ten rounds in a row.
        [Fact]
        public void TappingTheTipJarSpendsEnergyPaysCashAndItComesBackAfterItsCooldown()
        {
            AtStarbeans(() =>
            {
                var task = UnityEngine.Object.FindObjectsOfType<StarTaskObject>().Single(t => t.TaskDefinitionId == "tip_jar");
                StarTaskUIObject marker = null;
                Assert.True(game.RunUntil(() => (marker = task.GetComponentInChildren<StarTaskUIObject>()) != null && task.IsActive(), 5f));
                Action tap = () => marker.button.onClick.Invoke();
                Player.SetCurrency(gtHelpers.Hash("energy"), 5);
                // The rewards that earlier jobs left flying land first.
                gtRewardManager.Instance.TriggerAllRewards();
                game.RunUntil(() => false, 2f);
                int cash = Player.m_Cash;
                tap();
                Assert.True(game.RunUntil(() => marker.ProgressBarText.gameObject.activeSelf, 5f));
                Player.SetCurrency(gtHelpers.Hash("energy"), 0);
                tap();
                var popup = StarDialogManager.Instance.m_NeedCurrencyPopup;
                Assert.True(popup.gameObject.activeSelf && popup.titleText.text == "Not enough energy!");
                Assert.Equal(0, task.SaveData.totalClicks);
                popup.HidePopup();
                Player.SetCurrency(gtHelpers.Hash("energy"), 5);
                tap();
                Assert.True(game.RunUntil(() => task.SaveData.totalClicks == 1, 5f));
                // The next tap counts once the bar has filled.
                game.RunUntil(() => false, 0.5f);
                tap();
                Assert.True(game.RunUntil(() => !task.IsActive(), 5f));
                Assert.Equal(3, Player.m_CurEnergy);
                gtRewardManager.Instance.TriggerAllRewards();
                Assert.True(game.RunUntil(() => Player.m_Cash == cash + 10, 10f));
                Assert.True(game.RunUntil(() => task.IsActive() && marker.gameObject.activeSelf, 10f));
                // Nine rounds more, each tap (open, two clicks) on the marker shown again after the cooldown; the
                // inspiration they pay is taken back, so no song loop starts.
                int inspiration = Player.m_CurInsp;
                for (int round = 2; round <= 10; round++)
                {
                    Player.SetCurrency(gtHelpers.Hash("energy"), 5);
                    Player.SetCurrency(gtHelpers.Hash("inspiration"), 0);
                    for (int click = 0; click < 3; click++)
                    {
                        game.RunUntil(() => false, 0.5f);
                        Assert.True(marker.gameObject.activeInHierarchy, "round " + round + ", tap " + click + " on a hidden marker");
                        tap();
                    }
                    Assert.True(game.RunUntil(() => !task.IsActive(), 5f), "round " + round);
                    gtRewardManager.Instance.TriggerAllRewards();
                    Assert.True(game.RunUntil(() => task.IsActive() && marker.gameObject.activeSelf, 10f), "round " + round);
                }
                Player.SetCurrency(gtHelpers.Hash("inspiration"), inspiration);
            });
        }

        // Starbeans' tip mug, tapped, drops its energy doober. A tap reaches the scene only while no window holds its
        // camera: the manager's calls there are answered first.
        [Fact]
        public void TappingTheTipMugPaysItsDoober()
        {
            game.FinishTheFirstQuest();
            AtStarbeans(() =>
            {
                Player.SetCurrency(gtHelpers.Hash("energy"), 3);
                GameObject.Find("tip_mug").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                gtRewardManager.Instance.TriggerAllRewards();
                Assert.True(game.RunUntil(() => Player.m_CurEnergy == 4, 10f));
            });
        }

        [Fact]
        public void HousePartyStartsAtHomeWithItsGuestAndAnInvitedContactShows()
        {
            string from = Application.loadedLevelName;
            string home = Player.m_HomeLocation;
            game.MeetContacts();
            game.WalkTo(home);
            var button = UnityEngine.Object.FindObjectOfType<StarPartyStartButton>();
            button.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            var option = button.options[0];
            Assert.True(option.gameObject.activeSelf);
            option.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            var party = Projects.ProjectInstanceList.Last();
            try
            {
                Assert.Equal("house_party", party.projectDef.name);
                Assert.Equal((int)EProjectStage.Working, party.basicData.stage);
                Assert.Equal("hangout", party.role.name);
                // The home loads again with the party on: its guests are invited to their places and the button is gone.
                Assert.True(game.RunUntil(() => GameFixture.InLocation && gtVariableTable.GetValue("special_event") == 1, 30f));
                Assert.Null(UnityEngine.Object.FindObjectOfType<StarPartyStartButton>());
                Assert.Same(party, Projects.CurrActiveProject);
                Assert.Contains(Player.m_Guests, g => g.projectId == party.basicData.uniqueId && g.entityName == "npc_specific_0" && g.anchor == "party_guest");
                Assert.Equal("npc_specific_0", GameObject.Find("party_guest").GetComponent<StarNPCComponent>().NPCUniqueId);

                // Max, a friend met at Starbeans, invited through the party's invite spot, shows there.
                var invite = GameObject.Find("party_invite");
                invite.GetComponentInChildren<StarPartyInviteButton>().GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                var window = GameObject.Find("ContactsWindow").GetComponent<StarContactsWindow>();
                StarHudContactsListEntry max = null;
                Assert.True(game.RunUntil(() => (max = window.contactsList.GetComponentsInChildren<StarHudContactsListEntry>().FirstOrDefault(e => e.npcIndex == 1)) != null, 5f));
                max.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null));
                window.OnCallContactClicked();
                Assert.True(game.RunUntil(() => invite.GetComponent<StarNPCComponent>() != null, 5f));
                Assert.Equal("npc_specific_1", invite.GetComponent<StarNPCComponent>().NPCUniqueId);
            }
            finally
            {
                ProjectManager.cancelProject(party);
                game.Submit("loadscene " + from);
                game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == from, 30f);
            }
        }

        // Once the song quests are used, a full inspiration goes through the procedural promo the lists name: its call
        // brings the recording of the new song at home, whose audition's call opens the song window, where the song is
        // named; its working stage resets inspiration, and its result and quest bring the signing's call: its audition and
        // working stage at Starbeans, its result; the quest's collect finishes the loop, and a scene change starts no new
        // one until inspiration is full again.
        [Fact]
        public void ProceduralPromoRecordsANewSongAndThenPromotesIt()
        {
            game.FinishTheFirstQuest();
            var lists = gtVariableTable.ListManager;
            var songQuests = Enumerable.Range(0, lists.GetListSize("song_quests:quest_var_name")).Select(i => lists.GetItemAtIndex("song_quests:quest_var_name", i)).ToList();
            var before = songQuests.Select(q => gtVariableTable.GetValue(q)).ToList();
            string from = Application.loadedLevelName;
            int next = Projects.GetNextProjectID();
            try
            {
                foreach (var q in songQuests) if (gtVariableTable.GetValue(q) == 0) gtVariableTable.SetValue(q, 2);
                Player.SetCurrency(gtHelpers.Hash("inspiration"), Player.m_GoalInsp);
                int songs = Player.GetSongCount();
                game.AnswerCall(from, "Full of ideas again? Come home and record your next song!", "Let's record!");
                var recording = Projects.ProjectInstanceList.Last();
                Assert.Equal("procedural_promo_recording", recording.projectDef.name);
                Assert.Equal((int)EProjectStage.Audition, recording.basicData.stage);
                Assert.Equal(songs + 1, Player.GetSongCount());
                Assert.Equal(1, gtVariableTable.GetValue("song_loop_active"));

                game.AnswerCall("house_estrella", "The studio is ready. Time to record your next song!", "Start recording");
                var popup = GameObject.Find("SceneHudCanvas/SongCreateHudObject").GetComponent<StarSongCreationPopup>();
                Assert.True(popup.m_Window.activeSelf, "no song window");
                popup.m_SongNameField.GetComponent<UnityEngine.UI.Text>().text = "Encore";
                popup.NextButton();
                popup.DoneButton();
                var song = Player.GetCurrentSong();
                Assert.Equal("Encore", song.m_SongName);
                Assert.True(game.RunUntil(() => song.m_BracketKey.Length > 0 && !StarNoticeProcess.InProgress, 20f), "album not published");
                Assert.True(game.RunUntil(() => GameFixture.InLocation && recording.basicData.stage == (int)EProjectStage.Working && Player.m_CurInsp == 0, 30f), "recording not working");
                game.FinishSongLoopProject(recording, "procedural_promo_recording");

                // Its call rings at home.
                game.AnswerCall("house_estrella", "Your new song needs fans! Meet them at the Fan Signing at Starbeans?", "I'm in!");
                var promo = Projects.ProjectInstanceList.Last();
                Assert.Equal("procedural_promo_signing", promo.projectDef.name);
                Assert.Equal((int)EProjectStage.Audition, promo.basicData.stage);
                Assert.Same(song, Player.GetCurrentSong());
                Assert.Equal("procedural_promo_signing", song.GetProjectName());

                game.AnswerCall("restaurant_starbeans", "Your fans are lining up. Ready to sign?", "Start signing");
                Assert.True(game.RunUntil(() => GameFixture.InLocation && promo.basicData.stage == (int)EProjectStage.Working && Projects.CurrActiveProject == promo, 30f), "promo not working");
                game.FinishSongLoopProject(promo, "procedural_promo");
                Assert.Equal(1, gtVariableTable.GetValue("procedural_promo_finish"));
                Assert.Equal(0, gtVariableTable.GetValue("song_loop_active"));
                Assert.True(song.m_IsFinished);

                // Inspiration not full, walking home starts nothing.
                Assert.True(Player.m_CurInsp < Player.m_GoalInsp);
                game.WalkTo("house_estrella");
                Assert.Equal(0, gtVariableTable.GetValue("song_loop_start"));
                Assert.Equal(0, gtVariableTable.GetValue("procedural_promo_recording_start"));
                Assert.Equal(songs + 1, Player.GetSongCount());
            }
            finally
            {
                // No new loop starts in the tests that follow.
                Player.SetCurrency(gtHelpers.Hash("inspiration"), 0);
                for (int i = 0; i < songQuests.Count; i++) gtVariableTable.SetValue(songQuests[i], before[i]);
                // The player walks on: no finished project stays the scene's, nor the recording that Done named.
                Projects.SetNextProjectID(next);
                game.Submit("loadscene " + from);
                game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == from, 30f);
            }
        }

        [Fact]
        public void ConsoleAnswersCommandsAndUnknownOnes()
        {
            Assert.Equal(">> var console_test: 3", game.Submit("setvar console_test 3"));
            Assert.Equal(">> var console_test: 3", game.Submit("getvar console_test"));
            Assert.Equal(">> Command not found", game.Submit("not_a_command"));
        }
    }
}
