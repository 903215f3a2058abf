using System;
using System.Collections.Generic;
using System.IO;
using pellaNo.GameSystems;
using pellaNo.Objects;
using UnityEngine;
using PlayerSave;

namespace pellaNo.Manager
{
    public class QuestDataManager : gtSingleton<QuestDataManager>
    {
        public delegate void QuestStartCallback(ActiveQuest newQuest);

        public delegate void VariableAdjustCallback(QuestVarChangeData varAdjust);

        public delegate void RewardCallback(QuestRewardData reward);

        public delegate void QuestEventCallback(QuestEventData qEvent);

        public delegate void GoalCompleteCallback(ActiveGoal completeGoal);

        public delegate void GoalResetCallback(ActiveGoal resetGoal);

        public delegate void QuestCompleteCallback(ActiveQuest completeQuest);

        public delegate void QuestCollectedCallback(ActiveQuest collectedQuest);

        public delegate void QuestFailedCallback(ActiveQuest failedQuest);

        public delegate void SaveTriggerCallback();

        private List<QuestStartCallback> m_questStartCallbacks = new List<QuestStartCallback>();
        private List<VariableAdjustCallback> m_varAdjustCallbacks = new List<VariableAdjustCallback>();
        private List<RewardCallback> m_rewardCallbacks = new List<RewardCallback>();
        private List<QuestEventCallback> m_eventCallbacks = new List<QuestEventCallback>();
        private List<GoalCompleteCallback> m_goalCompleteCallbacks = new List<GoalCompleteCallback>();
        private List<GoalResetCallback> m_goalResetCallbacks = new List<GoalResetCallback>();
        private List<QuestCompleteCallback> m_questCompleteCallbacks = new List<QuestCompleteCallback>();
        private List<QuestCollectedCallback> m_questCollectedCallbacks = new List<QuestCollectedCallback>();
        private List<QuestFailedCallback> m_questFailedCallbacks = new List<QuestFailedCallback>();
        private List<SaveTriggerCallback> m_saveTriggerCallbacks = new List<SaveTriggerCallback>();
        private List<QuestData> m_quests = new List<QuestData>();

        public class SSaveData : StarSaveManager.ProtoSave
        {
            public List<ActiveQuest> activeQuests;
            public QuestSaveData saveData = new QuestSaveData();

            public SSaveData()
            {
                activeQuests = new List<ActiveQuest>();
            }

            public override void Save(ref MemoryStream m)
            {
                saveData.activeQuests.Clear();
                for (int counter = 0; counter < activeQuests.Count; counter++)
                {
                    ActiveQuest loop_activeQuest = activeQuests[counter];
                    PlayerSave.ActiveQuest nextQuest = loop_activeQuest.ToProtoForm();
                    saveData.activeQuests.Add(nextQuest);
                }

                StarProtoBufSerialization.PlayerSerializer.Serialize(m, saveData);
                base.Save(ref m);
            }

            public override void Load(MemoryStream m)
            {
                saveData = (QuestSaveData)StarProtoBufSerialization.PlayerSerializer.Deserialize(m, saveData, typeof(QuestSaveData));
                for (int counter = 0; counter < saveData.activeQuests.Count; counter++)
                {
                    ActiveQuest nextQuest = new ActiveQuest(saveData.activeQuests[counter]);
                    activeQuests.Add(nextQuest);
                }

            }
        }

        private static SSaveData m_saveData = new SSaveData();

        // externally accessible callback adders...
        /// <summary>
        /// Adds a callback method for when a quest is started.
        /// </summary>
        /// <param name="callback">A method with the style QuestStartCallback.</param>
        public void AddQuestStartCallback(QuestStartCallback callback)
        {
            m_questStartCallbacks.Add(callback);
        }

        /// <summary>
        /// Adds a callback method for when a variable is adjusted.
        /// </summary>
        /// <param name="callback">A method with the style VariableAdjustCallback.</param>
        public void AddVariableAdjustCallback(VariableAdjustCallback callback)
        {
            m_varAdjustCallbacks.Add(callback);
        }

        /// <summary>
        /// Adds a callback method for when a quest reward is scheduled.
        /// </summary>
        /// <param name="callback">A method with the style RewardCallback.</param>
        public void AddRewardCallback(RewardCallback callback)
        {
            m_rewardCallbacks.Add(callback);
        }

        /// <summary>
        /// Adds a callback method for when a quest event is raised.
        /// </summary>
        /// <param name="callback">A method with the style QuestEventCallback.</param>
        public void AddEventCallback(QuestEventCallback callback)
        {
            m_eventCallbacks.Add(callback);
        }

        /// <summary>
        /// Adds a callback method for when a goal is complete.
        /// </summary>
        /// <param name="callback">A method with the style GoalCompleteCallback.</param>
        public void AddGoalCompleteCallback(GoalCompleteCallback callback)
        {
            m_goalCompleteCallbacks.Add(callback);
        }

        /// <summary>
        /// Adds a callback method for when a goal is reset.
        /// </summary>
        /// <param name="callback">A method with the style GoalResetCallback.</param>
        public void AddGoalResetCallback(GoalResetCallback callback)
        {
            m_goalResetCallbacks.Add(callback);
        }

        /// <summary>
        /// Adds a callback method for when a quest is complete.
        /// </summary>
        /// <param name="callback">A method with the style QuestCompleteCallback.</param>
        public void AddQuestCompleteCallback(QuestCompleteCallback callback)
        {
            m_questCompleteCallbacks.Add(callback);
        }

        /// <summary>
        /// Adds a callback method for when a quest is collected/finished.
        /// </summary>
        /// <param name="callback">A method with the style QuestCollectedCallback.</param>
        public void AddQuestCollectedCallback(QuestCollectedCallback callback)
        {
            m_questCollectedCallbacks.Add(callback);
        }

        /// <summary>
        /// Adds a callback method for when a quest is failed.
        /// </summary>
        /// <param name="callback">A method with the style QuestFailedCallback.</param>
        public void AddQuestFailedCallback(QuestFailedCallback callback)
        {
            m_questFailedCallbacks.Add(callback);
        }

        /// <summary>
        /// Adds a callback method for when an event occurs that should trigger a save write.
        /// </summary>
        /// <param name="callback">A method with the style SaveTriggerCallback.</param>
        public void AddSaveTriggerCallback(SaveTriggerCallback callback)
        {
            m_saveTriggerCallbacks.Add(callback);
        }

        // accessors...
        private List<ActiveQuest> m_activeQuests
        {
            get { return m_saveData.activeQuests; }
            set { m_saveData.activeQuests = value; }
        }

        // public methods...

        /// <summary>
        /// Adds a QuestData to the quest list.
        /// </summary>
        /// <param name="quest">QuestData class to add.</param>
        public void AddQuestDataToList(QuestData quest, bool replaceDuplicate = false)
        {
            if (quest.questName.Length == 0)
            {
                gtLogger.LogWarning("managers", "Warning: Quest has a blank name. Skipping adding it to the quest list.");
                return;
            }
            int replaceIdx = -1;
            for (int counter = 0; counter < m_quests.Count; counter++)
            {
                if (gtHelpers.Hash(quest.questName) == gtHelpers.Hash(m_quests[counter].questName)
                    && gtHelpers.Hash(quest.fileName) == gtHelpers.Hash(m_quests[counter].fileName))
                {
                    if (replaceDuplicate)
                    {
                        replaceIdx = counter;
                        break;
                    }
                    else
                    {
                        gtLogger.LogWarning("managers", string.Format("Warning: Quest {0} already exists in quest list. Skipping adding it to the quest list.", quest.questName));
                        return;
                    }
                }
            }
            if (quest.questGoals.Count == 0)
            {
                gtLogger.LogWarning("managers", string.Format("Warning: Quest {0} contains no goals. Skipping adding it to the quest list.", quest.questName));
                return;
            }

            // pre-check the quest values...
            for (int counter = 0; counter < quest.successOutcome.outcomeEvents.Count; counter++)
            {
                if (quest.successOutcome.outcomeEvents[counter].eventType.Length == 0)
                {
                    gtLogger.LogWarning("managers", string.Format("Warning: One of quest {0}'s success outcome events does not have an event type. Skipping adding it to the quest list.", quest.questName));
                    return;
                }
            }
            for (int counter = 0; counter < quest.failOutcome.outcomeRewards.Count; counter++)
            {
                if (quest.failOutcome.outcomeRewards[counter].rewardId.Length == 0)
                {
                    gtLogger.LogWarning("managers", string.Format("Warning: One of quest {0}'s fail outcome rewards does not have an id. Skipping adding it to the quest list.", quest.questName));
                    return;
                }
            }
            for (int counter = 0; counter < quest.failOutcome.outcomeVarChanges.Count; counter++)
            {
                if (quest.failOutcome.outcomeVarChanges[counter].variableName.Length == 0)
                {
                    gtLogger.LogWarning("managers", string.Format("Warning: One of quest {0}'s fail outcome var changes does not have a varable name. Skipping adding it to the quest list.", quest.questName));
                    return;
                }
            }
            for (int counter = 0; counter < quest.failOutcome.outcomeEvents.Count; counter++)
            {
                if (quest.failOutcome.outcomeEvents[counter].eventType.Length == 0)
                {
                    gtLogger.LogWarning("managers", string.Format("Warning: One of quest {0}'s fail outcome events does not have an event type. Skipping adding it to the quest list.", quest.questName));
                    return;
                }
            }
            for (int counter = 0; counter < quest.questGoals.Count; counter++)
            {
                if (quest.questGoals[counter].goalTypeName.Length == 0)
                {
                    gtLogger.LogWarning("managers", string.Format("Warning: Quest {0}, goal {1} does not have a typename specified. Skipping adding it to the quest list.", quest.questName, quest.questGoals[counter].goalName));
                    return;
                }
                if (quest.questGoals[counter].goalHashValue1.Length == 0)
                {
                    gtLogger.LogWarning("managers", string.Format("Warning: Quest {0}, goal {1} does not have a goalHashValue1 specified. Skipping adding it to the quest list.", quest.questName, quest.questGoals[counter].goalName));
                    return;
                }
                if (quest.questGoals[counter].goalValueRangeMin > quest.questGoals[counter].goalValueRangeMax)
                {
                    gtLogger.LogWarning("managers", string.Format("Warning: Quest {0}, goal {1} has its range min value greater than its range max value. Skipping adding it to the quest list.", quest.questName, quest.questGoals[counter].goalName));
                    return;
                }
                if (quest.questGoals[counter].goalRevealIndex >= quest.questGoals.Count)
                {
                    gtLogger.LogWarning("managers", string.Format("Warning: Quest ({0}), goal ({1}) has its reveal index set to an index ({2}) greater than the total number of goals ({3}) there are. Skipping adding it to the quest list.", quest.questName, quest.questGoals[counter].goalName, quest.questGoals[counter].goalRevealIndex, quest.questGoals.Count));
                    return;
                }
                if (quest.questGoals[counter].goalRevealIndex >= counter)
                {
                    gtLogger.LogWarning("managers", string.Format("Warning: Quest ({0}), goal ({1}) has its reveal index set to an index ({2}) greater than or equal to its own ({3}), so it can never be revealed. Skipping adding it to the quest list.", quest.questName, quest.questGoals[counter].goalName, quest.questGoals[counter].goalRevealIndex, counter));
                    return;
                }
                // sub-complete outcomes...
                for (int counter2 = 0; counter2 < quest.questGoals[counter].goalCompletionOutcome.outcomeRewards.Count; counter2++)
                {
                    if (quest.questGoals[counter].goalCompletionOutcome.outcomeRewards[counter2].rewardId.Length == 0)
                    {
                        gtLogger.LogWarning("managers", string.Format("Warning: One of the rewards for the outcome of quest {0}, goal {1} does not have an id. Skipping adding it to the quest list.", quest.questName, quest.questGoals[counter].goalName));
                        return;
                    }
                }
                for (int counter2 = 0; counter2 < quest.questGoals[counter].goalCompletionOutcome.outcomeVarChanges.Count; counter2++)
                {
                    if (quest.questGoals[counter].goalCompletionOutcome.outcomeVarChanges[counter2].variableName.Length == 0)
                    {
                        gtLogger.LogWarning("managers", string.Format("Warning: One of the varchanges for the outcome of quest {0}, goal {1} does not have a variable name. Skipping adding it to the quest list.", quest.questName, quest.questGoals[counter].goalName));
                        return;
                    }
                }
                for (int counter2 = 0; counter2 < quest.questGoals[counter].goalCompletionOutcome.outcomeEvents.Count; counter2++)
                {
                    if (quest.questGoals[counter].goalCompletionOutcome.outcomeEvents[counter2].eventType.Length == 0)
                    {
                        gtLogger.LogWarning("managers", string.Format("Warning: One of the events for the outcome of quest {0}, goal {1} does not have an eventType. Skipping adding it to the quest list.", quest.questName, quest.questGoals[counter].goalName));
                        return;
                    }
                }
            }
            if (replaceIdx >= 0)
                m_quests.RemoveAt(replaceIdx);
            m_quests.Add(quest);
        }

        /// <summary>
        /// Get the list of ActiveQuests in progress.
        /// </summary>
        /// <returns>The list of ActiveQuests.</returns>
        public List<ActiveQuest> GetActiveQuests()
        {
            return m_activeQuests;
        }

        /// <summary>
        /// Get the list of QuestData loaded from resources.
        /// </summary>
        /// <returns>The list of QuestData.</returns>
        public List<QuestData> GetQuests()
        {
            return m_quests;
        }

        /// <summary>
        /// Get the number of active quests going on.
        /// </summary>
        /// <returns>The number of active quests going on.</returns>
        public int NumActiveQuests()
        {
            return m_activeQuests.Count;
        }

        /// <summary>
        /// Get the number of active quests with a current or future available project goal.
        /// </summary>
        /// <returns>The number of active quests with an available project goal.</returns>
        public int NumActiveAvailableProjects()
        {
            int returnVal = 0;
            foreach (ActiveQuest quest in m_activeQuests)
            {
                if (quest.hasAvailableProjectGoal())
                {
                    returnVal++;
                }
            }
            return returnVal;
        }

        public void AddEvergreenNotification()
        {
            for (int i = 0; i < m_activeQuests.Count; i++)
            {
                if (m_activeQuests[i].evergreenQuest != null && m_activeQuests[i].evergreenQuest.absoluteTime)
                {
                    if (m_activeQuests[i].activeGoals.Count > 0 && m_activeQuests[i].activeGoals[0].currentStatus == GoalStatus.Incomplete)
                    {
                        int hour = 0;
                        if (int.TryParse(m_activeQuests[i].activeGoals[0].evergreenGoal.goalHashValue1, out hour))
                        {
                            StarGameManager.Instance.GetComponent<StarNotificationManager>().AddEvergreenNotification(hour - 600);
                        }
                    }
                }
            }
        }

        public void Initialize()
        {
            if(StarProtoBufSerialization.Exists())
            {
                m_saveData = new SSaveData();
                StarProtoBufSerialization.Instance.RegisterAndLoadSaveData("QDSD", "QUEST_MANAGER_DATA", m_saveData);
            }

            for (int counter = 0; counter < m_activeQuests.Count; counter++)
            {
                ActiveQuest nextActiveQuest = m_activeQuests[counter];
                bool foundData = false;
                if (nextActiveQuest.evergreenQuest != null)
                {
                    foundData = true;
                    nextActiveQuest.linkedQuest = nextActiveQuest.evergreenQuest;
                    for (int counter2 = 0; counter2 < nextActiveQuest.activeGoals.Count; counter2++)
                    {
                        nextActiveQuest.activeGoals[counter2].linkedGoal = nextActiveQuest.evergreenQuest.questGoals[counter2];
                    }
                    SetGoalInfo(nextActiveQuest);
                }
                else
                {
                    // try to find its linked quest data...
                    if (!foundData)
                    {
                        for (int counter2 = 0; counter2 < m_quests.Count; counter2++)
                        {
                            if (nextActiveQuest.idHash == gtHelpers.Hash(m_quests[counter2].fileName))
                            {
                                foundData = true;
                                nextActiveQuest.linkedQuest = m_quests[counter2];
                                for (int counter3 = 0; counter3 < nextActiveQuest.activeGoals.Count; counter3++)
                                {
                                    nextActiveQuest.activeGoals[counter3].linkedGoal = m_quests[counter2].questGoals[counter3];
                                }
                                SetGoalInfo(nextActiveQuest);
                                break;
                            }
                        }
                    }
                    // if we still couldn't find any linked data, this quest must've been pulled...
                    if (!foundData)
                    {
                        m_activeQuests.RemoveAt(counter--);
                    }
                }
            }
        }

        protected override void Cleanup()
        {
            m_quests.Clear();
            m_activeQuests.Clear();
            base.Cleanup();
        }

        /// <summary>
        /// Gets a specific QuestData by (name) id.
        /// </summary>
        /// <param name="id">The name of the quest to look for.</param>
        /// <returns>The quest or null.</returns>
        public QuestData GetQuestById(int id)
        {
            for (int counter = 0; counter < m_quests.Count; counter++)
            {
                if (gtHelpers.Hash(m_quests[counter].questName) == id)
                {
                    return m_quests[counter];
                }
            }
            return null;
        }

        /// <summary>
        /// Gets a specific ActiveQuest by (name) id.
        /// </summary>
        /// <param name="id">The name of the quest to look for.</param>
        /// <returns>The quest or null.</returns>
        public ActiveQuest GetActiveQuestById(int id)
        {
            for (int counter = 0; counter < m_activeQuests.Count; counter++)
            {
                if (m_activeQuests[counter].idHash == id)
                {
                    return m_activeQuests[counter];
                }
            }
            return null;
        }

        /// <summary>
        /// Gets whether there the given quest has any rewards to it.
        /// </summary>
        /// <param name="id">Id of the quest you're querying.</param>
        /// <returns>True if the quest has rewards, false otherwise.</returns>
        public bool QuestHasRewards(int id)
        {
            for (int counter = 0; counter < m_quests.Count; counter++)
            {
                if (gtHelpers.Hash(m_quests[counter].questName) == id)
                {
                    return m_quests[counter].successOutcome.outcomeRewards.Count > 0;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the current goal status
        /// </summary>
        /// <param name="questId">Quest id, if known.</param>
        /// <param name="typeHash">The type hash of the goal</param>
        /// <param name="secondaryHash">The type hash of the hashValue1</param>
        /// <returns>The current goal status</returns>
        public GoalStatus GetGoalStatus(int questId, int typeHash, int secondaryHash)
        {
            ActiveQuest foundQuest = null;
            for (int counter = 0; counter < m_activeQuests.Count; counter++)
            {
                if (m_activeQuests[counter].idHash == questId)
                {
                    foundQuest = m_activeQuests[counter];
                    break;
                }
            }
            if (foundQuest == null)
                return GoalStatus.Incomplete;
            for (int counter = 0; counter < foundQuest.activeGoals.Count; counter++)
            {
                if (gtHelpers.Hash(foundQuest.activeGoals[counter].linkedGoal.goalTypeName) == typeHash
                    && gtHelpers.Hash(foundQuest.activeGoals[counter].linkedGoal.goalHashValue1) == secondaryHash)
                {
                    return foundQuest.activeGoals[counter].currentStatus;
                }
            }
            return GoalStatus.Incomplete;
        }

        /// <summary>
        /// Gets the current number of goals complete for the given ActiveQuest.
        /// </summary>
        /// <param name="questId">Id of the active quest.</param>
        /// <returns>The number of goals complete.</returns>
        public int GetNumGoalsCompleted(int questId)
        {
            for (int counter = 0; counter < m_activeQuests.Count; counter++)
            {
                if (m_activeQuests[counter].idHash == questId)
                {
                    int returnVal = 0;
                    for (int counter2 = 0; counter2 < m_activeQuests[counter].activeGoals.Count; counter2++)
                    {
                        if (m_activeQuests[counter].activeGoals[counter2].currentStatus == GoalStatus.Complete)
                        {
                            returnVal++;
                        }
                    }
                    return returnVal;
                }
            }
            return 0;
        }

        /// <summary>
        /// Adds the given quest to the active quest list to start, as given id(hashed (file)name).
        /// </summary>
        /// <param name="id">The id of the quest to start.</param>
        public void StartQuest(int id)
        {
            m_saveData.markForSave = true;
            ActiveQuest questAlreadyActive = GetActiveQuestById(id);
            if (questAlreadyActive != null)
                return;

            // first try to find the quest by name...
            QuestData linkedQuest = GetQuestById(id);
            // if we didn't find it by name, find it by filename...
            if (linkedQuest == null)
            {
                for (int counter = 0; counter < m_quests.Count; counter++)
                {
                    if (gtHelpers.Hash(m_quests[counter].fileName) == id)
                    {
                        linkedQuest = m_quests[counter];
                        break;
                    }
                }
            }
            if (linkedQuest == null)
            {
                return;
            }

            for (int counter = 0; counter < m_activeQuests.Count; counter++)
            {
                if (linkedQuest.fileName.Equals(m_activeQuests[counter].linkedQuest.fileName))
                {
                    return;
                }
            }

            ActiveQuest newQuest = new ActiveQuest();
            newQuest.linkedQuest = linkedQuest;
            if (linkedQuest.fileName.Contains("evergreen"))
            {
                newQuest.evergreenQuest = linkedQuest;
            }
            newQuest.idHash = gtHelpers.Hash(linkedQuest.fileName);
            newQuest.startTime = gtHelpers.GetCurrentTimeSeconds();
            for (int counter = 0; counter < linkedQuest.questGoals.Count; counter++)
            {
                ActiveGoal newGoal = new ActiveGoal();
                newGoal.linkedGoal = linkedQuest.questGoals[counter];
                if (linkedQuest.fileName.Contains("evergreen"))
                {
                    newGoal.evergreenGoal = linkedQuest.questGoals[counter];
                }
                // automatically reveal goals that are to be (immediately) revealed...
                newGoal.currentStatus = (newGoal.linkedGoal.goalRevealIndex < 0 ? GoalStatus.Incomplete : GoalStatus.Hidden);
                newGoal.progressCount = 0;
                newQuest.activeGoals.Add(newGoal);
            }
            SetGoalInfo(newQuest);
            m_activeQuests.Add(newQuest);
            for (int counter = 0; counter < m_questStartCallbacks.Count; counter++)
            {
                m_questStartCallbacks[counter].Invoke(newQuest);
            }
            for (int counter = 0; counter < m_saveTriggerCallbacks.Count; counter++)
            {
                m_saveTriggerCallbacks[counter].Invoke();
            }
        }

        /// <summary>
        /// Handles  a quest outcome.
        /// </summary>
        /// <param name="outcome">The outcome to handle.</param>
        public void HandleOutcome(QuestOutcome outcome, ActiveQuest quest)
        {
            for (int counter = 0; counter < outcome.outcomeVarChanges.Count; counter++)
            {
                for (int counter3 = 0; counter3 < m_varAdjustCallbacks.Count; counter3++)
                {
                    m_varAdjustCallbacks[counter3].Invoke(outcome.outcomeVarChanges[counter]);
                }
            }
            for (int counter = 0; counter < outcome.outcomeRewards.Count; counter++)
            {
                for (int counter3 = 0; counter3 < m_rewardCallbacks.Count; counter3++)
                {
                    m_rewardCallbacks[counter3].Invoke(outcome.outcomeRewards[counter]);
                }

                StarAnalyticsEvents.SourceEvent(outcome.outcomeRewards[counter].rewardId, "todo", quest.linkedQuest.fileName,
                    outcome.outcomeRewards[counter].rewardAmount);
            }
            for (int counter = 0; counter < outcome.outcomeEvents.Count; counter++)
            {
                if (gtHelpers.Hash(outcome.outcomeEvents[counter].eventType) == gtHelpers.Hash("TODO"))
                {
                    StartQuest(gtHelpers.Hash(outcome.outcomeEvents[counter].eventParams[0]));
                    for (int counter2 = 0; counter2 < m_saveTriggerCallbacks.Count; counter2++)
                    {
                        m_saveTriggerCallbacks[counter2].Invoke();
                    }
                }
                else
                {
                    for (int counter3 = 0; counter3 < m_eventCallbacks.Count; counter3++)
                    {
                        m_eventCallbacks[counter3].Invoke(outcome.outcomeEvents[counter]);
                    }
                }
            }
        }

        /// <summary>
        /// Checks the given goal information against active quests and updates goals as needed.
        /// </summary>
        /// <param name="typeId">The id of the goaltype you want to check.</param>
        /// <param name="dataHash1">Most likely the room name.</param>
        /// <param name="dataHash2">Possibly something subname related.</param>
        /// <param name="rangeValue">Some goals (ie. relationship) have ranged values to compare against. 0 means ignore this comparison.</param>
        public void GoalProgressCheck(int typeId, int dataHash1, int dataHash2 = 0, int rangeValue = 0)
        {
            for (int counter = m_activeQuests.Count-1; counter >= 0; counter--)
            {
                ActiveQuest checkQuest = m_activeQuests[counter];
                for (int counter2 = 0; counter2 < checkQuest.activeGoals.Count; counter2++)
                {
                    ActiveGoal checkGoal = checkQuest.activeGoals[counter2];
                    // only check incomplete OR hidden goals...
                    if (checkGoal.currentStatus == GoalStatus.Incomplete || checkGoal.currentStatus == GoalStatus.Hidden)
                    {
                        // if our goalType and hashValue1 match...
                        if (gtHelpers.Hash(checkGoal.linkedGoal.goalTypeName) == typeId 
                            && gtHelpers.Hash(checkGoal.linkedGoal.goalHashValue1) == dataHash1)
                        {
                            // if we don't have a hashValue2, or it matches...
                            if (checkGoal.linkedGoal.goalHashValue2.Length == 0 || (checkGoal.linkedGoal.goalHashValue2.Length > 0 
                                && gtHelpers.Hash(checkGoal.linkedGoal.goalHashValue2) == dataHash2))
                            {
                                // and the range check value is within range...
                                if (checkGoal.linkedGoal.goalValueRangeMin == 0 
                                    || (checkGoal.linkedGoal.goalValueRangeMin > 0 
                                    && checkGoal.linkedGoal.goalValueRangeMin <= rangeValue))
                                {
                                    if (checkGoal.linkedGoal.goalValueRangeMax == 0
                                        || (checkGoal.linkedGoal.goalValueRangeMax > 0
                                        && checkGoal.linkedGoal.goalValueRangeMax >= rangeValue))
                                    {
                                        m_saveData.markForSave = true;
                                        checkGoal.progressCount++;
                                        if (checkGoal.progressCount >= checkGoal.linkedGoal.goalCompletionRequirement)
                                        {
                                            CompleteGoal(checkQuest, checkGoal);
                                        }
                                        for (int counter3 = 0; counter3 < m_saveTriggerCallbacks.Count; counter3++)
                                        {
                                            m_saveTriggerCallbacks[counter3].Invoke();
                                        }
                                    }
                                }
                            }
                        }
                        // then bail out of the full loop here...
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Specific time evaluator call, required cause time doesn't have to increment via a normal method call.
        /// </summary>
        public void CheckGoalTimeProgress(ActiveQuest checkQuest, ActiveGoal timeGoal)
        {
            if (timeGoal.linkedGoal.goalTypeName == "time")
            {
                timeGoal.progressCount ++;
                if (timeGoal.progressCount >= timeGoal.linkedGoal.goalCompletionRequirement)
                {
                    CompleteGoal(checkQuest, timeGoal);
                }
                for (int counter3 = 0; counter3 < m_saveTriggerCallbacks.Count; counter3++)
                {
                    m_saveTriggerCallbacks[counter3].Invoke();
                }
            }
        }

        public void CompleteGoal(ActiveQuest activeQuest, ActiveGoal goal)
        {
            m_saveData.markForSave = true;
            HandleOutcome(goal.linkedGoal.goalCompletionOutcome, activeQuest);
            for (int counter1 = 0; counter1 < m_goalCompleteCallbacks.Count; counter1++)
            {
                m_goalCompleteCallbacks[counter1].Invoke(goal);
            }
            goal.currentStatus = GoalStatus.Complete;

            // check if all goals in the quest are now complete...
            if (GetNumGoalsCompleted(activeQuest.idHash) >= activeQuest.activeGoals.Count)
            {
                for (int counter1 = 0; counter1 < m_questCompleteCallbacks.Count; counter1++)
                {
                    m_questCompleteCallbacks[counter1].Invoke(activeQuest);
                }
            }
        }

        /// <summary>
        /// Collect the given quest.
        /// </summary>
        /// <param name="questId">The id of the quest to collect.</param>
        public void CollectQuest(int questId)
        {
            m_saveData.markForSave = true;
            ActiveQuest questAlreadyActive = null;
            for (int counter = 0; counter < m_activeQuests.Count; counter++)
            {
                if (questId == m_activeQuests[counter].idHash)
                {
                    questAlreadyActive = m_activeQuests[counter];
                    break;
                }
            }
            if (questAlreadyActive == null 
                || GetNumGoalsCompleted(questAlreadyActive.idHash) < questAlreadyActive.activeGoals.Count)
                return;

            // look up the quest, do a collect operation, so remove it from the array and handle its complete outcome...
            // do an outcome execution...
            HandleOutcome(questAlreadyActive.linkedQuest.successOutcome, questAlreadyActive);
            for (int counter1 = 0; counter1 < m_questCollectedCallbacks.Count; counter1++)
            {
                m_questCollectedCallbacks[counter1].Invoke(questAlreadyActive);
            }
            // remove it!
            m_activeQuests.Remove(questAlreadyActive);

            for (int counter = 0; counter < m_saveTriggerCallbacks.Count; counter++)
            {
                m_saveTriggerCallbacks[counter].Invoke();
            }
        }

        /// <summary>
        /// Resets a goal to default.
        /// </summary>
        /// <param name="questId">The id of the quest in which you want to reset a goal.</param>
        /// <param name="typeId">The id of the goaltype in which you want to reset.</param>
        /// <param name="dataHash">The id of the hashValue1 goal in which you want to reset.</param>
        public void ResetGoal(int questId, int typeId, int dataHash)
        {
            m_saveData.markForSave = true;
            for (int fActiveArrayCount = 0; fActiveArrayCount < m_activeQuests.Count; fActiveArrayCount++)
            {
                if (m_activeQuests[fActiveArrayCount].idHash == questId)
                {
                    for (int fGoalArrayCount = 0; fGoalArrayCount < m_activeQuests[fActiveArrayCount].activeGoals.Count; fGoalArrayCount++)
                    {
                        if (gtHelpers.Hash(m_activeQuests[fActiveArrayCount].activeGoals[fGoalArrayCount].linkedGoal.goalTypeName) == typeId
                            && gtHelpers.Hash(m_activeQuests[fActiveArrayCount].activeGoals[fGoalArrayCount].linkedGoal.goalHashValue1) == dataHash)
                        {
                            m_activeQuests[fActiveArrayCount].activeGoals[fGoalArrayCount].currentStatus = GoalStatus.Incomplete;
                            m_activeQuests[fActiveArrayCount].activeGoals[fGoalArrayCount].progressCount = 0;
                            for (int fCallbackArrayCount = 0; fCallbackArrayCount < m_goalResetCallbacks.Count; fCallbackArrayCount++)
                            {
                                m_goalResetCallbacks[fCallbackArrayCount].Invoke(m_activeQuests[fActiveArrayCount].activeGoals[fGoalArrayCount]);
                            }
                            for (int counter = 0; counter < m_saveTriggerCallbacks.Count; counter++)
                            {
                                m_saveTriggerCallbacks[counter].Invoke();
                            }
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the number of seconds left in the given active quest.
        /// </summary>
        /// <param name="quest">The Active quest to check against.</param>
        /// <returns>uint.MaxValue if the active quest is invalid or it does not have a time limit, else the number of seconds remaining.</returns>
        public uint GetQuestTimeRemaining(ActiveQuest quest)
        {
            if (quest == null) return uint.MaxValue;
            int completeGoals = 0;
            for (int counter = 0; counter < quest.activeGoals.Count; counter++)
            {
                if (quest.activeGoals[counter].currentStatus == GoalStatus.Complete)
                {
                    completeGoals++;
                }
            }
            // then there is no time limit, ignore it...
            if (quest.linkedQuest.failTime == 0 || completeGoals >= quest.activeGoals.Count)
            {
                return uint.MaxValue;
            }
            uint currentTime = gtHelpers.GetCurrentTimeSeconds();
            if (quest.linkedQuest.absoluteTime)
            {
                // if the current time is already past this quest's failCheck time, then its expired...
                if (currentTime >= (uint)quest.linkedQuest.failTime)
                {
                    return 0;
                }
                return (uint)quest.linkedQuest.failTime - currentTime;
            }
            else
            {
                // if the current time is already past this quest's failCheck time, then its expired...
                if (currentTime >= (uint)quest.startTime + (uint)quest.linkedQuest.failTime)
                {
                    return 0;
                }
                return quest.startTime + (uint)quest.linkedQuest.failTime - currentTime;
            }
        }

        /// <summary>
        /// Checks any active quests to see if they currently have a time limit. If they do and the current time is greater than the totalAmount, they fail.
        /// </summary>
        public void CheckQuestExpiries()
        {
            for (int counter = 0; counter < m_activeQuests.Count; counter++)
            {
                ActiveQuest activeQuest = m_activeQuests[counter];
                if (GetQuestTimeRemaining(activeQuest) == 0u)
                {
                    FailQuest(activeQuest);
                    counter--;
                }
            }
        }

        /// <summary>
        /// Fail an active quest and handle the fail outcome, removing it from the active status.
        /// </summary>
        /// <param name="quest">Fail active quest.</param>
        private void FailQuest(ActiveQuest quest)
        {
            HandleOutcome(quest.linkedQuest.failOutcome, quest);
            m_saveData.markForSave = true;
            for (int counter = 0; counter < m_questFailedCallbacks.Count; counter++)
            {
                m_questFailedCallbacks[counter].Invoke(quest);
            }
            
            m_activeQuests.Remove(quest);
            for (int counter = 0; counter < m_saveTriggerCallbacks.Count; counter++)
            {
                m_saveTriggerCallbacks[counter].Invoke();
            }
        }

        /// <summary>
        /// Gets the seconds remaining for a particular goal.
        /// </summary>
        /// <param name="goal">The goal to get the time remaining in.</param>
        /// <param name="StartTime">The start time of the quest this goal belongs to.</param>
        /// <returns>uint.MaxValue if the active quest is invalid or it does not have a time limit, else the number of seconds remaining.</returns>
        public uint GetGoalTimeRemaining(ActiveGoal goal, uint StartTime)
        {
            if (goal == null) return uint.MaxValue;
            if (goal.currentStatus == GoalStatus.Complete || !goal.linkedGoal.goalTypeName.Equals("time")) return uint.MaxValue;
            uint currentTime = gtHelpers.GetCurrentTimeSeconds() - StartTime;
            uint targetTime = 0;
            if (uint.TryParse(goal.linkedGoal.goalHashValue1, out targetTime))
            {
                if (currentTime >= targetTime)
                    return 0;
                return targetTime - currentTime;
            }
            return uint.MaxValue;
        }

        /// <summary>
        /// Iterates over all the time goals and checks to see whether they should be marked succeeded, failed, or left alone.
        /// </summary>
        public void CheckTimeGoals()
        {
            for (int counter = 0; counter < m_activeQuests.Count; counter++)
            {
                ActiveQuest activeQuest = m_activeQuests[counter];
                for (int counter2 = 0; counter2 < activeQuest.activeGoals.Count; counter2++)
                {
                    if (activeQuest.activeGoals[counter2].currentStatus == GoalStatus.Incomplete)
                    {
                        uint newTime = GetGoalTimeRemaining(activeQuest.activeGoals[counter2], activeQuest.startTime);
                        if (newTime == 0)
                        {
                            // special case for a phone call time goal, since we need to immediately have the call triggered for the player
                            //  instead of polling for the goal...
                            if (activeQuest.activeGoals[counter2].linkedGoal.goalTypeName.Equals("time")
                                && gtHelpers.Hash(activeQuest.activeGoals[counter2].linkedGoal.goalHashValue2) == gtHelpers.Hash("phone_call")
                                && !gtVariableTable.ValueExists(activeQuest.linkedQuest.fileName + "_call"))
                            {
                                gtVariableTable.SetValue(activeQuest.linkedQuest.fileName + "_call", 1);
                            }

                            gtSingleton<QuestDataManager>.Instance.CheckGoalTimeProgress(activeQuest, activeQuest.activeGoals[counter2]);
                        }
                        // we've found an incomplete goal, there is only ever one at a time for this...
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Goes through the list of active quests and raises the quest complete callbacks for any whose goals are all complete.
        /// </summary>
        public void CheckCompletedQuests()
        {
            for (int counter = 0; counter < m_activeQuests.Count; counter++)
            {
                ActiveQuest activeQuest = m_activeQuests[counter];
                if (GetNumGoalsCompleted(activeQuest.idHash) >= activeQuest.activeGoals.Count)
                {
                    for (int counter2 = 0; counter2 < m_questCompleteCallbacks.Count; counter2++)
                    {
                        m_questCompleteCallbacks[counter2].Invoke(activeQuest);
                    }
                }
            }
        }

        public static void SetGoalInfo(ActiveQuest p_Quest)
        {
            m_saveData.markForSave = true;
            string lastTimeSeconds = string.Empty;
            for (int counter = p_Quest.activeGoals.Count - 1; counter >= 0; counter--)
            {
                // check if we have a project time goal, need to load time seconds data from the actual data...
                if (p_Quest.activeGoals[counter].linkedGoal.goalTypeName.Equals("time") &&
                    p_Quest.activeGoals[counter].linkedGoal.goalHashValue1.Equals("project_time"))
                {
                    p_Quest.activeGoals[counter].linkedGoal.goalHashValue1 = lastTimeSeconds;
                }

                // check if we have a project goal, need to load the real name...
                if (p_Quest.activeGoals[counter].linkedGoal.goalTypeName.Equals("project"))
                {
                    p_Quest.activeGoals[counter].linkedGoal.goalHashValue1 = gtVariableTable.FillInString(p_Quest.activeGoals[counter].linkedGoal.goalHashValue1);

                    SProjectDef def = ProjectManager.Instance.GetProjectDefByName(gtHelpers.Hash(p_Quest.activeGoals[counter].linkedGoal.goalHashValue1));
                    SProjectRole role = ProjectManager.Instance.GetRoleById(def.roleName);
                    lastTimeSeconds = role.timeSeconds.ToString();
                }
            }
        }

        public void FailQuestAssociatedWithProject(string projectName)
        {
            for (int i = 0; i < m_activeQuests.Count; i++)
            {
                ActiveQuest activeQuest = m_activeQuests[i];
                bool shouldFail = false;
                for (int j = 0; j < activeQuest.activeGoals.Count; j++)
                {
                    ActiveGoal activeGoal = activeQuest.activeGoals[j];
                    if (activeGoal.linkedGoal.goalTypeName != "project")
                        continue;
                    if (activeGoal.linkedGoal.goalHashValue1 == projectName)
                    {
                        shouldFail = true;
                        break;
                    }
                }
                if (shouldFail)
                {
                    FailQuest(activeQuest);
                    i--;
                }
            }
        }

        public static void finishTask(QuestEventData eventData = null)
        {
            if (gtSingleton<QuestDataManager>.Exists() && eventData != null)
            {
                gtSingleton<QuestDataManager>.Instance.GoalProgressCheck(
                    gtHelpers.Hash("chat_task")
                    , gtHelpers.Hash(eventData.eventParams[0]), 0, 0);

                StarGameManager.Instance.DemandSave(false);
            }
        }

        public static void finishTimer(QuestEventData eventData)
        {
            gtVariableTable.RemoveValue(eventData.eventParams[0] + "_call");
            for (int i = 0; i < gtSingleton<QuestUIManager>.Instance.m_goals.Count; i++)
            {
                if (gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.linkedQuest.fileName == eventData.eventParams[0])
                {
                    for (int j = 0; j < gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.activeGoals.Count; j++)
                    {
                        if (gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.activeGoals[j].linkedGoal.goalTypeName.Equals("time")
                            && gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.activeGoals[j].currentStatus != GoalStatus.Complete)
                        {
                            gtSingleton<QuestDataManager>.Instance.CompleteGoal(gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData, gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.activeGoals[j]);
                            break;
                        }
                    }
                }
            }
        }

        public static void TODOEvent(QuestEventData eventData)
        {
            if (gtSingleton<QuestDataManager>.Exists())
            {
                gtSingleton<QuestDataManager>.Instance.StartQuest(gtHelpers.Hash(eventData.eventParams[0]));
            }
        }
    }
}
