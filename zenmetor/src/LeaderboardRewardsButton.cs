/*
 * Describes a leaderboard bracket and its reward tiers as plain records. The bracket's properties
 * resolve their key fields at read time through pellaNo.gtVariableTable: one builds a localization
 * key, one looks up tier records in the leaderboard_rewards_data list, and one converts the color
 * name.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class LeaderboardDataSchema
{
    public string key;
    public string rewardTierKeys;
    public string colorKey;

    public string LocalizedName
    {
        get
        {
            string key = string.Format("leaderboard_bracket_{0}_name", this.key);
            return pellaNo.gtVariableTable.GetStringWithFailedLoc(key);
        }
    }

    public List<LeaderboardRewardDataSchema> RewardTiers
    {
        get
        {
            if (string.IsNullOrEmpty(rewardTierKeys))
            {
                return new List<LeaderboardRewardDataSchema>();
            }

            // A new list is built on every read. For rewardTierKeys "a,b" it looks up records a
            // and b by key, and skips keys with no record. Split does not trim, so "a, b" looks up
            // " b".
            List<LeaderboardRewardDataSchema> tiers = new List<LeaderboardRewardDataSchema>();
            string[] splitKeys = rewardTierKeys.Split(',');
            foreach (string splitKey in splitKeys)
            {
                LeaderboardRewardDataSchema tier = pellaNo.gtVariableTable.ListManager.GetRecord<LeaderboardRewardDataSchema>("leaderboard_rewards_data", "key", splitKey);
                if (tier != null)
                {
                    tiers.Add(tier);
                }
            }

            return tiers;
        }
    }

    public Color Color
    {
        get
        {
            return ColorUtil.ConvertColorNameToColor(colorKey);
        }
    }
}

public class LeaderboardRewardDataSchema
{
	public string key;
	/// <summary>
	/// LeaderboardRewardsTierUI reads a rankMax of -1 as an open-ended tier.
	/// </summary>
	public int rankMin;
	public int rankMax;
	public string currencyName;
	public int currencyAmount;
}
