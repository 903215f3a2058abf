/*
 * Computes sales from the player's fans and XP and from guest NPCs' fans, style and relationship
 * level. GetSalesForProject adds the player's base sales to the summed NPC sales and scales the
 * total by project weight and performance. Base sales are 20% of current fans plus an XP bonus,
 * interpolated within a per-level table that is loaded from the "song_bonus:level_bonus" list on
 * first use.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class StarSongSales {
	
	/// <summary>
	/// Stays empty until the first GetPlayerXPBonus; it is indexed by player level, with levels
	/// past the end clamped to the last entry.
	/// </summary>
	private static int[] m_ExperienceTable = new int[0];
	
	public static int GetSalesForProject( float p_ProjectWeight, float p_ProjectPerformance, List<string> p_GuestNames )
	{
		float fans = 0.0f;
		
		float curSales = GetPlayerBaseSales();
		
		fans += curSales;
		
		fans += GetNpcSalesForProject(curSales, p_GuestNames);
		// Truncated after scaling: 1000 total fans at weight 1.5 and performance 0.8 give 1200.
		return (int)(fans*p_ProjectWeight*p_ProjectPerformance);
	}
	
	
	public static int GetNpcSalesForProject( float playerSales, List<string> p_GuestNames )
	{
		float fans = 0.0f;
		for(int i=0;i<p_GuestNames.Count;i++)
		{
			fans += GetNPCSales(p_GuestNames[i], playerSales);
		}
		
		// Each guest's float sales are summed first and truncated only once.
		return (int)fans;
	}
	
	public static float GetNPCSales( string p_GuestName, float p_PlayerSales )
	{
		var contactMan = StarGameManager.Instance.GetComponent<StarContactManager>() as StarContactManager;
		var npcMan = StarGameManager.Instance.GetComponent<StarNPCManager>() as StarNPCManager;
		
		var myFriends = new List< StarContactManager.ContactDefinition >( contactMan.contactsList );
		int i;	//This is not an unintentional converstion to c++ style.
		// Contacts not yet met (index -1) are skipped; a guest matches by full name or by the
		// number after "npc_specific_".
		for(i=0;i<myFriends.Count;i++) {
            if ( myFriends[i].npcIndex == -1 )
                continue; // Only check already met NPCs
			if(npcMan.npcList[myFriends[i].npcIndex].GetFullName() == p_GuestName )
				break;
			else {
				if( p_GuestName.Contains( "npc_specific_" ) ) {
					// The text after the prefix must parse as an integer, or int.Parse throws.
					int guestIndex = int.Parse( p_GuestName.Substring( "npc_specific_".Length ) );
					if ( (myFriends[i].npcIndex < npcMan.npcList.Count) && myFriends[i].npcIndex == guestIndex )
						break;
				}
			}
		}
		// A guest with no matching contact adds no sales.
		if(i==myFriends.Count)//return base sales
			return 0; //player doesn't have guest NPC as a filled contact
		
		//get guest and actor data
		float relationshipNumber = myFriends[i].GetRelationshipLevelIndex();
		
		// Each relationship level adds 0.2 to the multiplier.
		float relationshipMod = relationshipNumber*0.2f;

		float style = npcMan.npcList[myFriends[i].npcIndex].style;
		
		//get sales ready
		float styleMod = 0.4f 
		               + StarUtilities.Get30StyleMod(style) 
		               + StarUtilities.Get120StyleMod(style) 
		               + StarUtilities.Get300StyleMod(style) 
		               + StarUtilities.Get700StyleMod(style) 
		               + StarUtilities.Get1200StyleMod(style);
		
		float npcScaleSales = npcMan.npcList[myFriends[i].npcIndex].GetFans();
		
		//make it scale to player sales
		float baseMod = npcScaleSales * 0.05f;
		
		float sales = baseMod * styleMod * relationshipMod;
		//sales if player has 0 sales
		float max = baseMod*2;
		// NPC fans of 2000 give baseMod 100 and max 200; with styleMod 1.0 and level 3, sales are
		// 60. Player sales of 0 give 12, 100 give 36, and 200 or more give 60; the result is never
		// below 3.
		return Mathf.Max( 3.0f, Mathf.Lerp( sales*0.2f, sales, Mathf.InverseLerp( 0.0f, max, p_PlayerSales ) ) );
	}
	
	public static float GetPlayerBaseSales() {
        // For example, 500 fans and a bonus of 40 give 140.
        float sales = StarPlayerInfo.Instance.m_CurFans*0.2f 
                    + GetPlayerXPBonus();
        return sales;
	}
	
	public static float GetPlayerXPBonus()
	{
		if( m_ExperienceTable.Length == 0 )
			SetTable();
		
		// The table value for the current level is the starting bonus.
		int startIndex = m_ExperienceTable[(StarPlayerInfo.Instance.m_CurLevel > m_ExperienceTable.Length-1)?m_ExperienceTable.Length-1:StarPlayerInfo.Instance.m_CurLevel];
		// With a nonzero goal, the floored fraction of the gap to the next level's value is added:
		// values 40 and 60 with 150 of 200 XP give 40 + 15 = 55.
		if(StarGameManager.Instance.m_Player.m_GoalXP != 0)
		{
			float xpPercentage = (float)StarPlayerInfo.Instance.m_CurXP/(float)StarGameManager.Instance.m_Player.m_GoalXP;
			
			int nextIndex = (StarPlayerInfo.Instance.m_CurLevel+1 > m_ExperienceTable.Length-1)?m_ExperienceTable.Length-1:StarPlayerInfo.Instance.m_CurLevel+1;
			float distBetween = (float)m_ExperienceTable[nextIndex]-startIndex;
			return (int)startIndex + (float)Mathf.Floor(distBetween*xpPercentage);
		}
		else
			return (int)startIndex;
	}
	
	private static void SetTable()
	{
        // Each list item must parse as an integer, or int.Parse throws.
        int levelBonusCount = pellaNo.gtVariableTable.ListManager.GetListSize( "song_bonus:level_bonus" );
        
        List<int> tempTab = new List<int>();
        for( int i=0; i<levelBonusCount; ++i) {
            tempTab.Add( int.Parse( pellaNo.gtVariableTable.ListManager.GetItemAtIndex( "song_bonus:level_bonus", i ) ) );
        }
        m_ExperienceTable = tempTab.ToArray();
	}
}
