/*
 * Connects quest rewards to the reward spawner. Quest rewards spawn near the lower-right of the
 * screen, event rewards spawn at the scene camera's position, and "inspiration" rewards are
 * dropped while the variable "recording_started" equals 1.
 */
using System;
using UnityEngine;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;

public class StarRewardManager : gtRewardManager
{
    void Start()
    {
        if(gtSingleton<QuestDataManager>.Exists())
        {
            // Registers the callback only when the quest data manager already exists when this
            // component starts.
            gtSingleton<QuestDataManager>.Instance.AddRewardCallback(GenerateQuestReward);
        }
    }

    public void GenerateQuestReward(QuestRewardData reward)
    {
        // The spawn point is 200 pixels in from the right edge and 200 pixels up from the bottom,
        // converted to world space.
        Vector3 spawnPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width - 200, 200));
        GenerateReward(spawnPos, reward.rewardId.Hash(), reward.rewardAmount);
    }

    public override void GenerateReward(Vector2 position, int rewardType, int amount, int npcIndex = -1)
    {
        if(rewardType == "inspiration".Hash() && gtVariableTable.GetValue("recording_started") == 1)
        {
            return;
        }

        base.GenerateReward(position, rewardType, amount, npcIndex);
    }

    /// <summary>
    /// The event's first parameter names the reward. The second is parsed as the amount, and
    /// Int32.Parse throws on text that is not a number.
    /// </summary>
    public static void giveReward(QuestEventData eventData)
    {
        gtStaticComponent<gtRewardManager>.Instance.GenerateReward(SceneCamera.Instance.transform.position, eventData.eventParams[0],
            Int32.Parse(eventData.eventParams[1]));
    }
}
