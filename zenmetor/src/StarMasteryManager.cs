using UnityEngine;
using System.Collections.Generic;
using pellaNo;
using pellaNo.GameSystems;
using pellaNo.Objects;
using pellaNo.Manager;

// Tracks a player's progress through Mastery trees, each made of levels that require a number of points and grant rewards.
 
public class StarMasteryManager : gtStaticComponent<StarMasteryManager> {

    // Provide a way to award points toward any given Mastery Type on the fly.
    // When we add points in this manner we determine the level that those points represent and this triggers a UI update.
    
    // Mastery Reference Nodes
    [System.Serializable]
    public class PlayerMastery
    {
        public int                  numPoints;
        public int                  currentLevel;
        public MasteryDef           mastery;
    }
    
    [System.Serializable]
    public class MasteryLevel
    {
        public int                  pointsRequired;
        public string               description;
        public Cost[]               rewards;
    }
    
    [System.Serializable]
    public class MasteryDef
    {
        public string               name;
        public List<MasteryLevel>   levels = new List<MasteryLevel>();
    }

	public List<MasteryDef> masteries = new List<MasteryDef>();

    public static readonly string kMasteryManagerTypeId = "MMSD";
    public static readonly string kMasteryManagerName = "mastery_manager";
    public static readonly int kMasteryManagerVersion = 1;
    //--------------------------------------------------------------------------------
    // SSaveData
    //--------------------------------------------------------------------------------
    [System.Serializable]
    private class SSaveData
    {
        public List<PlayerMastery> playerMasteries = new List<PlayerMastery>();
        public BlErrorCode SerializeOut(gtBuffer buffer)
        {
            buffer.AppendValue(playerMasteries.Count);
            for (int i = 0; i < playerMasteries.Count; i++){
                // number of points
                buffer.AppendValue(playerMasteries[i].numPoints);
                // mastery hash
                buffer.AppendValue(gtHelpers.Hash(playerMasteries[i].mastery.name));
            }

            return BlErrorCode.kSuccess;
        }

        public BlErrorCode SerializeIn(gtBuffer buffer)
        {
            int numPlayerMasteries = buffer.ReadInt32();
            for(int i = 0; i < numPlayerMasteries; i++)
            {
                int numPoints = buffer.ReadInt32();
                int masteryHash = buffer.ReadInt32();
                
                PlayerMastery playerMastery = new PlayerMastery();
                playerMastery.numPoints = numPoints;
                playerMastery.mastery = gtStaticComponent<StarMasteryManager>.Instance.GetMasteryDef(masteryHash);
                if(playerMastery.mastery == null)
                {
                    continue;
                }
                playerMastery.currentLevel = gtStaticComponent<StarMasteryManager>.Instance.GetMasteryLevel(playerMastery);
                playerMasteries.Add(playerMastery);
            }
            return BlErrorCode.kSuccess;
        }
    }

    private SSaveData m_saveData;

    //--------------------------------------------------------------------------------
    // OnStart
    //--------------------------------------------------------------------------------
    protected override void OnStart()    // called at start, but after other Objects are Initialized
    {
        // If we don't have a save game, initialize it with brand new data.
        if (!gtStaticComponent<gtSerializationManager>.Exists())
        {
            m_saveData = new SSaveData();
        }
    }
    
    //--------------------------------------------------------------------------------
    // AwardMastery
    //--------------------------------------------------------------------------------
    public void AwardMastery(string name, int amount)
    {
        PlayerMastery playerMastery = GetPlayerMastery(name);
        // Entry must not have existed. Create  new one as long at there is a valid mastery
        if(playerMastery == null)
        {
            playerMastery = new PlayerMastery();
            playerMastery.numPoints = 0;
            playerMastery.currentLevel = 0;
            playerMastery.mastery = GetMasteryDef(name);
            // If we couldn't find the def bail out and don't add data.
            if(playerMastery.mastery == null)
            {
                return;
            }
            
            m_saveData.playerMasteries.Add(playerMastery);
        }
        // no need to add more if we're already at the end
        if(PlayerMasteryAtMax(playerMastery))
        {
            return;
        }
            // add the new points
        playerMastery.numPoints += amount;
        // update the mastery level
        int newLevel = GetMasteryLevel(playerMastery);
        // Notify if what we've earned points in has broken into a new level.
        if(newLevel > playerMastery.currentLevel)
        {
            playerMastery.currentLevel = newLevel;
            StarDialogManager.Instance.Show();
        }
    }

    //--------------------------------------------------------------------------------
    // GenerateLevelRewards
    //--------------------------------------------------------------------------------
    private void GenerateLevelRewards(object data)
    {
        MasteryLevel masteryLevel = (MasteryLevel)data;
        
        // Award each of our rewards
        for(int i = 0; i < masteryLevel.rewards.Length; i++)
        {
            if(gtStaticComponent<gtRewardManager>.Exists())
            {
                int type = gtHelpers.Hash(masteryLevel.rewards[i].costType);
                int amount = masteryLevel.rewards[i].amount;
                gtStaticComponent<gtRewardManager>.Instance.GenerateReward(Vector2.zero, type, amount, -1);
            }
        }
		StarDialogManager.Instance.Hide();
    }

    //--------------------------------------------------------------------------------
    // GetMasteryLevel
    //--------------------------------------------------------------------------------
    private int GetMasteryLevel(PlayerMastery playerMastery)
    {
        List<MasteryLevel> levels = playerMastery.mastery.levels;
        for(int i = 0; i < levels.Count; i++)
        {
            if(levels[i].pointsRequired > playerMastery.numPoints)
            {
                // The first mastery starts with level 1... so the i levels before this one are reached. This is for 
                // Player Mastery objects. Not the defs.
                return i;
            }
        }
        
        return levels.Count;
    }

    //--------------------------------------------------------------------------------
    // PlayerMasteryAtMax
    //--------------------------------------------------------------------------------
    private bool PlayerMasteryAtMax(PlayerMastery playerMastery)
    {
        return playerMastery.currentLevel == playerMastery.mastery.levels.Count;
    }

    //--------------------------------------------------------------------------------
    // GetPlayerMastery
    //--------------------------------------------------------------------------------
    private PlayerMastery GetPlayerMastery(string name)
    {
        for(int i = 0; i < m_saveData.playerMasteries.Count; i++)
        {
            if(m_saveData.playerMasteries[i].mastery.name == name)
            {
                return m_saveData.playerMasteries[i];
            }
        }
        return null;
    }

    //--------------------------------------------------------------------------------
    // GetMasteryDef
    //--------------------------------------------------------------------------------
    private MasteryDef GetMasteryDef(string name){
        return GetMasteryDef(gtHelpers.Hash(name));
    }
    private MasteryDef GetMasteryDef(int nameHash)
    {
        for(int i = 0; i < masteries.Count; i++)
        {
            if(gtHelpers.Hash(masteries[i].name) == nameHash)
            {
                return masteries[i];
            }
        }
        return null;
    }
}
