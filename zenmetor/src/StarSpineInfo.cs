/*
 * Builds and caches, per character type, a parsed description of a Spine character: its
 * customizable slots, each slot's customization options, and its animation sets. The data comes
 * from colon-separated lists in gtVariableTable, keyed by hashes of "<characterType>:<listName>".
 * RetrieveInfo is the entry point: the first call for a type creates a SpineInfo, stores it in the
 * static info table and fills it through CreateCustomizations, using the given skeleton to turn
 * Spine slot names into indices. The static query and conversion helpers only read that table, so
 * they return defaults until RetrieveInfo has run for the type. A separate static set hands out
 * and reclaims integer IDs for runtime skins named "current" plus the ID.
 */
using UnityEngine;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Collections;
using System;
using System.Globalization;
public class StarSpineTexture
{
	public string name = string.Empty;
	public string atlasName = string.Empty;
	public Texture2D TexRef;
	public Vector2 Pivot;
	public Rect AssetRect;
}
public class StarSpineInfo : MonoBehaviour
{
	/// <summary>
	/// One animation with optional slot conditions. onlyWithSlots and notWithSlots hold the text
	/// after a " Only - " or " Not - " marker, and the three blend arrays run in parallel, with one
	/// entry per blend animation.
	/// </summary>
	public class StarSpineAnimationInfo
	{
		public StarSpineAnimationInfo()
		{
			
		}
		/// <summary>
		/// Every string and array field of rhs must be non-null, because Clone is called on each;
		/// the arrays are copied into new arrays holding the same strings.
		/// </summary>
		public StarSpineAnimationInfo(StarSpineAnimationInfo rhs)
		{
			animationName = (string) rhs.animationName.Clone();
			onlyWithSlots = (string) rhs.onlyWithSlots.Clone();
			notWithSlots = (string) rhs.notWithSlots.Clone();
			animationBlends = (string[]) rhs.animationBlends.Clone();
			blendsOnlyWithSlots = (string[]) rhs.blendsOnlyWithSlots.Clone();
			blendsNotWithSlots = (string[]) rhs.blendsNotWithSlots.Clone();
			loop = rhs.loop;
		}
		
		public string animationName = string.Empty;
		public string onlyWithSlots = string.Empty;
		public string notWithSlots = string.Empty;
		public string[] animationBlends;
		public string[] blendsOnlyWithSlots;
		public string[] blendsNotWithSlots;
		public bool loop;
		
	}
	/// <summary>
	/// One option for a slot. assetNames, colorRegions (hashes of region names) and pivots come
	/// from parallel colon-separated lists, and shaders defaults to one entry per Spine slot index
	/// of the parent slot.
	/// </summary>
	public class SpineCustomizationInfo
	{
		public string name = string.Empty;
		public List<string> assetNames;
		public List<int> colorRegions;
		public List<Vector2> pivots;
		public List<string> shaders;
	}
	/// <summary>
	/// slotIndecies holds the skeleton's slot index for each Spine slot name listed for this slot,
	/// in list order. The position of an entry in customizations is the customization index used by
	/// the conversion helpers.
	/// </summary>
	public class SpineSlotInfo
	{
		public string slotName = string.Empty;
		public List<int> slotIndecies;
		public List<string> exclusives = new List<string>();
		public bool isMandatory = true;
		public List<SpineCustomizationInfo> customizations = new List<SpineCustomizationInfo>();
		public List<string> skinPlaceholderNames;
	}
	/// <summary>
	/// slots and animationSets are keyed by the hash of the slot or set name.
	/// </summary>
	public class SpineInfo
	{
		public string characterType = string.Empty;
		public gtHashTable<SpineSlotInfo> slots = new gtHashTable<SpineSlotInfo>();
		public gtHashTable<List<StarSpineAnimationInfo>> animationSets = new gtHashTable<List<StarSpineAnimationInfo>>();
		public List<StarSpineAnimationInfo> globalAnimationBlends = new List<StarSpineAnimationInfo>();
	}
	/// <summary>
	/// Fills info in four passes: global blends, animation sets, slots, then customizations. Slots
	/// must be read before customizations, because each customization is attached by looking up its
	/// parent in info.slots and is dropped when that slot is absent.
	/// </summary>
	static void CreateCustomizations(SpineInfo info, Spine.Skeleton skeleton)
	{
	
		// Only the first item of the global_blends list is read; it holds every global blend,
		// separated by colons.
		string[] animBlends = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(info.characterType + ":global_blends"),0).Split(new char[]{':'});
		
		info.globalAnimationBlends = new List<StarSpineAnimationInfo>();
		for(int i = 0; i < animBlends.Length; i++)
		{
			StarSpineAnimationInfo animInfo = new StarSpineAnimationInfo();
			// With "walk Only - hat", animationName becomes "walk" and onlyWithSlots "hat", and
			// the " Not - " split then yields one piece and changes nothing. With "idle", which
			// has no marker, the name stays empty and falls back to the whole entry from the last
			// split.
			string[] strArr = animBlends[i].Split(new string[] {" Only - "},StringSplitOptions.None);
			if(strArr.Length > 1)
			{
				animInfo.onlyWithSlots = strArr[1];
				animInfo.animationName = strArr[0];
			}
			strArr = animBlends[i].Split(new string[] {" Not - "},StringSplitOptions.None);
			if(strArr.Length > 1)
			{
				animInfo.notWithSlots = strArr[1];
				animInfo.animationName = strArr[0];
			}
			
			if(animInfo.animationName == string.Empty)
			{
				animInfo.animationName = strArr[0];
			}
			
			info.globalAnimationBlends.Add(animInfo);
		}
		// animation_sets, animations and blends are parallel lists, and item a of each describes
		// one set. Its animations are colon-separated, and the entry at the same colon position in
		// blends is a comma-separated list of that animation's blends.
		int numAnimSets = gtVariableTable.ListManager.GetListSize(gtHelpers.Hash(info.characterType + ":animation_sets"));
		for(int a = 0; a < numAnimSets; a++)
		{
			string animation_set = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(info.characterType + ":animation_sets"),a);
			string[] animations = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(info.characterType + ":animations"),a).Split(new char[]{':'});
			string[] blends = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(info.characterType + ":blends"),a).Split(new char[]{':'});
			
			info.animationSets.Add(gtHelpers.Hash(animation_set),new List<StarSpineAnimationInfo>());
			for(int i = 0; i < animations.Length; i++)
			{
				if(blends == null)
					break;
				// Animations without a matching blends entry are not added, so a set with three
				// animations but two blend entries keeps only the first two.
				if(blends.Length <= i)
					break;
				string[] animationBlendString = blends[i].Split(new char[]{','});
				StarSpineAnimationInfo info2 = new StarSpineAnimationInfo();
				
				string[] strArr = animations[i].Split(new string[] {" Only - "},StringSplitOptions.None);
				if(strArr.Length > 1)
				{
					info2.onlyWithSlots = strArr[1];
					info2.animationName = strArr[0];
				}
				strArr = animations[i].Split(new string[] {" Not - "},StringSplitOptions.None);
				if(strArr.Length > 1)
				{
					
					info2.notWithSlots = strArr[1];
					info2.animationName = strArr[0];
				}
				
				if(info2.animationName == string.Empty)
				{
					info2.animationName = strArr[0];
				}
				
				List<string> onlyBlendsWithSlot = new List<string>();
				List<string> notBlendsWithSlot = new List<string>();
				// Each blend gets its own Only/Not parsing. Both condition lists get an empty
				// string per blend so they stay index-aligned with animationBlendString, which is
				// rewritten in place to hold just the blend names.
				for(int j = 0; j < animationBlendString.Length; j++)
				{
					strArr = animationBlendString[j].Split(new string[] {" Only - "},StringSplitOptions.None);
					onlyBlendsWithSlot.Add(string.Empty);
					notBlendsWithSlot.Add(string.Empty);
					if(strArr.Length > 1)
					{
						onlyBlendsWithSlot[j] = strArr[1];
						animationBlendString[j] = strArr[0];
					}
					strArr = animationBlendString[j].Split(new string[] {" Not - "},StringSplitOptions.None);
					if(strArr.Length > 1)
					{
						notBlendsWithSlot[j] = strArr[1];
						animationBlendString[j] = strArr[0];
					}
					if(animationBlendString[j] == string.Empty)
					{
						animationBlendString[j] = strArr[0];
					}
				}
				info2.animationBlends = animationBlendString;
				info2.blendsOnlyWithSlots = onlyBlendsWithSlot.ToArray();
				info2.blendsNotWithSlots = notBlendsWithSlot.ToArray();
				info.animationSets[gtHelpers.Hash(animation_set)].Add(info2);
			}
		}
		// slots, mandatory, exclusive, spine_slots and skin_placeholder_names are parallel lists
		// indexed by slot.
		int numSlots = gtVariableTable.ListManager.GetListSize(gtHelpers.Hash(info.characterType + ":slots"));
		for(int i = 0; i < numSlots; i++)
		{
			try
			{
				string slotName = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(info.characterType + ":slots"),i);
				// bool.Parse accepts only "true" or "false" in any letter case. Anything else
				// throws before the slot is added, and the catch skips that slot while the loop
				// goes on.
				bool mandatory = bool.Parse(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(info.characterType + ":mandatory"),i));
				string[] exclusives_string = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(info.characterType + ":exclusive"),i).Split(new char[]{':'});
				string[] spine_slot_names = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(info.characterType + ":spine_slots"),i).Split(new char[]{':'});
				string[] skin_placeholder_names = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(info.characterType + ":skin_placeholder_names"),i).Split(new char[]{':'});
				
				info.slots.Add(gtHelpers.Hash(slotName),new SpineSlotInfo());
				info.slots[gtHelpers.Hash(slotName)].slotName = slotName;
				info.slots[gtHelpers.Hash(slotName)].isMandatory = mandatory;
				for(int j = 0; j < exclusives_string.Length; j++)
				{
					info.slots[gtHelpers.Hash(slotName)].exclusives.Add(exclusives_string[j]);
				}
				
				int[] slotsIndex = new int[spine_slot_names.Length];
				for(int j = 0; j < spine_slot_names.Length; j++)
				{
					// Names are resolved against the skeleton given to the first RetrieveInfo call
					// for this type, and stored exactly as FindSlotIndex returns them.
					slotsIndex[j] = skeleton.FindSlotIndex(spine_slot_names[j]);
				}
				info.slots[gtHelpers.Hash(slotName)].slotIndecies = new List<int>(slotsIndex);
				info.slots[gtHelpers.Hash(slotName)].skinPlaceholderNames = new List<string>(skin_placeholder_names);
			}
			catch(Exception)
			{
			}
		}
		// customizations, slot_name, assets, color_regions, pivots and the optional shaders list
		// are parallel lists indexed by customization; slot_name names the parent slot.
		int numCustomizations = gtVariableTable.ListManager.GetListSize(gtHelpers.Hash(info.characterType + ":customizations"));
		
		for(int i = 0; i < numCustomizations; i++)
		{
			string customName = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(info.characterType + ":customizations"),i);
			string parentName = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(info.characterType + ":slot_name"),i);
			string[] assetNamesArray = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(info.characterType + ":assets"),i).Split(new char[]{':'});
			string[] colorRegionsArray = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(info.characterType + ":color_regions"),i).Split(new char[]{':'});
			string[] pivotsArray = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(info.characterType + ":pivots"),i).Split(new char[]{':'});
			
			string[] shadersArray = null;
			if(gtVariableTable.ListManager.GetList(gtHelpers.Hash(info.characterType + ":shaders")) != null)
			{
				shadersArray = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(info.characterType + ":shaders"),i).Split(new char[]{':'});
			}
			
			Vector2[] pivots = new Vector2[pivotsArray.Length];
			for(int j = 0; j < pivotsArray.Length; j++)
			{
				// Each pivot is "x,y" parsed with the invariant culture, so "0.5,1" becomes (0.5,
				// 1) whatever the device locale.
				string[] str = pivotsArray[j].Split(new char[] {','});
				pivots[j] = new Vector2(float.Parse(str[0], CultureInfo.InvariantCulture),float.Parse(str[1], CultureInfo.InvariantCulture));
			}
			
			int[] colorHash = new int[colorRegionsArray.Length];
			for(int j = 0; j < colorRegionsArray.Length; j++)
			{
				colorHash[j] = gtHelpers.Hash(colorRegionsArray[j]);
			}
			
				
			SpineCustomizationInfo customInfo = new SpineCustomizationInfo();
			customInfo.name = customName;
			customInfo.assetNames = new List<string>(assetNamesArray);
			customInfo.colorRegions = new List<int>(colorHash);
			customInfo.pivots = new List<Vector2>(pivots);
			if(shadersArray != null)
				customInfo.shaders = new List<string>(shadersArray);
			else
			{
				customInfo.shaders = new List<string>();
				// Without a shaders list, one "Spine/Bones" entry is added per Spine slot index of
				// the parent, e.g. three for a slot mapped to three Spine slots. An unknown parent
				// leaves the list empty.
				if(info.slots.ContainsKey(gtHelpers.Hash(parentName)) == true)
				{
					SpineSlotInfo slotInfo = info.slots[gtHelpers.Hash(parentName)];
					for(int j = 0; j < info.slots[gtHelpers.Hash(parentName)].slotIndecies.Count; j++)
					{
						customInfo.shaders.Add("Spine/Bones");
					}
				}
			}
			if(info.slots.ContainsKey(gtHelpers.Hash(parentName)) == true)
			{
				// Customizations are appended in list order, so their position here is the index
				// that ConvertCustomizationNameToIndex returns and ConvertCustomizationIndexToName
				// reads.
				info.slots[gtHelpers.Hash(parentName)].customizations.Add(customInfo);
			}
		}
	}
	/// <summary>
	/// Returns false for a type not yet loaded or for an unknown slot, even though a SpineSlotInfo
	/// defaults to mandatory.
	/// </summary>
	public static bool IsSlotMandatory(string characterType, string slotName)
	{
		int hash = gtHelpers.Hash(characterType);
		if(info.ContainsKey(hash) == false)
			return false;
		int slotHash = gtHelpers.Hash(slotName);
		
		if(info[hash].slots.ContainsKey(slotHash) == true)
		{
			SpineSlotInfo sInfo = info[hash].slots[slotHash];
			return sInfo.isMandatory;
		}
		return false;
	}
	public static List<string> GetExclusives(string characterType, string slotName)
	{
		return GetExclusives(characterType,gtHelpers.Hash(slotName));
	}
	/// <summary>
	/// Returns a copy of the stored exclusives, so callers can change it without touching the
	/// cache. An unknown type or slot gives an empty list.
	/// </summary>
	public static List<string> GetExclusives(string characterType,int slotKey)
	{
		int hash = gtHelpers.Hash(characterType);
		if(info.ContainsKey(hash) == false)
			return new List<string>();
		if(info[hash].slots.ContainsKey(slotKey) == true)
		{
			return new List<string>(info[hash].slots[slotKey].exclusives);
		}
		return new List<string>();
	}
	/// <summary>
	/// Cache of parsed SpineInfo keyed by the hash of the character type; only RetrieveInfo adds to
	/// it.
	/// </summary>
	static gtHashTable<SpineInfo> info = new gtHashTable<SpineInfo>();
	static HashSet<int> skinIDs = new HashSet<int>();
	/// <summary>
	/// Returns the lowest free ID. With {0, 2} in use it returns 1; with {0, 1} both are taken and
	/// it returns 2. When nothing below Count is free, the set is exactly 0..Count-1, so Count
	/// itself is unused.
	/// </summary>
	public static int GenerateSkinID()
	{
		for(int i = 0; i < skinIDs.Count; i++)
		{
			if(skinIDs.Contains(i))
				continue;
			skinIDs.Add(i);
			return i;
		}
		skinIDs.Add(skinIDs.Count);
		return skinIDs.Count-1;
	}
	/// <summary>
	/// For ID 3 this removes the skin "current3" from skeletonData and releases 3 for
	/// GenerateSkinID to hand out again.
	/// </summary>
	public static void FreeSkin(int ID, Spine.SkeletonData skeletonData)
	{
		Spine.Skin skin = skeletonData.FindSkin("current" + ID);
		skeletonData.Skins.Remove(skin);
		skinIDs.Remove(ID);
		
	}
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	/// <summary>
	/// The skeleton only matters the first time a type is seen; later calls return the cached
	/// object whatever skeleton is passed.
	/// </summary>
	public static StarSpineInfo.SpineInfo RetrieveInfo(string characterType,Spine.Skeleton skeleton)
	{
		int hash = gtHelpers.Hash(characterType);
		if(info.ContainsKey(hash) == true)
		{
			return info[hash];
		}
		else
		{
			info.Add(hash,new SpineInfo());
			info[hash].characterType = characterType;
			CreateCustomizations(info[hash],skeleton);
			
			return info[hash];
		}
		
		
	}
	public static int ConvertCustomizationNameToIndex(string characterType, string slotName,string customization)
	{
		// "None" returns 0 before any lookup, even for a type that has not been loaded.
		if(customization == "None")
			return 0;
		int charHash = gtHelpers.Hash(characterType);
		
		if(info.ContainsKey(charHash) == false)
			return -1;
		
		SpineSlotInfo sInfo = info[charHash].slots[gtHelpers.Hash(slotName)];
		
		if(sInfo == null)
			return -1;
		
		// Returns the position of the first customization with exactly this name, or -1 if none
		// matches.
		for(int i = 0; i < sInfo.customizations.Count; i++)
		{
			if(sInfo.customizations[i].name == customization)
				return i;
		}
		
	
		
		return -1;
	}
	
	public static string ConvertCustomizationToName(string characterType, StarPlayerInfo.Customization customization)
	{
		return ConvertCustomizationIndexToName(characterType,customization.slotName,customization.customizationIndex,customization.GetColor());
	}
	
	public static string ConvertCustomizationIndexToName(string characterType, string slotName, int customizationIndex, Color color)
	{
		int charHash = gtHelpers.Hash(characterType);
		
		if(info.ContainsKey(charHash) == false)
			return string.Empty;
		
		int slotHash = gtHelpers.Hash(slotName);
		
		string customName = string.Empty;
		
		if(info[charHash].slots.ContainsKey(slotHash))
		{
			SpineSlotInfo sInfo = info[charHash].slots[slotHash];
			
			// An index beyond the slot's customizations gives the fixed "nothing:white". An
			// unknown slot leaves customName empty, so the result is ":" followed by the color
			// name.
			if(customizationIndex >= sInfo.customizations.Count)
			{
				return "nothing:white";
			}
			customName = sInfo.customizations[customizationIndex].name;
			
		}
		
		
		
		string colorName = ColorUtil.ConvertColorToColorName(color);
		
		// For example, a customization named "cap" with a color named "red" gives "cap:red".
		return customName + ":" + colorName;
		
	}
	
	public static StarPlayerInfo.Customization ConvertCustomizationNameToPlayerInfo(string characterType,string slotName, string customization,string colorName)
	{
		int charHash = gtHelpers.Hash(characterType);
		
		if(info.ContainsKey(charHash) == false)
			return null;
		
		SpineSlotInfo sInfo = info[charHash].slots[gtHelpers.Hash(slotName)];
		
		if(sInfo == null)
			return null;
		
		int index = -1;
		
		// "None" maps to index 0; any other name not found in the slot makes the whole conversion
		// return null.
		if(customization == "None")
			index = 0;
		else
		{
			for(int i = 0; i < sInfo.customizations.Count; i++)
			{
				if(sInfo.customizations[i].name == customization)
				{
					index = i;
						break;
				}
			}
			if(index == -1)
			{
				
				return null;
			}
		}
		Color col = ColorUtil.ConvertColorNameToColor(colorName);
		
		// Only r, g and b are copied from the parsed color; alpha is not set.
		return new StarPlayerInfo.Customization() {slotName = slotName, customizationIndex = index,r = col.r, g = col.g, b = col.b };
	}
	
	
	/// <summary>
	/// Each customization is keyed by the hash of its slotName, the same hashing SpineInfo uses for
	/// slot keys.
	/// </summary>
	public static gtHashTable<StarPlayerInfo.Customization> ConvertCustomizationsListToHashTable(List<StarPlayerInfo.Customization> custList)
	{
		gtHashTable<StarPlayerInfo.Customization> out_hash = new gtHashTable<StarPlayerInfo.Customization>();
		for(int i = 0; i < custList.Count; i++)
		{
			out_hash.Add(gtHelpers.Hash(custList[i].slotName),custList[i]);
		}
		return out_hash;
	}
	
}
