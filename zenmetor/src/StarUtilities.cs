/*
 * Static helpers for the fame rank table, charm prices, fan counts, style modifiers and number and
 * time formatting. FameRanksValues holds fame cutoffs, and the searches here expect them in
 * ascending order; FameRanksFanValues holds a fan count per rank. Both static lists must be filled
 * before the rank, percent, fan and FameAddAmount helpers are called, since those index into them
 * directly. GetNumFans interpolates between the fan counts around the current rank, and GetNumFame
 * inverts it by bisection. GetCharmCost reads its thresholds and costs from variable table lists.
 */
using UnityEngine;
using pellaNo;
using System;
using System.Collections.Generic;
using pellaNo.UI;
using AppProtos;

using pellaNo.Manager;

public class StarUtilities
{
    // The IAP store tab StarGameManager.iapStoreContext opens, by its index among the store's tabs.
    public enum StoreType { GEMS, CASH, ENERGY }

    public static List<float> FameRanksValues = new List<float>();
    public static List<string> FameRanksName = new List<string>();
    public static List<int> FameRanksFanValues = new List<int>();
    
    public static void PrintFameValues(string preText)
    {
    }
    
    /// <summary>
    /// Joins FameRanksValues with ", " (e.g. "0, 100, 300"). The two helpers below do the same for
    /// the name and fan lists, and an empty list gives an empty string.
    /// </summary>
    public static string PrintFameRanksValuesHelper(List<float> list)
    {
        string firstLine = string.Empty;
        
        for (int i = 0; i < FameRanksValues.Count; i++)
        {
            firstLine += FameRanksValues[i];
            if (i != FameRanksValues.Count - 1)
            {
                firstLine += ", ";
            }
        }
        return firstLine;
    }
    
    public static string PrintFameRanksNameHelper(List<string> list)
    {
        string firstLine = string.Empty;
        
        for (int i = 0; i < FameRanksName.Count; i++)
        {
            firstLine += FameRanksName[i];
            if (i != FameRanksName.Count - 1)
            {
                firstLine += ", ";
            }
        }
        return firstLine;
    }
    
    public static string PrintFameRanksFanValuesHelper(List<int> list)
    {
        string firstLine = string.Empty;
        
        for (int i = 0; i < FameRanksFanValues.Count; i++)
        {
            firstLine += FameRanksFanValues[i];
            if (i != FameRanksFanValues.Count - 1)
            {
                firstLine += ", ";
            }
        }
        return firstLine;
    }
    
    public static int GetListMaxFameRank()
    {
        return FameRanksValues.Count - 4;
    }
    
    public static float GetMaxFame()
    {
        return FameRanksValues[FameRanksValues.Count - 1];
    }
    
    public static float GetFameCutoffForRank(int rank)
    {
        // A rank equal to the list's count maps to a cutoff of 0.
        if (rank == FameRanksValues.Count)
        {
            return 0f;
        }
        return FameRanksValues[rank];
    }
    
    public static int GetPreviousFameRankIndex(float val)
    {
        // Finds the last cutoff not above val, clamped to 0; e.g. with cutoffs [0, 100, 300] and
        // val 150 the loop stops at 2 and returns 1.
        int i = 0;
        for (; i < FameRanksValues.Count; i++)
        {
            if (FameRanksValues[i] > val)
            {
                break;
            }
        }
        return Mathf.Max(i-1, 0);
    }
    
    public static int GetNextFameRankIndex(float val)
    {
        int i = 0;
        for (; i < FameRanksValues.Count; i++)
        {
            if (FameRanksValues[i] > val)
            {
                break;
            }
        }
        // Returns the index of the first cutoff above val, clamped to the last index; with [0,
        // 100, 300], val 150 gives 2, and any val of 300 or more also gives 2.
        return Mathf.Min(i, FameRanksValues.Count - 1);
    }
    
    public static int GetMaxFameRankIndex()
    {
        return FameRanksValues.Count - 1;
    }
    
    public static float GetPercentDoneCurrentFameLevel(float val)
    {
        int previousIndex = StarUtilities.GetPreviousFameRankIndex(val);
        int nextIndex = StarUtilities.GetNextFameRankIndex(val);
        // The two indices match only below the first cutoff or at or above the last one. Progress
        // is then val over that single cutoff, so e.g. 450 against a top cutoff of 300 gives 1.5.
        if (previousIndex == nextIndex)
        {
            return val / StarUtilities.FameRanksValues[previousIndex];
        }
        else
        {
            // Otherwise progress is measured between the two cutoffs; e.g. 150 between 100 and 300
            // gives 0.25.
            return (val - StarUtilities.FameRanksValues[previousIndex]) / (StarUtilities.FameRanksValues[nextIndex] - StarUtilities.FameRanksValues[previousIndex]);
        }
    }

    /// <summary>
    /// Gets how much a charm is for an entityname.
    /// </summary>
    /// <param name='entityName'>name of the character to get a charm for.</param>
    /// <returns>price of the charm, int.MaxValue if charm cannot be bought.</returns>
    public static int GetCharmCost(string entityName)
    {
        // The NPC list index is the number after "npc_specific_"; e.g. "npc_specific_12" gives 12.
        int idx = int.Parse(entityName.Substring("npc_specific_".Length));
        StarNPCManager.NPCDefinition npc = StarGameManager.Instance.GetComponent<StarNPCManager>().npcList[idx];
        
        StarContactManager.ContactDefinition cd = StarGameManager.Instance.GetComponent<StarContactManager>().FindAnyContact(npc.index);
        
        float fameForCharm = npc.fame;
        
        bool isBroken = false;
        
        if(cd != null) {
            isBroken = cd.broken;
        }

        if(!isBroken) {
            SList fame = gtVariableTable.ListManager.GetList(gtHelpers.Hash("charm_costs:fame"));
            SList costs = gtVariableTable.ListManager.GetList(gtHelpers.Hash("charm_costs:cost"));
            
            float playerFame;

            // If the current fame can't be parsed, the charm can't be bought.
            if(!float.TryParse(gtVariableTable.GetString(gtHelpers.Hash("current_fame")), out playerFame)) {
                return int.MaxValue;
            }
            
            float npcFame = fameForCharm;
            float charm;
            int price = 0;
            
            // An NPC at or below the player's fame falls through to int.MaxValue, as does a fame
            // list with fewer than two entries.
            if(npcFame > playerFame) {
                for(int level = 0; level < fame.numItems - 1; level++) {
                    // The first level whose next threshold is above the NPC's fame sets the base
                    // cost; past every threshold, the last cost is returned unscaled.
                    if(fameForCharm < int.Parse(fame[level+1])) {
                        int cost = int.Parse(costs[level]);
                        float diffPercent = playerFame / npcFame;

                        // The price falls from twice the cost when the player has no fame to a
                        // third of it as the player nears the NPC's fame. E.g. cost 90, player 50
                        // and NPC 100 give Lerp(180, 30, 0.5) = 105, floored at 1.
                        charm = Mathf.Lerp(cost*2f, cost/3f, diffPercent);
                        price = (int)charm;
                        
                        int minPrice = 1;
                        return Mathf.Max(minPrice, price);
                    } else {
                        if(level == fame.numItems - 2) {
                            return int.Parse(costs[level+1]);
                        }
                    }
                }
            }
        } else {
            float brokenFamePrice, brokenCharmPrice;
            float rekindleFame;
            
            // Both rekindle values are parsed with the invariant culture, so they use '.' as the
            // decimal point.
            brokenFamePrice = float.Parse(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("charm_costs:rekindle_fame"), 0), System.Globalization.CultureInfo.InvariantCulture);
            brokenCharmPrice = float.Parse(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("charm_costs:rekindle_cost"), 0), System.Globalization.CultureInfo.InvariantCulture);

            
            rekindleFame = fameForCharm;
            
            float minPrice = 0;
            
            // A broken contact's rekindle price grows linearly from 0 to the rekindle cost as the
            // NPC's fame goes from 0 to the rekindle fame, clamped at both ends. E.g. rekindle
            // fame 1000, cost 50 and NPC fame 400 give 20.
            float price = Mathf.Lerp(minPrice, brokenCharmPrice, Mathf.InverseLerp(0, brokenFamePrice, rekindleFame));
            return (int)price;
        }
        
        //catchall case
        return int.MaxValue;
    }
    

    public static int GetNumFans(float fame) 
    {
        int nextRank = GetNextFameRankIndex(fame);

        // maxIndex is the next rank, capped to the fan list; fansMin and fansMax are the fan
        // counts at the rank before it and at it.
        int maxIndex = Mathf.Min(nextRank, FameRanksFanValues.Count - 1);
        
        float fansMin = FameRanksFanValues[Mathf.Max(maxIndex - 1, 0)];
        float fansMax = FameRanksFanValues[Mathf.Min(maxIndex, FameRanksFanValues.Count)];
        
        float percentageDoneThisLevel = GetPercentDoneCurrentFameLevel(fame);

        // At fame 150 or less, progress is raised to the power 1.3, so fans grow more slowly early
        // on; e.g. 0.5 becomes about 0.41.
        if (fame <= 150)
        {
            percentageDoneThisLevel = Mathf.Pow(percentageDoneThisLevel, 1.3f);
        }

        // Reached only when the fan list is shorter than the fame list, since the next rank never
        // exceeds the last fame index. The count is then extended linearly, using the
        // fans-per-fame slope of the fan list's final two entries.
        if (nextRank >= FameRanksFanValues.Count)
        {
            float deltaFans = fansMax - fansMin; 
            float deltaFame = FameRanksValues[FameRanksFanValues.Count - 1] - FameRanksValues[FameRanksFanValues.Count - 2]; 
            float deltaRate = deltaFans / deltaFame;

            return (int)(FameRanksFanValues[FameRanksFanValues.Count - 1] + 
                    (fame - FameRanksValues[FameRanksFanValues.Count - 2]) * deltaRate)
                   - FameRanksFanValues[FameRanksFanValues.Count - 2];
        }
        else
        {
            // E.g. cutoffs [0, 100, 300], fans [0, 500, 2000] and fame 200 give Lerp(500, 2000,
            // 0.5) = 1250.
            return (int)Mathf.Lerp(fansMin, fansMax, percentageDoneThisLevel);
        }
    }

    public static float GetNumFame(float fans)
    {
        // Bisects for 25 steps with fame bounds 0 and fans, starting at 5000 and stopping early on
        // an exact match. It relies on GetNumFans growing with fame, and returns the last guess
        // even without a match.
        float guess = 5000;

        float highFameGuess = fans;
        float lowFameGuess = 0;

        for (int i = 0; i < 25; ++i)
        {
            int numFans = GetNumFans(guess);

            if (numFans > fans)
            {
                highFameGuess = guess;
                guess = (highFameGuess + lowFameGuess) / 2;
            }
            else if (numFans < fans)
            {
                lowFameGuess = guess;
                guess = (highFameGuess + lowFameGuess) / 2;
            }
            else
            {
                break;
            }
        }

        return guess;
    }

	//Human friendly Time formatting  for Achievement Time.
	public static string GetTime(uint time){
		// The output has a leading space and a trailing space after each part; e.g. 3725 gives "
		// 1h 2m ", 125 gives " 2m 5s " and 0 gives " 0s ".
		string incredibelyCryticallyMassivelyLongTime = " ";

		uint hours = time / 3600;

		if (hours > 0) {
			incredibelyCryticallyMassivelyLongTime += hours.ToString () + "h ";
		}


		uint remaining = time % 3600;
		
		uint minutes = remaining / 60;
		remaining = remaining % 60;

		if (minutes > 0) {
			incredibelyCryticallyMassivelyLongTime += minutes.ToString () + "m ";
		}
		
		uint seconds = (remaining % 3600) % 60;

		// Seconds are shown only when the total is under five minutes.
		if (minutes < 5 && hours < 1) {
			incredibelyCryticallyMassivelyLongTime +=  seconds.ToString () + "s ";
		}
		
		return incredibelyCryticallyMassivelyLongTime;
	}

	public static float FameAddAmount(float Original, float Added)
	{
		float fameMaxLevel = FameRanksValues [FameRanksValues.Count - 1];
		float fameMaxLevelMinusOne = FameRanksValues [FameRanksValues.Count - 2];

		// From the second-to-last cutoff upward, positive gains shrink from full size to 0.005
		// times their size at the top cutoff, and stay there beyond it because Mathf.Lerp clamps.
		// E.g. cutoffs 1000 and 2000, fame 1500 and gain 100 give about 50.25.
		if (Original >= fameMaxLevelMinusOne && Added > 0) {
			float percent = (Original - fameMaxLevelMinusOne) / (fameMaxLevel - fameMaxLevelMinusOne);
			Added = Mathf.Lerp (1, 0.005f, percent) * Added; 
		}
		return Added;
	}

	public static float GetNextFameAmt(float fame){
		return FameRanksValues[GetNextFameRankIndex(fame)];
	}


	/// <summary>
	/// Each StyleMod maps one style band onto 0 to 0.2: this one covers 0 to 30, and the others 30
	/// to 120, 120 to 300, 300 to 700 and 700 upward; e.g. style 75 gives 0.1 from Get120StyleMod.
	/// This one has no floor at 0, and Get1200StyleMod has no 0.2 cap.
	/// </summary>
	public static float Get30StyleMod(float p_npcStyle)
	{
		float t_value = 0f;
		
		t_value = Mathf.Min(0.2f,(p_npcStyle / 30f)*(0.2f));
		
		return t_value;
	}
	
	public static float Get120StyleMod(float p_npcStyle)
	{
		float t_value = 0f;
		
		t_value = Mathf.Max(0,Mathf.Min(0.2f,((p_npcStyle-30f) / 90f)*(0.2f)));
		
		return t_value;
	}
	
	public static float Get300StyleMod(float p_npcStyle)
	{
		float t_value = 0f;
		
		t_value = Mathf.Max(0,Mathf.Min(0.2f,((p_npcStyle-120f) / 180f)*(0.2f)));
		
		return t_value;
	}
	
	public static float Get700StyleMod(float p_npcStyle)
	{
		float t_value = 0f;
		
		t_value = Mathf.Max(0,Mathf.Min(0.2f,((p_npcStyle-300f) / 400f)*(0.2f)));
		
		return t_value;
	}
	
	public static float Get1200StyleMod(float p_npcStyle)
	{
		float t_value = 0f;
		
		t_value = Mathf.Max(0, ((p_npcStyle-700f) / 500f)*(0.2f));
		
		return t_value;
	}

	/// <summary>
	/// Integer division turns each test into a plain threshold at 1,000,000, 10,000 and 1,000. E.g.
	/// 2500000 gives "2.5m", 15340 gives "15.3k", and 4321 gives "4,321", or "4.3k" with the flag;
	/// 999 and any negative number come back as plain digits.
	/// </summary>
	public static string FormatNumber( long number, bool abbrivateOneThousand = false ) {
		if( number / 1000000 >= 1 ) {
			return System.Math.Round(number / 1000000.0, 1) + "m";
		} else if( number / 10000 >= 1 ) {
			return System.Math.Round(number / 1000.0, 1) + "k";
		} else if( abbrivateOneThousand && number / 1000 >= 1 ) {
			return System.Math.Round(number / 1000.0, 1) + "k";
		} else if( number / 1000 >= 1 ) {
			// insert comma
			return number.ToString().Insert( number.ToString().Length - 3, "," );
		} else {
			return number.ToString();
		}
	}
}
