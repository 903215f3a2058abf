using UnityEngine;
using System.Collections.Generic;
using pellaNo.Collections;

public class StarCustomizationOverride : MonoBehaviour
{
    public List<StarPlayerInfo.Customization> boyOverrideCustomizations = new List<StarPlayerInfo.Customization>();
    public List<StarPlayerInfo.Customization> girlOverrideCustomizations = new List<StarPlayerInfo.Customization>();
	
	void Start()
    {
	}
	
	void Update()
    {
	}

    public void OverrideCustomizations(StarSpineComponent spine, gtHashTable<StarPlayerInfo.Customization> mergeList, string[] hideSlots = null)
    {
        List<StarPlayerInfo.Customization> overrideCusts = (StarPlayerInfo.Instance.m_isBoy) ? boyOverrideCustomizations : girlOverrideCustomizations;
        string gender = (StarPlayerInfo.Instance.m_isBoy) ? "boy" : "girl";
        List<string> previouslySeen = new List<string>();

        List<int> hashedHideSlots = null;
        if (hideSlots != null)
        {
            hashedHideSlots = new List<int>();
            foreach(string hideSlot in hideSlots)
            {
                hashedHideSlots.Add(gtHelpers.Hash(hideSlot));
            }
        }

        //Convert the list to a hashtable.
        gtHashTable<StarPlayerInfo.Customization> combineList = new gtHashTable<StarPlayerInfo.Customization>();
        for (int i = 0; i < overrideCusts.Count; ++i)
        {
            combineList.Add(gtHelpers.Hash(overrideCusts[i].slotName), overrideCusts[i]);
            List<string> exclusions = StarSpineInfo.GetExclusives(gender, overrideCusts[i].slotName);
            previouslySeen.AddRange(exclusions);
        }

        //Go through the merge list and add customizations from the merge list.  
        foreach (int hash in mergeList.Keys)
        {
            //If the slot already has a customization or the previously seen slot has excluded it
            //then don't add it.
            if (combineList.Contains(hash)
                || previouslySeen.Contains(mergeList[hash].slotName)
                || (hashedHideSlots != null && hashedHideSlots.Contains(hash)))
            {
                continue;
            }

            //Add the item if the slot is empty, or if nothing excluded it.
            combineList.Add(hash, mergeList[hash]);
        }
        
        int pantsHash = gtHelpers.Hash("pants");
        List<string> pantsExclusions = StarSpineInfo.GetExclusives(gender, "pants");
        pantsExclusions.Add("pants");
        bool wearPants = true;
        foreach( string slot in pantsExclusions )
        {
            StarPlayerInfo.Customization cust = combineList[gtHelpers.Hash(slot)];
            if( cust != null && cust.customizationIndex > 0 )
            {
                wearPants = false;
                break;
            }
        }

        if( wearPants )
        {
            //If there's no pant slot save so FAR lets equip some pants
			var pantsList = StarPlayerInfo.Instance.m_OwnedCustomizations;
			if(pantsList.ContainsKey(pantsHash))
			{
				int index = Random.Range(0,pantsList[pantsHash].Count);
				combineList.Add(pantsHash, new StarPlayerInfo.Customization( pantsList[pantsHash][index] ) );
            }
        }

        //Update the spine.
        spine.UpdateCustomizationsAltAtlas(combineList, string.Empty);
    }
}
