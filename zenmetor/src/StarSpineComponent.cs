/*
 * Drives a customizable Spine character: it builds per-slot wrappers from the StarSpineInfo data,
 * loads each selected item's sprites into a per-character texture atlas, attaches them to skeleton
 * slots through a per-instance skin, applies colors and plays a queue of animations with blend
 * tracks. UpdateCustomizations copies the requested set and starts LoadCustomizations, which waits
 * its turn by ticket, fills the atlas, then runs SetClothing, SetColor and SetMarkerAnimations in
 * that order. Update polls flags (refreshAnimation, refreshBlends, update, test) that the Spine
 * End callback and the public setters raise. The mesh stays hidden while any load is in progress.
 * Start must run AddData before Initialize, which does all first-time setup once.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Spine;
using pellaNo;
using pellaNo.Collections;
using pellaNo.Objects;
using pellaNo.Rendering;
using pellaNo.Manager;

/// <summary>
/// Reads SkeletonAnimation, SkeletonRenderer and MeshRenderer from its own GameObject with
/// GetComponent and no null checks, so all three are expected to be present.
/// </summary>
public class StarSpineComponent : MonoBehaviour
{
	/// <summary>
	/// One selectable option inside a CustomizationSlot, wrapping the matching
	/// SpineCustomizationInfo; AddData sets parent and custInfo, and both must be set before any
	/// method here runs.
	/// </summary>
	public class Customization
	{
		public StarSpineComponent parent;
        public StarSpineInfo.SpineCustomizationInfo custInfo;

        public string name = "";
		
		public Customization(){ }

        /// <summary>
        /// Builds the same sprite key used at load time (asset name, plus "_2x" on 2x devices, plus
        /// ".blsp") and calls RemoveSprite on each stored sprite it finds; names with no stored
        /// sprite are skipped.
        /// </summary>
        public void RemoveReferences()
        {
			for (int assetIdx = 0; assetIdx < custInfo.assetNames.Count; ++assetIdx)
            {
                //remove sprite reference
                StoredSprite storedSprite = AtlasManager.GetStoredSpriteByName(custInfo.assetNames[assetIdx] + (gtHelpers.GetIs2xDevice() ? "_2x" : string.Empty) + ".blsp");
                if (storedSprite != null)
                    storedSprite.RemoveSprite();
            }
        }

		/* 	This sets up the current customization based on the skeleton slots. 
			This is because each customizations can have up to 3 'layers' of images (that are part of one slot)
			This function sets the attachment for the entire slot. 
		*/
        public void SetupCustomization(Spine.Skin currentSkin, StarSpineInfo.SpineSlotInfo slotInfo, bool forcedAltUpdate)
		{
            // The skeleton comes from the parent component, so this customization only ever edits
            // the parent's skeleton.
            Spine.Skeleton skeleton = parent.GetComponent<SkeletonRenderer>().skeleton;

			// slotIndecies, assetNames, pivots and shaders are parallel lists indexed by sIdx; in
			// the branch without overrides assetNames and pivots are read with no bounds check.
			for (int sIdx = 0; sIdx < slotInfo.slotIndecies.Count; ++sIdx)
			{
				if (slotInfo.slotIndecies[sIdx] == -1) //If the slot doesn't have a slot (such as the none)
					continue;
				string slotNameCast = skeleton.slots.Items[slotInfo.slotIndecies[sIdx]].Data.Name;

                StarSpineTexture spineTex = null;

                // With no pivot overrides the pivot comes from custInfo; otherwise it comes from
                // the parent's override list, which SetClothing fills before each slot is applied.
                if (parent.currentPivotOverrides == null || parent.currentPivotOverrides.Count == 0)
                {
                    parent.AddSpineTextureFromAtlas(slotInfo, custInfo.assetNames[sIdx], custInfo.pivots[sIdx], out spineTex);

                    if (spineTex == null)
                        continue;//texture could not be found

                    spineTex.Pivot = custInfo.pivots[sIdx];
                }
                else
                {
                    // In the override branch an index past the end of the asset list or the
                    // override list skips that layer instead of throwing.
                    if (sIdx >= custInfo.assetNames.Count)
                        continue;

                    if (sIdx >= parent.currentPivotOverrides.Count)
                        continue;

                    parent.AddSpineTextureFromAtlas(slotInfo, custInfo.assetNames[sIdx], parent.currentPivotOverrides[sIdx], out spineTex);

                    if (spineTex == null)
                        continue;//texture could not be found

                    spineTex.Pivot = parent.currentPivotOverrides[sIdx];
                }

                if (spineTex == null)
					continue;

                Spine.RegionAttachment attach = null;

                if(!string.IsNullOrEmpty(parent.overrideShader))
                {
                    TextureAttachmentLoader.ClearAtlasTable();//clear any previously devined atlases, as well as shader information stored in the TextureAttachmentLoader (since if there is an override shader we always want it no matter what)
                }

                // The override shader replaces the per-layer shader only when it is non-empty; the
                // attachment is built either way, even if the check below leaves it out of the
                // skin.
                attach = (Spine.RegionAttachment)skeleton.AttachUnityTexture(slotNameCast, spineTex, parent.overrideShader == string.Empty ? custInfo.shaders[sIdx] : parent.overrideShader);
                // When forcedAltUpdate is set, only attachments whose atlas name contains "_ALT"
                // replace the skin entry, so re-selecting the same item during an alt atlas reload
                // leaves the other layers untouched. Otherwise every layer is added under its slot
                // index and placeholder name.
                if (!forcedAltUpdate || (forcedAltUpdate && spineTex.atlasName.Contains("_ALT")))
                    currentSkin.AddAttachment(slotInfo.slotIndecies[sIdx], slotInfo.skinPlaceholderNames[sIdx], attach);
            }
        }

		/// <summary>
		/// Colors each slot of this customization whose stored region hash equals the hash of
		/// newColorRegion. newColor is changed per slot, so the requested alpha is cached first.
		/// </summary>
		public void ChangeColor(string newColorRegion, Color newColor, StarSpineInfo.SpineSlotInfo slotInfo)
		{
            Spine.Skeleton skeleton = parent.GetComponent<SkeletonRenderer>().skeleton;

            float cachedAlpha = newColor.a;

            for (int c = 0; c < slotInfo.slotIndecies.Count; ++c)
			{
                if (skeleton.slots.Items.Length < slotInfo.slotIndecies[c] || slotInfo.slotIndecies[c] == -1)
                    continue; //if this skeleton doesn't have a slot that matches the story slot. 

                // A slot already at alpha 0 stays invisible; every other slot gets the requested
                // alpha back.
                if(skeleton.slots.Items[slotInfo.slotIndecies[c]].A == 0)
                {
                    newColor.a = 0;//if the color alpha is set to 0, then make sure its any alter changes don't bring the color back.
                }
                else
                {
                    newColor.a = cachedAlpha; //reset to the requested alpha
                }

                // colorRegions is parallel to slotIndecies and holds hashed region names, so the
                // requested name is hashed before the comparison.
                if (custInfo.colorRegions[c] == gtHelpers.Hash(newColorRegion) && slotInfo.slotIndecies[c] != -1) //if this is our color region.
				{
                    SkeletonExtensions.SetColor(skeleton.slots.Items[slotInfo.slotIndecies[c]], newColor);
                }
            }
        }
    }

    /// <summary>
    /// One skeleton slot group and its options. selectedCustomization is -1 until something is
    /// applied; elsewhere an index above 0 is treated as an item being worn and 0 or below as
    /// nothing worn.
    /// </summary>
    public class CustomizationSlot
    {
        public StarSpineComponent parent;
        public StarSpineInfo.SpineSlotInfo slotInfo;
        /// <summary>
        /// Parallel to slotInfo.customizations; AddData fills both in the same order.
        /// </summary>
        public List<Customization> customizations = new List<Customization>();
        public int selectedCustomization = -1;
        public string slotName = "";

        public CustomizationSlot() {}

        /// <summary>
        /// Linear search by name; every matching entry is applied in turn, and an unknown name
        /// changes nothing.
        /// </summary>
        public void ChangeCustomization(string customizationName, Spine.Skin currentSkin)
        {
            for(int c = 0; c < slotInfo.customizations.Count; ++c)
            {
                if(customizationName == slotInfo.customizations[c].name)
                {
                    ChangeCustomization(c, currentSkin);
                }
            }
        }

        /// <summary>
        /// Checks run in order: -1 is ignored; the same index is skipped unless the parent forces
        /// an asset or alt atlas update; index 0 is refused while any exclusive slot has an item
        /// worn; an out-of-range index is ignored.
        /// </summary>
        public void ChangeCustomization(int customizationIndex, Spine.Skin currentSkin)
        {
            if (customizationIndex == -1)
                return;

            if (StarPlayerInfo.Instance.m_CharacterFirstName == "No" && StarPlayerInfo.Instance.m_CharacterLastName == "Pants")
            {
            }

            //added support for "none" custimizations. A layer cake of customization slots. 
            if (customizationIndex == selectedCustomization && !parent.forceAssetUpdate && !parent.forceAltAtlasUpdate)
                return;

            // Example: if an exclusive slot currently has selection 2, a request for index 0 here
            // returns with nothing changed. The scan stops at the first "none" entry in the
            // exclusives list.
            if (customizationIndex == 0)
            {
                for (int s = 0; s < slotInfo.exclusives.Count; ++s)
                {
                    //guard against no exceptions
                    if (slotInfo.exclusives[s] == "none")
                        break;

                    if (parent.slots[gtHelpers.Hash(slotInfo.exclusives[s])].selectedCustomization > 0)
                        return;
                }
            }

            if (customizationIndex >= slotInfo.customizations.Count)
                return;

            // The forced-alt flag is computed before selectedCustomization is updated, so it is
            // true only when the alt atlas is being reloaded and the same index is re-applied.
            customizations[customizationIndex].SetupCustomization(currentSkin, slotInfo, parent.forceAltAtlasUpdate && selectedCustomization == customizationIndex);
            selectedCustomization = customizationIndex;
        }

        /// <summary>
        /// Resolves the name through slotInfo and then does the bounds-checked index lookup;
        /// returns null when no name matches.
        /// </summary>
        public Customization GetCustomization(string customizationName)
        {
            for (int c = 0; c < slotInfo.customizations.Count; ++c)
            {
                if (customizationName == slotInfo.customizations[c].name)
                {
                    return GetCustomization(c);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null for any index outside the list, negative indices included.
        /// </summary>
        public Customization GetCustomization(int customizationIndex)
        {
            if (customizationIndex >= customizations.Count || customizationIndex < 0)
                return null;

            return customizations[customizationIndex];
        }
    }

    /// <summary>
    /// Set when track 0 ends or the animation set changes; Update then plays the next queued entry
    /// and clears it.
    /// </summary>
    private bool refreshAnimation;
    private bool refreshBlends;
    /// <summary>
    /// Track indices of finished blend tracks, each added once by OnAnimationFinished, replayed by
    /// RedoBlend in Update and then cleared.
    /// </summary>
    private List<int> refreshBlendIndecies = new List<int>();
    /// <summary>
    /// The set name and entry index recorded by SetAnimation, which RedoBlend uses to look up blend
    /// names.
    /// </summary>
    private string currentAnimationSet;
    private int currentAnimationIndex;
    /// <summary>
    /// Maps a track index to an index in info.globalAnimationBlends; blendList does the same for
    /// the playing entry's own blends. Both are rebuilt by every PlayAnimation.
    /// </summary>
    private gtHashTable<int> globalBlendList = new gtHashTable<int>();
    private gtHashTable<int> blendList = new gtHashTable<int>();

    /// <summary>
    /// One-shot flag that reapplies defaultCustomizations in Update; autoUpdate reapplies them
    /// every frame.
    /// </summary>
    public bool update;
    public bool autoUpdate;
    public bool forceAssetUpdate; //Forces sprite reloading and SetDirty()

	[HideInInspector]public bool forceAltAtlasUpdate; //Whenever we detect changes to the Alt Atlas, we will have to reallocate it, causing slow down.
													  //In order to offset this issue, we will only recreate the Alt if this is true. 

    public bool test;
    public bool immediateInitialize;
    public bool shouldAnimate = true;
    public string characterType;
    public string atlasPath;
    public string filePath;
    /// <summary>
    /// Keyed by hashed slot name, since lookups elsewhere use gtHelpers.Hash of a slot name.
    /// </summary>
    public gtHashTable<CustomizationSlot> slots = new gtHashTable<CustomizationSlot>();
    /// <summary>
    /// The set applied by Initialize and by the update flags; each finished LoadCustomizations
    /// replaces it with copies of what it applied.
    /// </summary>
    public List<StarPlayerInfo.Customization> defaultCustomizations = new List<StarPlayerInfo.Customization>();
	public gtHashTable<int> excludedSpineSlotReferences = new gtHashTable<int>();

    public StarSpineInfo.SpineInfo info = null;
    public bool exportPivots;
    /// <summary>
    /// Null or empty means pivots come from the customization info; SetClothing sets it before each
    /// slot is applied.
    /// </summary>
    public List<Vector2> currentPivotOverrides;

    public string defaultAnimationName = "Idle";
    /// <summary>
    /// Position of the next entry in animationList to play; it equals the list count once the queue
    /// is used up.
    /// </summary>
    int animationListIndex = 0;
    private List<StarSpineInfo.StarSpineAnimationInfo> animationList = new List<StarSpineInfo.StarSpineAnimationInfo>();

    /// <summary>
    /// Names the per-instance skin "current" plus this value, and is passed to FreeSkin in
    /// OnDestroy.
    /// </summary>
    private int skinID = -1;

    /// <summary>
    /// Empty means each layer uses its own shader from the customization info.
    /// </summary>
    string overrideShader = string.Empty;

	public List<string> loadedbundles = new List<string>();
    /// <summary>
    /// Static, so it is shared by every instance and built once on first use.
    /// </summary>
    private static string ClothingBundleName = string.Empty;

    /// <summary>
    /// filePath plus the ID given to Initialize; "_ALT" is appended to it for the alternate atlas.
    /// </summary>
    private string AtlasID = string.Empty;

	/// <summary>
	/// Atlases this instance has taken a reference on; OnDisable deallocates each one.
	/// </summary>
	private List<TextureAtlas> ReferencedAtlases = new List<TextureAtlas>();

    //Coroutine Ordering
    private int coroutine_count = 0;
    /// <summary>
    /// Ticket ordering: each LoadCustomizations takes coroutine_count as its ticket and waits until
    /// processing_coroutine reaches it. Example: three quick calls get tickets 0, 1 and 2 and build
    /// their atlases in that order.
    /// </summary>
    private int processing_coroutine = 0;

    /// <summary>
    /// Visibility asked for by ShowCharacter or HideCharacter; the mesh is enabled only when this
    /// is true and LoadsInProgress is 0.
    /// </summary>
    bool MeshToggle = true;//enable or disable the mesh

    int LoadsInProgress = 0;
    MeshRenderer mesh = null;
	public GameObject LoadSymbol = null;
    float timeOutAssets = 0f;

    public static bool disableCharacters;

    /// <summary>
    /// Makes Initialize run at most once.
    /// </summary>
    bool initialized = false;

    /// <summary>
    /// Public, and set true by Update after its first project-completion check, so that check runs
    /// once unless this is cleared.
    /// </summary>
    public bool resetAnimation = false;

    /// <summary>
    /// Returns true when an animation should be skipped for the current selections. For only:
    /// "&amp;" needs every named slot worn, "|" needs at least one, a single name needs that slot
    /// worn. For not: "&amp;" skips if any is worn, "|" skips unless at least one is empty, a
    /// single name skips if it is worn. A string with both separators is split on "&amp;" only.
    /// </summary>
    bool ExcludeAnimation(string only, string not)
	{
        

		if (only != string.Empty)
		{
            if(only.Contains("&"))
            {
                string[] split = only.Split('&');
                foreach(string s in split)
                {
                 
					if (slots[gtHelpers.Hash(s)].selectedCustomization <= 0)
					{
						return true;
					}
                }
            }
            else if(only.Contains("|"))
            {
                string[] split = only.Split('|');
                bool found = false;
                // Example: only = "a|b" with a at 0 and b at 2 finds b worn, so this check does
                // not exclude the animation.
                for(int i = 0; i < split.Length; ++i)
                {
                    string s = split[i];
					if (slots[gtHelpers.Hash(s)].selectedCustomization > 0)
					{
                        found = true;
                        break;
					}
                }

                if(!found)
                {
                    return true;
                }
            }
			else if (slots[gtHelpers.Hash(only)].selectedCustomization <= 0)
			{
				return true;
			}
		}

		//if we have a slot and the current selected customization isn't none, skip it.
		if (not != string.Empty)
		{
            if(not.Contains("&"))
            {
                string[] split = not.Split('&');
                foreach (string s in split)
                {
					if (slots[gtHelpers.Hash(s)].selectedCustomization > 0)
					{
						return true;
					}
                }
            }
            else if(not.Contains("|"))
            {
                string[] split = not.Split('|');
                bool found = false;
                for (int i = 0; i < split.Length; ++i)
                {
                    string s = split[i];
					if (slots[gtHelpers.Hash(s)].selectedCustomization <= 0)
					{
                        found = true;
                        break;
					}
                }

                if(!found)
                {
                    return true;
                }

            }
            else if (slots[gtHelpers.Hash(not)].selectedCustomization > 0)
            {
                return true;
            }
		}

		return false;
	}

	/// <summary>
	/// Picks uniformly among the entries ExcludeAnimation keeps. num is the count of allowed
	/// entries; a draw in [start, start+num) is then moved past each excluded index. Example: five
	/// entries with 1 and 3 excluded gives num 3; draws 0, 1 and 2 become 0, 2 and 4.
	/// </summary>
	int GetRandomAnimationIndex(int setHash, int start, int end)
	{
		List<int> excludeIndecies = new List<int>();
		for(int c = 0; c < info.animationSets[setHash].Count; ++c)
		{
			if(ExcludeAnimation(info.animationSets[setHash][c].onlyWithSlots, info.animationSets[setHash][c].notWithSlots))
			{
				excludeIndecies.Add(c);
			}
		}

		int num = (end - start) - excludeIndecies.Count;
        // If every entry is excluded, or the set is empty, start is returned even though it may be
        // excluded.
        if (num <= 0)
            return start;
        //randomize within the exclusion
		int index = UnityEngine.Random.Range(start, start + num);
		
		//increase in exclusion sorted order. (should be kept sorted outside of inspector/runtime changes)
		for (int ei = 0; ei < excludeIndecies.Count; ++ei)
		{
            // This shift is only correct because the loop above adds excluded indices in ascending
            // order.
            if (index >= excludeIndecies[ei])
                index++;
		}
		return index;
	}

	/// <summary>
	/// Subscribed to the Spine state's End event in Initialize. Track 0 ending advances the
	/// animation queue; any other track is queued once for RedoBlend.
	/// </summary>
	public void OnAnimationFinished(Spine.AnimationState state, int trackIndex)
	{
		if (trackIndex == 0)
		{
			refreshAnimation = true;
		}
		else
		{
			for (int r = 0; r < refreshBlendIndecies.Count; ++r)
			{
				if (refreshBlendIndecies[r] == trackIndex)
				{
					return;
				}
			}
			refreshBlends = true;
			refreshBlendIndecies.Add(trackIndex);
		}
	}

    /// <summary>
    /// Returns the first entry of the default set that ExcludeAnimation keeps, or 0 when there is
    /// no info, no such set, or no allowed entry.
    /// </summary>
    private int GetDefaultAnimationIndex()
    {
        int Hash = gtHelpers.Hash(defaultAnimationName);
        if (info == null || info.animationSets[Hash] == null)
        {
            return 0;
        }

        for(int c = 0; c < info.animationSets[Hash].Count; ++c)
        {
            if(!ExcludeAnimation(info.animationSets[Hash][c].onlyWithSlots, info.animationSets[Hash][c].notWithSlots))
            {
                return c;
            }
        }

        return 0;
    }

    /// <summary>
    /// Plays the entry at animationListIndex if the skeleton data has that animation. The index
    /// advances either way, so a missing name is skipped rather than retried.
    /// </summary>
    private void PlayAnimations()
    {
        Spine.AnimationState state = GetComponent<SkeletonAnimation>().state;

        if (animationList.Count <= animationListIndex)
            return;

        StarSpineInfo.StarSpineAnimationInfo animationInfo = animationList[animationListIndex];

		if (animationInfo == null)
			return;

        Spine.Animation tempAnim = state.Data.skeletonData.FindAnimation(animationInfo.animationName);
        if (tempAnim != null)
        {
            PlayAnimation(animationInfo);
        }
        ++animationListIndex;
    }

    private void ResetAnimationList()
    {
        animationList.Clear();
        animationListIndex = 0;
    }

    /// <summary>
    /// Refills the queue with the first allowed default entry followed by a random allowed one.
    /// When both have finished, Update calls this again.
    /// </summary>
    private void ResetAnimations()
    {
        SetAnimation(defaultAnimationName, GetDefaultAnimationIndex());
        AddRandomAnimation(defaultAnimationName);
    }

    /// <summary>
    /// Replaces the queue with a copy of the chosen entry. If the set is missing, the queue stays
    /// empty and the current set and index keep their old values; setIndex is not range-checked.
    /// </summary>
    private void SetAnimation(string animationSetName, int setIndex)
    {
        int setHash = gtHelpers.Hash(animationSetName);
        ResetAnimationList();

        //grab from new data structure
        List<StarSpineInfo.StarSpineAnimationInfo> animationGroup = info.animationSets[setHash];

        if (animationGroup == null)
            return;

        //add the new one
        animationList.Add(new StarSpineInfo.StarSpineAnimationInfo(animationGroup[setIndex]));
        currentAnimationSet = animationSetName;
        currentAnimationIndex = setIndex;
    }

    private void SetRandomAnimation(string animationSetName)
    {
        int setHash = gtHelpers.Hash(animationSetName);
        int index = GetRandomAnimationIndex(setHash, 0, info.animationSets[setHash].Count);
        SetAnimation(animationSetName, index);
    }
    /// <summary>
    /// Appends to the queue without clearing it; does nothing without info or the named set.
    /// </summary>
    private void AddRandomAnimation(string animationSetName)
    {
        int setHash = gtHelpers.Hash(animationSetName);

        if (info == null || info.animationSets[setHash] == null)
            return;

        int index = GetRandomAnimationIndex(setHash, 0, info.animationSets[setHash].Count);
        animationList.Add(new StarSpineInfo.StarSpineAnimationInfo(info.animationSets[setHash][index]));
    }

    /// <summary>
    /// Clears every track and both blend maps, plays the main animation on track 0, then gives
    /// consecutive tracks from 1 up to each allowed global blend and then each allowed
    /// per-animation blend. Example: two global blends with the first excluded, plus one own blend,
    /// puts global blend 1 on track 1 and own blend 0 on track 2.
    /// </summary>
    private void PlayAnimation(StarSpineInfo.StarSpineAnimationInfo animationInfo)
    {
        Spine.AnimationState state = GetComponent<SkeletonAnimation>().state;
        state.ClearTracks();
		globalBlendList.Clear();
		blendList.Clear();

        string animationName = animationInfo.animationName;
        state.SetAnimation(0, animationName, animationInfo.loop);
        int blendTrack = 0;

        for(int b = 0; b < info.globalAnimationBlends.Count; ++b)
        {
            if (info.globalAnimationBlends[b].animationName == "none")
                continue;

            if(ExcludeAnimation(info.globalAnimationBlends[b].onlyWithSlots, info.globalAnimationBlends[b].notWithSlots))
            {
                continue;
            }

            ++blendTrack;
			// Blends use the main animation's loop flag here; RedoBlend later restarts them
			// without looping.
			SetBlend(info.globalAnimationBlends[b].animationName, blendTrack, animationInfo.loop);
            globalBlendList.Add(blendTrack, b); 
        }

		for (int j = 0; j < animationInfo.animationBlends.Length; ++j)
		{
			if (animationInfo.animationBlends[j] == "none")
				continue;

			// blendsOnlyWithSlots and blendsNotWithSlots are parallel to animationBlends.
			if (ExcludeAnimation(animationInfo.blendsOnlyWithSlots[j], animationInfo.blendsNotWithSlots[j]))
			{
				continue;
			}

			++blendTrack;
			SetBlend(animationInfo.animationBlends[j], blendTrack, animationInfo.loop);
			blendList.Add(blendTrack, j);
		}
	}

	/// <summary>
	/// Any exception from Spine's SetAnimation is swallowed, so one bad blend does not stop the
	/// blends after it.
	/// </summary>
	public void SetBlend(string animationName, int trackIndex, bool loop)
	{
		try
		{
			GetComponent<SkeletonAnimation>().state.SetAnimation(trackIndex, animationName, loop);
		}
		catch
		{
		}
	}

    /// <summary>
    /// Uses the maps built by PlayAnimation to find which blend sat on trackIndex and restarts it
    /// without looping. Blend names are read from info using the recorded set and index, not from
    /// the queued copy.
    /// </summary>
    private void RedoBlend(int trackIndex)
    {
        int setHash = gtHelpers.Hash(currentAnimationSet);
        int blendIndex = -1;
        int globalBlendIndex = -1;

		if (globalBlendList.ContainsKey(trackIndex))
		{
			globalBlendIndex = globalBlendList[trackIndex];
		}
		if (blendList.ContainsKey(trackIndex))
		{
			blendIndex = blendList[trackIndex];
        }
		string[] animBlends = info.animationSets[setHash][currentAnimationIndex].animationBlends;

        if(globalBlendIndex != -1)
        {
            SetBlend(info.globalAnimationBlends[globalBlendIndex].animationName, trackIndex, false);
        }

        if(blendIndex !=  -1)
        {
			SetBlend(animBlends[blendIndex], trackIndex, false);
		}
	}

    /// <summary>
    /// Makes the set the new default and queues its first allowed entry; Update plays it on the
    /// next frame, and later queue refills come from this set.
    /// </summary>
    public void SetAnimationType(string animationSet)
    {
        defaultAnimationName = animationSet;
        SetAnimation(defaultAnimationName, GetDefaultAnimationIndex());
        refreshAnimation = true;
    }

    /// <summary>
    /// With index -1 a random allowed entry is picked. The default set is not changed, so once the
    /// queue runs out Update returns to the default.
    /// </summary>
    public void PlayAnimationType(string animationSet, int index = -1)
    {
        if(index == -1)
        {
            SetRandomAnimation(animationSet);
        }
        else
        {
            SetAnimation(animationSet, index);
        }

        refreshAnimation = true;
    }

    /* Plays an animation without storing it in the animation sets */
    public void PlayAnimation(string animationName, bool loop, int track = 0)
    {
        // Empties the queue, so when a non-looping one-off ends, Update finds the queue used up
        // and goes back to the default set if shouldAnimate is set.
        ResetAnimationList();

        Spine.AnimationState state = GetComponent<SkeletonAnimation>().state;
        state.ClearTracks();
        state.SetAnimation(track, animationName, loop);
    }

    /// <summary>
    /// Quest event handler: eventParams[0] names a marker GameObject, and its last child is
    /// expected to carry the character; eventParams[1] is the animation set to play at random.
    /// </summary>
    public static void playAnimation(pellaNo.Manager.QuestEventData eventData)
    {
        string markerName = eventData.eventParams[0];
        GameObject markerGo = GameObject.Find(markerName);
        if (markerGo == null)
        {
            return;
        }

        StarSpineComponent characterComp = null;

        if (markerGo.transform.childCount == 0)
        {
            return;
        }

        characterComp = markerGo.transform.GetChild(markerGo.transform.childCount - 1).gameObject.GetComponent<StarSpineComponent>();
        if (characterComp == null)
        {
            return;
        }

		StarMarker markerComp = markerGo.GetComponent<StarMarker>();

		string markerAnimation = markerComp.GetMarkerAnimation();
		// Markers set to "Instrument" keep the instrument animation chosen in SetMarkerAnimations.
		if (markerAnimation != "Instrument")
		{
			characterComp.PlayAnimationType (eventData.eventParams[1]);
		}
    }

    /// <summary>
    /// True until a MeshRenderer has been cached by OnEnable or a load, and while any load is still
    /// running.
    /// </summary>
    public bool isLoading
    {
        get
        { 
            if(mesh == null)
            {
                return true;
            }

			return LoadsInProgress > 0;
        }
    }

    /// <summary>
    /// Reading Renderer.materials gives this renderer's own material instances, so only this
    /// character changes; the overrideShader field used for new attachments is left as it is.
    /// </summary>
    public void OverrideShaders(Shader newShader)
    {
        Material[] materials = gameObject.GetComponent<MeshRenderer>().materials;

        for (int s = 0; s < materials.Length; ++s)
        {
            materials[s].shader = newShader;
        }
    }

    /// <summary>
    /// Looks up the stored sprite by the same key used at load time, then its atlas, and lets the
    /// atlas fill spineTex with the given pivot. spineTex stays null if either lookup fails.
    /// </summary>
    public void AddSpineTextureFromAtlas(StarSpineInfo.SpineSlotInfo slotInfo, string fileName, Vector2 newPivot, out StarSpineTexture spineTex)
    {
        spineTex = null;

        StoredSprite storedSprite = null;
        storedSprite = AtlasManager.GetStoredSpriteByName(fileName + (gtHelpers.GetIs2xDevice() ? "_2x" : string.Empty) + ".blsp");

        if (storedSprite == null)
        {
            return; //Got null sprite
        }

        TextureAtlas atlas = AtlasManager.GetAtlasByName(storedSprite.atlasName);
        if (atlas == null)
        {
            return; //Couldn't load atlas
        }

        atlas.SetSpineTexInfo(storedSprite, newPivot, ref spineTex);
    }

    /// <summary>
    /// Recolors the selected customization of every slot; slots with nothing selected are skipped,
    /// and with safeMode so are slots whose selected option is named "None".
    /// </summary>
    public void ChangeColorRegion(string colorRegion, Color newColor, bool safeMode = false)
    {
        foreach (CustomizationSlot s in slots.Values)
        {
            if (s.selectedCustomization == -1)
                continue;

			if (safeMode && s.slotInfo.customizations[s.selectedCustomization].name == "None")
				continue;

			s.customizations[s.selectedCustomization].ChangeColor(colorRegion, newColor, s.slotInfo);
		}
    }

	/* Whenever this object is removed,
		free the data in spine associated with it
		Required for unity's garbage collector	
	*/
	public void OnDestroy()
	{
        SkeletonAnimation comp = GetComponent<SkeletonAnimation>();
		// Frees the skin by skinID against this skeleton's data.
		StarSpineInfo.FreeSkin(skinID, comp.skeleton.Data);
	}

    /// <summary>
    /// Strips "_2x" and spaces, cuts at the last '_' (or the last '.' if there is none), prefixes,
    /// adds the device suffix and lowercases. Example: prefix "hair" and "Long Bob_01_2x.blsp" give
    /// "LongBob_01.blsp", then "hair_longbob.clothes2x" on a 2x device. The name must contain '_'
    /// or '.' or Substring throws.
    /// </summary>
    public string GetAssetBundleName(string prefix, string fileName)
    {
        string bundleStripped = fileName.Replace("_2x", string.Empty);
        bundleStripped = bundleStripped.Replace(" ", string.Empty);

        int endIndex = bundleStripped.LastIndexOf('_');

        if (endIndex == -1)
            endIndex = bundleStripped.LastIndexOf('.');

        // Names containing "none" always get the "girl_" prefix instead of the given one.
        if (fileName.Contains("none"))
            return (("girl_" + bundleStripped.Substring(0, endIndex)) + (gtHelpers.GetIs2xDevice() ? ".clothes2x" : ".clothes1x")).ToLower();

		string assetBundle = (prefix + '_' + bundleStripped.Substring(0, endIndex) + (gtHelpers.GetIs2xDevice() ? ".clothes2x" : ".clothes1x")).ToLower();

		return assetBundle;
    }

    /// <summary>
    /// For each asset not already stored, makes sure its bundle is loaded and queues a new sprite
    /// on the atlas. Queued sprites only become usable after the atlas runs StoreQueuedSprites.
    /// </summary>
    public void LoadAssetIntoAtlasQueue(Customization AssetInfo, TextureAtlas characterAtlas)
    {
		string BasePath = "CharacterSpritesInBuild/sprites" + (gtHelpers.GetIs2xDevice() ? "_2x" : string.Empty) + "/" + filePath; //Need to have filePath in there due to "clothes_" and "hair_" prefixed spin assets.

        if (string.IsNullOrEmpty(ClothingBundleName))
            ClothingBundleName = "clothes" + ((gtHelpers.GetIs2xDevice()) ? ".2x" : ".1x");

		for (int i = 0; i < AssetInfo.custInfo.assetNames.Count; i++)
		{
			string AssetFile = AssetInfo.custInfo.assetNames[i] + ((gtHelpers.GetIs2xDevice()) ? "_2x" : string.Empty) + ".blsp";

			StoredSprite assetSprite = AtlasManager.GetStoredSpriteByName(AssetFile);
			if (assetSprite != null)
				continue;

			string assetBundleName = GetAssetBundleName(filePath, AssetFile);

            // The bundle bytes are read from the shared clothing bundle, first under the
            // filePath-based name and then under the characterType-based one; if neither exists
            // the asset is skipped.
            if (!StarGameManager.Instance.disableNetwork && !StarAssetBundleManager.Instance.IsAssetBundleLoaded(assetBundleName))
            {
                TextAsset bundleAsset = StarAssetBundleManager.Instance.LoadAssetFile<TextAsset>(ClothingBundleName, assetBundleName + ".bytes");
                if(bundleAsset == null)
                {
					assetBundleName = GetAssetBundleName(characterType, AssetFile); //try the other format... such as when a body part shares processes with hair customizations (Female body etc)
					bundleAsset = StarAssetBundleManager.Instance.LoadAssetFile<TextAsset>(ClothingBundleName, assetBundleName + ".bytes");
					if (bundleAsset == null)
					{
						//the sprite does not exist.
						continue;
					}
				}
				StarAssetBundleManager.Instance.LoadAssetBundleFromBytes(assetBundleName, bundleAsset.bytes);
                bundleAsset = null;
                //track and unload the bundle later.
                loadedbundles.Add(assetBundleName);
            }
            // When the network is disabled or the bundle is already loaded, the filePath-based
            // bundle name is used as is.
            SSpriteInfo assetinfo = SSpriteInfo.CreateFromGivenSpriteData(characterType, BasePath, assetBundleName, AssetFile);
			if (assetinfo == null)
				continue;

			StoredSprite sprite = new StoredSprite(assetinfo);
			characterAtlas.QueueNewSprite(sprite);
		}
	}

    /// <summary>
    /// Makes sure ReferencedAtlases holds the main or alt atlas. An already referenced main atlas
    /// is left alone, while an already referenced alt atlas is cleared to be rebuilt. Otherwise it
    /// takes a reference on an existing atlas, or allocates one and then takes a reference.
    /// </summary>
    private IEnumerator allocateTextureAtlas(bool UseAltAtlas)
    {
        string TextureAtlasName = AtlasID;
        if (UseAltAtlas)
            TextureAtlasName += "_ALT";

        // Workaround fix for character spam
        for (int i = 0; i < ReferencedAtlases.Count; ++i)
        {
            if(ReferencedAtlases[i].AtlasName == TextureAtlasName)
            {
                if (!UseAltAtlas)
                    yield break;

                ReferencedAtlases[i].ClearAtlas();
                yield break;
            }
        }

        TextureAtlas atlas = null;
        atlas = AtlasManager.GetAtlasByName(TextureAtlasName);
        

        // After waiting one frame the atlas is looked up again, so one allocated in the meantime
        // is shared by reference instead of being allocated again.
        yield return null;

		atlas = AtlasManager.GetAtlasByName(TextureAtlasName);
		if (atlas != null) 
        {
			ReferencedAtlases.Add(atlas);
			AtlasManager.AddAtlasRef(TextureAtlasName);
			yield break;
		}

		AtlasManager.AllocateAtlas(TextureAtlasName);
		
		atlas = AtlasManager.GetAtlasByName(TextureAtlasName);
		if (atlas != null) 
        {
			ReferencedAtlases.Add(atlas);
			AtlasManager.AddAtlasRef(TextureAtlasName);
			yield break;
		}

        if(atlas == null)
        {
            // Reached only when allocation produced no atlas; the name is printed and the caller
            // then finds no atlas.
            AtlasManager.PrintAtlas(TextureAtlasName);
        }
        yield break;
    }

    /// <summary>
    /// Only finds atlases this instance has already referenced; the parameter hides the AtlasID
    /// field of the same name.
    /// </summary>
    private TextureAtlas GetTextureAtlas(string AtlasID, bool UseAltAtlas)
    {
        string TextureAtlasName = AtlasID;
        if (UseAltAtlas)
            TextureAtlasName += "_ALT";

        for (int i = 0; i < ReferencedAtlases.Count; ++i)
        {
            if (ReferencedAtlases[i].AtlasName == TextureAtlasName)
                return ReferencedAtlases[i];
        }

        return null;
    }

    private IEnumerator LoadCustomizations(Dictionary<int, StarPlayerInfo.Customization> newCustomization, bool UseAltAtlas)
    {
        RegisterCharacterLoadingCoroutine(); 

        // Takes the next ticket; the wait below holds this load until every earlier ticket has
        // been released.
        int coroutine_index = coroutine_count++; //So we can process this before the next item

        if (mesh == null)
        {
            mesh = GetComponent<MeshRenderer>();
        }

		LoadsInProgress += 1;
		if (LoadSymbol != null)
			LoadSymbol.SetActive(MeshToggle);
		// LoadsInProgress was just raised, so this always hides the mesh until the load finishes.
		mesh.enabled = MeshToggle && (LoadsInProgress == 0);

        while(coroutine_index != processing_coroutine)
        {
            yield return null;
        }

        yield return StartCoroutine(allocateTextureAtlas(UseAltAtlas));

		TextureAtlas characterAtlas = GetTextureAtlas(AtlasID, UseAltAtlas);
		// On failure the count is undone and the ticket released, so later loads are not blocked.
		if (characterAtlas == null)
		{
            processing_coroutine++;
            LoadsInProgress -= 1;
            if (LoadsInProgress == 0 && LoadSymbol != null)
                LoadSymbol.SetActive(false);
            RemoveCharacterLoadingCoroutine();
            mesh.enabled = MeshToggle && (LoadsInProgress == 0);
			yield break;
		}
         
        //timeslice the loading part of the code, instead of just setting it to yield return null.
		float TimeStartCo = Time.realtimeSinceStartup;
		// Asset queuing yields once more than 50 ms of real time has passed since the last yield.
		float AllowedTime = 0.05f;
        // Load in all of the customization's assets.
        foreach (int key in slots.Keys)
        {
            Customization AssetInfo;
			if (newCustomization.ContainsKey(key))
			{
				// An empty name means the entry is looked up by index; otherwise by name. Entries
				// that do not resolve are skipped.
				if (newCustomization[key].customizationName == string.Empty)
				{
                    
					AssetInfo = slots[key].GetCustomization(newCustomization[key].customizationIndex);
				}
				else
				{
					AssetInfo = slots[key].GetCustomization(newCustomization[key].customizationName);
				}
				if(AssetInfo == null)
				{
					continue;
				}
			}
			else
			{
				AssetInfo = slots[key].GetCustomization(0);
				if (AssetInfo == null)
				{
					continue;
				}
			}

            LoadAssetIntoAtlasQueue(AssetInfo, characterAtlas);
			
            //if we are bogging AssetLoading down, just yield for a bit (less part than just going for it, we don't call null as much)
			if (Time.realtimeSinceStartup - TimeStartCo > AllowedTime)
			{
				yield return null;
				TimeStartCo = Time.realtimeSinceStartup;
			}
        }

        // This will go through all of the SpineTextures and create spritesheets out of them, adding the storedSprites' UVs 
        yield return StartCoroutine(characterAtlas.StoreQueuedSprites());

		//unload any temporary asset bundles
		for (int b = 0; b < loadedbundles.Count; ++b)
		{
			StarAssetBundleManager.Instance.unloadAssetBundle(loadedbundles[b], true);
		}

		// forceAltAtlasUpdate is raised only for this SetClothing call and is reset right after
		// it.
		if (UseAltAtlas)
		{
            forceAltAtlasUpdate = true; //we are reloading the alt atlas, so we need to force a texture update.
		}

        SetClothing(newCustomization);

        forceAltAtlasUpdate = false;

        // Colors are applied after clothing because ChangeColorRegion acts on the customizations
        // just selected.
        SetColor(newCustomization);

        SetMarkerAnimations();

        // Copies are stored so that the update and autoUpdate flags reapply exactly this set.
        defaultCustomizations = new List<StarPlayerInfo.Customization>();
        foreach (int key in newCustomization.Keys)
        {
            defaultCustomizations.Add(new StarPlayerInfo.Customization(newCustomization[key]));
        }

        // Release the wait for the next one
        processing_coroutine++;


        // After a frame, both refresh flags make Update replay the animation and blends on the new
        // attachments.
        yield return null;	
		refreshAnimation = true;
		refreshBlends = true;
		LoadsInProgress -= 1;

        if(LoadsInProgress == 0)
        {
            // The bundle list is only cleared once no load is in progress.
            loadedbundles.Clear();

			if (LoadSymbol != null)
				LoadSymbol.SetActive(false);

		}

        RemoveCharacterLoadingCoroutine();

        yield return null;
		// One more frame passes before the mesh is shown again.
		mesh.enabled = MeshToggle && (LoadsInProgress == 0);
	}

    /// <summary>
    /// Gets or creates a skin named "current" plus the instance ID and adds it to the skeleton
    /// data. Each slot then gets its pivot overrides and its requested customization, or index 0
    /// when none is requested, and the skin is set on the skeleton at the end.
    /// </summary>
    private void SetClothing(Dictionary<int, StarPlayerInfo.Customization> newCustomization)
    {
        // Now that everything's been loaded, we can set the attachments for the model.
        SkeletonRenderer sRenderer = GetComponent<SkeletonRenderer>();
        Skeleton skeleton = sRenderer.skeleton;
        SkeletonData skeletonData = skeleton.Data;
        skinID = gameObject.GetInstanceID();
        Spine.Skin currentSkin = skeletonData.FindSkin("current" + skinID);
        if (currentSkin == null)
        {
            currentSkin = new Spine.Skin("current" + skinID);
            skeletonData.Skins.Add(currentSkin);
        }
        foreach (int key in slots.Keys)
        {
            if (newCustomization.ContainsKey(key))
            {
                if (newCustomization[key].pivotOverrides.Count > 0)
                {
                    currentPivotOverrides = new List<Vector2>(newCustomization[key].pivotOverrides);
                }

                // A non-zero request first switches each exclusive slot, other than "none"
                // entries, to its option named "None".
                if (newCustomization[key].customizationIndex != 0)
                {
                	for (int v = 0; v < info.slots[key].exclusives.Count; ++v)
					{
                        if (info.slots[key].exclusives[v] != "none")
						    slots[gtHelpers.Hash(info.slots[key].exclusives[v])].ChangeCustomization("None", currentSkin);
					}
                }

                if (newCustomization[key].customizationName == string.Empty)
                    slots[key].ChangeCustomization(newCustomization[key].customizationIndex, currentSkin);
                else
                    slots[key].ChangeCustomization(newCustomization[key].customizationName, currentSkin);
            }
            else
            {
                currentPivotOverrides = null;

                slots[key].ChangeCustomization(0, currentSkin);
            }
        }

        skeleton.SetSkin("current" + skinID);
    }

    private void SetColor(Dictionary<int, StarPlayerInfo.Customization> newCustomization)
    {
        // Built with three components, so alpha is 1; a customization whose color equals this
        // value gets no color change.
        Color noneCol = new Color(-1,-1,-1);
        foreach (int key in newCustomization.Keys)
        {
            //ensure that colored slot gets updated, even if index is the same.
            if (newCustomization[key].slotName.Contains("_colors"))
            {
                ChangeColorRegion(newCustomization[key].slotName.Replace("_colors", ""), newCustomization[key].GetColor(), true);
            }
            else if (newCustomization[key].customizationIndex != 0 && newCustomization[key].GetColor() != noneCol)   //Using Color.Clear just converted to (0, 0, 0, 0)
            {
                ChangeColorRegion(newCustomization[key].slotName, newCustomization[key].GetColor(), true);
                // After a worn item is colored, the "none" region is reset to white.
                ChangeColorRegion("none", new Color(1.0f, 1.0f, 1.0f), true);
            }
        }
    }

    /// <summary>
    /// With a StarMarker on the parent, this mirrors the character when the marker faces left and
    /// sets the marker's animation set. "Instrument" becomes "Instrument_" or "NPC_Instrument_"
    /// plus the equipped instrument, depending on whether it is the player's marker, and nothing
    /// changes if no instrument is found.
    /// </summary>
    private void SetMarkerAnimations()
    {
        if (gameObject.transform.parent)
        {
		    //get marker animation
		    StarMarker markerComp = gameObject.transform.parent.GetComponent<StarMarker>();
		    bool playerMarker = false;

		    if (markerComp != null && StarPlayerInfo.Instance.IsPlayerMarker(markerComp.gameObject))
		    {
			    playerMarker = true;
		    }
		    else
		    {
                playerMarker = false;
		    }

		    if (markerComp != null && markerComp.GetMarkerFaceLeft())
		    {
                gameObject.transform.localScale = new Vector2(-1, 1);
		    }

            if (markerComp != null)
            {
                string markerAnim = markerComp.GetMarkerAnimation();
                if (markerAnim != string.Empty)
                {
                    if (markerAnim == "Instrument")
                    {
                        string instrumentName = GetEquippedInstrument();
                        if (instrumentName != string.Empty)
                        {
                            if (playerMarker)
                                SetAnimationType("Instrument_" + instrumentName);
                            else
                                SetAnimationType("NPC_Instrument_" + instrumentName);
                        }
                    }
                    else
				    {
					    SetAnimationType(markerAnim);
				    }
                }
            }
        }
    }

    /// <summary>
    /// Same as UpdateCustomizations, but the sprites go into the "_ALT" atlas.
    /// </summary>
    public void UpdateCustomizationsAltAtlas(gtHashTable<StarPlayerInfo.Customization> newCustomization, string newOverrideShader = "")
    {
        UpdateCustomizationsHelper(newCustomization, newOverrideShader, true);
    }

    public void UpdateCustomizations(gtHashTable<StarPlayerInfo.Customization> newCustomization, string newOverrideShader ="")
    {
		UpdateCustomizationsHelper(newCustomization, newOverrideShader);
    }

	private void UpdateCustomizationsHelper(gtHashTable<StarPlayerInfo.Customization> newCustomization, string newOverrideShader = "", bool useAltAtlas = false)
	{

		// The shader override is stored before the null check, so it changes even when no
		// customizations are given.
		overrideShader = newOverrideShader;

		if (newCustomization == null)
			return;

		//the coroutine depends on pivotoverrides being changed/prior to its call, so we have to copy the value :/
		Dictionary<int, StarPlayerInfo.Customization> newConstCustomization = new Dictionary<int, StarPlayerInfo.Customization>();
		foreach (int key in newCustomization.Keys)
		{
			newConstCustomization.Add(key, new StarPlayerInfo.Customization(newCustomization[key]));
		}

        StartCoroutine(LoadCustomizations(newConstCustomization, useAltAtlas));
	}

    /// <summary>
    /// Only while a game transition is active does each load add one load object to
    /// StarGameManager; RemoveCharacterLoadingCoroutine removes one under the same condition.
    /// </summary>
    private void RegisterCharacterLoadingCoroutine()
    {
        if (StarGameManager.Instance == null)
            return;
        if (StarGameManager.Instance.IsTransitionActive())
        {
            StarGameManager.Instance.AddLoadObject();
        }
    }

    private void RemoveCharacterLoadingCoroutine()
    {
        if (StarGameManager.Instance == null)
            return;
        if (StarGameManager.Instance.IsTransitionActive())
        {
            StarGameManager.Instance.RemoveLoadObject();
        }
    }

    /// <summary>
    /// Removes one load object per running load, stops every coroutine and resets the tickets, the
    /// load count and the visibility request.
    /// </summary>
    private void ResetLoadCoroutines()
    {
        for(int i = 0; i < LoadsInProgress; ++i)
        {
            RemoveCharacterLoadingCoroutine();
        }

        StopAllCoroutines();
        coroutine_count = 0;
        processing_coroutine = 0;

        MeshToggle = true;

        LoadsInProgress = 0;
    }

	//instruments are dynamically set, so we have to get this once its exported, we can't hardcode this value
	public string GetEquippedInstrument()
	{
		// Each item in the list named characterType plus ":instruments" is a slot name; the first
		// slot whose selection is not 0 gives the result. A slot at -1 also passes this check.
		SList options = gtVariableTable.ListManager.GetList(gtHelpers.Hash(characterType + ":instruments"));

		for (int o = 0; o < options.numItems; ++o)
		{
			int slot = gtHelpers.Hash(options[o]);

			CustomizationSlot s = slots[slot];
			if (s == null)
				continue;

			if (s.selectedCustomization != 0)
			{
				return options[o];
			}
		}
		return string.Empty;
	}

    /// <summary>
    /// Refreshes info every call but builds the slot and customization wrappers only once, linking
    /// each one to this component and its info entry.
    /// </summary>
    private void AddData()
    {
        info = StarSpineInfo.RetrieveInfo(characterType, gameObject.GetComponent<SkeletonAnimation>().skeleton);
		if (slots.Count > 0)
			return;

        foreach (int slot in info.slots.Keys)
        {
            string temp = info.slots[slot].slotName;
            slots.Add(slot, new CustomizationSlot());
            slots[slot].slotName = temp;
            slots[slot].parent = this;
            slots[slot].slotInfo = info.slots[slot];
            for (int j = 0; j < info.slots[slot].customizations.Count; ++j)
            {
                slots[slot].customizations.Add(new Customization());
                slots[slot].customizations[j].parent = this;
                slots[slot].customizations[j].name = info.slots[slot].customizations[j].name;
				slots[slot].customizations[j].custInfo = info.slots[slot].customizations[j];
			}
        }
    }

	public void Start()
	{
        AddData();

        // With no LoadSymbol assigned, the first child is used as the loading indicator and starts
        // hidden.
        if(LoadSymbol == null && transform.childCount > 0)
        {
            LoadSymbol = gameObject.transform.GetChild(0).gameObject;
            LoadSymbol.SetActive(false);
        }

        if (immediateInitialize == true)
            Initialize();
    }

    /// <summary>
    /// Runs once: sets the atlas ID from filePath and the given ID (the instance ID by default),
    /// applies defaultCustomizations, subscribes to animation ends and, if shouldAnimate is set,
    /// starts the default set.
    /// </summary>
    public void Initialize(string ID = "")
    {
		if (initialized)
			return;

		initialized = true;

		if (ID == string.Empty)
            ID = gameObject.GetInstanceID().ToString();

        AtlasID = filePath + ID;

        skinID = StarSpineInfo.GenerateSkinID();

        AddData();

        //for now, set this to have default values in the hashtable
        gtHashTable<StarPlayerInfo.Customization> temp = new gtHashTable<StarPlayerInfo.Customization>();

        for(int d = 0; d < defaultCustomizations.Count; ++d)
        {
            temp.Add(gtHelpers.Hash(defaultCustomizations[d].slotName), defaultCustomizations[d]);
        }

        UpdateCustomizations(temp);

        //We need to listen for an animation and if it is completed, play another....

        Spine.AnimationState state = GetComponent<SkeletonAnimation>().state;
        state.End += OnAnimationFinished;

        if(shouldAnimate)
            SetAnimationType(defaultAnimationName);

	}
	
	private void Update () 
	{
		if (update || autoUpdate)
		{
			update = false;

            gtHashTable<StarPlayerInfo.Customization> temp = new gtHashTable<StarPlayerInfo.Customization>();

            for (int d = 0; d < defaultCustomizations.Count; ++d)
            {
                // Defaults without pivot overrides get the customization's own pivots, resolved by
                // name when one is given. Entries that resolve to -1 hit the continue below and
                // are left out of this update.
                if(defaultCustomizations[d].pivotOverrides.Count == 0)
                {
                    int index = defaultCustomizations[d].customizationIndex;

                    if(defaultCustomizations[d].customizationName != string.Empty)
                    {
                        index = StarSpineInfo.ConvertCustomizationNameToIndex(characterType, defaultCustomizations[d].slotName, defaultCustomizations[d].customizationName);
                    }

                    if (index == -1)
                        continue;

                    if (info.slots.ContainsKey(gtHelpers.Hash(defaultCustomizations[d].slotName)))
                    {
                        defaultCustomizations[d].pivotOverrides = new List<Vector2>(info.slots[gtHelpers.Hash(defaultCustomizations[d].slotName)].customizations[index].pivots);
                    }
                }

                temp.Add(gtHelpers.Hash(defaultCustomizations[d].slotName), defaultCustomizations[d]);
            }

            // The current override shader is passed again so reapplying keeps it.
            UpdateCustomizations(temp, overrideShader);
		}
		
		if (test)
		{
			test = false;
			Initialize();
		}

		if (exportPivots)
		{
			exportPivots = false;

			for (int d = 0; d < defaultCustomizations.Count; ++d)
			{
                defaultCustomizations[d].ExportPivots();
			}
		}
        if (refreshAnimation || refreshBlends)
		{
			
			if (refreshAnimation)
			{
				// When the queue is used up it is refilled from the default set before playing;
				// otherwise the next entry plays. Both need shouldAnimate, and the flag is cleared
				// either way.
				if (animationListIndex == animationList.Count && shouldAnimate)
				{
					ResetAnimations();
					PlayAnimations();
				}
				else if (shouldAnimate)
				{		
                    PlayAnimations();
                }
				refreshAnimation = false;
			}
			if (refreshBlends)
			{
                foreach (int bi in refreshBlendIndecies)
				{
					RedoBlend(bi);
				}
				refreshBlends = false;
                refreshBlendIndecies.Clear();
			}
			SkeletonAnimation skelAnim = GetComponent<SkeletonAnimation>();
			// The state is applied to the skeleton at once so the new pose shows this frame.
			skelAnim.state.Apply(GetComponent<SkeletonRenderer>().skeleton);
		}

		// Runs once the player has any completed project. If the active project is among them, the
		// marker's project-complete animation is set, with the same mirroring and player-marker
		// rules as SetMarkerAnimations.
		if (StarPlayerInfo.Instance != null && StarPlayerInfo.Instance.m_CompletedProjects.Count > 0 && !resetAnimation)
		{
			resetAnimation = true;
            for (int i = 0; i < StarPlayerInfo.Instance.m_CompletedProjects.Count; ++i)
            {
                if (ProjectManager.Instance.CurrActiveProject != null && StarPlayerInfo.Instance.m_CompletedProjects[i].m_ProjectUniqueID == ProjectManager.Instance.CurrActiveProject.basicData.uniqueId)
                {
                    if (gameObject.transform.parent)
                    {
                        //get marker animation
                        StarMarker markerComp = gameObject.transform.parent.GetComponent<StarMarker>();
                        bool playerMarker = false;

                        if (markerComp != null && StarPlayerInfo.Instance.IsPlayerMarker(markerComp.gameObject))
                        {
                            playerMarker = true;
                        }
                        else
                        {
                            playerMarker = false;
                        }

                        if (markerComp != null && markerComp.GetMarkerFaceLeft())
                        {
                            gameObject.transform.localScale = new Vector2(-1, 1);
                        }

                        if (markerComp != null)
                        {
                            string markerAnim = markerComp.GetMarkerProjectCompleteAnimation();
                            if (markerAnim != string.Empty)
                            {
                                SetAnimationType(markerAnim);
                            }
                        }
                    }
                }
            }
        }
	}


    /// <summary>
    /// Resets the tickets and load count to match coroutines stopped in OnDisable, and takes the
    /// mesh's current state as the visibility request.
    /// </summary>
    public void OnEnable()
    {
        coroutine_count = 0;
        processing_coroutine = 0;

        if (mesh == null)
        {
            mesh = GetComponent<MeshRenderer>();
        }

        LoadsInProgress = 0;
        MeshToggle = mesh.enabled;
    }

    /// <summary>
    /// Releases the load objects of unfinished loads and stops them. It restores the mesh to the
    /// requested visibility if a load was cut off, and deallocates every referenced atlas so the
    /// next load references them again.
    /// </summary>
    public void OnDisable()
    {
		for (int i = 0; i < LoadsInProgress; ++i)
		{
			RemoveCharacterLoadingCoroutine();
		}

        StopAllCoroutines();

        if (LoadSymbol != null)
            LoadSymbol.SetActive(false);

        if (mesh != null && LoadsInProgress > 0)
            mesh.enabled = MeshToggle;

        for(int r = 0; r < ReferencedAtlases.Count; ++r)
        {
            AtlasManager.DeallocateAtlas(ReferencedAtlases[r].AtlasName);
        }
        ReferencedAtlases.Clear();
	}

    /// <summary>
    /// The mesh shows only if no load is running; otherwise the end of LoadCustomizations enables
    /// it. mesh must already be cached.
    /// </summary>
    public void ShowCharacter()
    {
        MeshToggle = true;
        mesh.enabled = MeshToggle && (LoadsInProgress == 0);
    }

    public void HideCharacter()
    {
        MeshToggle = false;
        mesh.enabled = MeshToggle && (LoadsInProgress == 0);
    }
}
