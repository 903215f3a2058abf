/*
 * Runs a character-creation screen that shows a boy or girl spine character and builds an outfit
 * for it. It stores the outfit in StarPlayerInfo.Instance.m_PlayerCustomizations. Selecting a
 * gender sets currentCharacter, rebuilds the owned customization and color tables from named
 * variable lists, and may randomize. Randomizing groups slots that exclude each other, picks one
 * name per group, turns each pick into a concrete index and color, fills any empty mandatory
 * slots, then redraws the character. Start initializes both characters and defers the first gender
 * setup to a coroutine; an inspector flag polled in Update writes slot order and default
 * appearance into two quoted, comma-separated strings.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Collections;
using System;

public class StarPlayerCreation : MonoBehaviour {
	public string firstLevelName;
	/// <summary>
	/// Null until MaleSelected or FemaleSelected runs, yet GenerateRandomSlots,
	/// PutOnMandatoryClothes, SetupOwnedCustomizations, UpdateCharacter and ExportCharacter all
	/// read its StarSpineComponent, so a gender must be selected first.
	/// </summary>
	private GameObject currentCharacter;
	public GameObject boy;
	public GameObject girl;
	//export order field  (drag the field to the right then hit "X" export button to export the order)
	public string exportOrder;
	//used to export current char appearance
	public string exportedCharacter;
	/// <summary>
	/// Polled every frame by Update and reset there before ExportCharacter runs, so one tick of the
	/// flag gives exactly one export.
	/// </summary>
	public bool export;
	public GameObject preview;
	//bool value to show currently owned items or all
	public bool onlyOwnedCustomizations = true;
	/// <summary>
	/// Names are hashed with gtHelpers.Hash in GenerateRandomSlots; a listed slot never starts or
	/// joins a random group, and it is also skipped when it appears as another slot's exclusive.
	/// </summary>
	public List<string> excludedSlotsList = new List<string>();
	/// <summary>
	/// Rebuilt on every GenerateRandomSlots call; each key is the hash of the slot that opened a
	/// group, and its value is every slot name that group competes over.
	/// </summary>
	private gtHashTable<List<string>> randomSlotList;

	//Action whenever the options button is clicked
	public void OnOptionsButtonClicked()
	{
		gtGameManager.StartSceneTransition("options_menu");
	}

	/// <summary>
	/// Generates valid random slots list for given gender
	/// example:
	/// 1. if slot_1 is a dress which has "hairs" in it's exclusives list, then we can't have hair 
	/// 	even if it's one of the validslot for gender, so 
	/// 	hashtable puts both slots in list
	/// 		"slot_1" [
	/// 			"slot_1",
	/// 			"hairs",
	/// 		]
	/// , and similarly if slot_2 is a hair, and doesn't have "slot_1" in exclusives list, then it will also try to add his couple slot "slot_1"
	/// in order to keep his pair same
	/// </summary>
	/// <returns>Hashtable of valid random slots</returns>
	/// <param name="onlyOwned">If set to <c>true</c> only owned slots.</param>
	gtHashTable<List<string>> GenerateRandomSlots(bool onlyOwned)
	{
		// Starting with a fresh table keeps groups from an earlier gender or mode from leaking
		// into this run.
		randomSlotList = new gtHashTable<List<string>>();
		gtHashTable<bool> excludedSlots = new gtHashTable<bool>();
		for (int i = 0; i < excludedSlotsList.Count; i++) {
			excludedSlots.Add( gtHelpers.Hash(excludedSlotsList[i]), true );
		}

		gtHashTable<StarSpineComponent.CustomizationSlot> gtSlotList = currentCharacter.GetComponent<StarSpineComponent>().slots;
		gtHashTable<StarSpineComponent.CustomizationSlot> correctGtSlotList = new gtHashTable<StarSpineComponent.CustomizationSlot>();
		// Owned mode reads gtSlotList[slotKey] for each owned key, so every key in
		// m_OwnedCustomizations is expected to also be a slot key of the current character.
		if (onlyOwned) {
			//remove non owned slots from slotList
			foreach (int slotKey in StarPlayerInfo.Instance.m_OwnedCustomizations.Keys) {
				if (excludedSlots.ContainsKey(slotKey)) {
					continue;
				}
				correctGtSlotList.Add(slotKey, gtSlotList[slotKey]);
			}
		}
		else {
			foreach (int slotKey in gtSlotList.Keys) {				
				bool isAllowed = true;
				if (excludedSlots.ContainsKey(slotKey)) {
					isAllowed = false;
				}
				if (isAllowed) {
					correctGtSlotList.Add(slotKey, gtSlotList[slotKey]);	
				}
			}
		}

		//generate list of slots to random choose from
		foreach (int slotKey in correctGtSlotList.Keys) {
			bool bFoundExists = false;
			//add couple (may come real at check)
			int tempBackAddingKey = -1;
			// First test: is this slot's own name already inside some group, as an exclusive added
			// by an earlier slot?
			foreach (int tempkey in randomSlotList.Keys) {
				if (randomSlotList[tempkey].Contains(correctGtSlotList[slotKey].slotName)) {
					bFoundExists = true;
					tempBackAddingKey = tempkey;
					break;
				}
			}
			// Second test: does any group already hold one of this slot's exclusives? A "none"
			// entry stops the scan, so any exclusives listed after it are ignored.
			foreach (string eslot in correctGtSlotList[slotKey].slotInfo.exclusives) {
				if (bFoundExists || eslot == "none") {
					break;
				}
				foreach (int tempkey in randomSlotList.Keys) {
					if (randomSlotList[tempkey].Contains(eslot)) {
						bFoundExists = true;
						tempBackAddingKey = tempkey;
						break;
					}
				}
				if (bFoundExists) {
					break;
				}
			}
			// The slot joins only the first matching group found in key order; two existing groups
			// are never merged, even if this slot touches both.
			if (bFoundExists) {
				//if it already doesn't have this, add slot name
				if (!randomSlotList[tempBackAddingKey].Contains(correctGtSlotList[slotKey].slotName)) {
					randomSlotList[tempBackAddingKey].Add(correctGtSlotList[slotKey].slotName);
				}
				//and exclusives if not exists
				foreach (string eslot in correctGtSlotList[slotKey].slotInfo.exclusives) {
					if (eslot == "none") {
						break;
					}
					if (!randomSlotList[tempBackAddingKey].Contains(eslot)) {
						
						// An exclusive is added only if it is not excluded, and in owned mode only
						// if its hashed name is among the owned slot keys, so picks never land on
						// unusable slots.
						if ((onlyOwned && !correctGtSlotList.ContainsKey(gtHelpers.Hash(eslot))) ||
							excludedSlots.ContainsKey(gtHelpers.Hash(eslot))) {
							continue;
						}
						randomSlotList[tempBackAddingKey].Add(eslot);
					}
				}
			}
			else {
				//if slot's not in list at all, add it
				randomSlotList.Add(slotKey, new List<string>());
				randomSlotList[slotKey].Add(correctGtSlotList[slotKey].slotName);
				//and exclusives if not exists, and is not "none"								
				foreach (string eslot in correctGtSlotList[slotKey].slotInfo.exclusives) {
					if (eslot == "none") {
						break;
					}
					if ((onlyOwned && !correctGtSlotList.ContainsKey(gtHelpers.Hash(eslot))) ||
						excludedSlots.ContainsKey(gtHelpers.Hash(eslot))) {
						continue;
					}
					randomSlotList[slotKey].Add(eslot);
				}
			}
		}
		return randomSlotList;
	}

	/// <summary>
	/// Builds the list of color regions to randomize. Owned mode takes the slotName of the first
	/// entry under each owned color key, which is safe because SetupOwnedCustomizations stores only
	/// non-empty lists. Otherwise it reads the full "&lt;boy|girl&gt;:color_region_info" list.
	/// </summary>
	List<string> GenerateRandomColors(bool onlyOwned) {
		List<string> randomColorsList = new List<string>();

		if (onlyOwned) {
			foreach (int colorKey in StarPlayerInfo.Instance.m_OwnedColors.Keys) {
				randomColorsList.Add(StarPlayerInfo.Instance.m_OwnedColors[colorKey][0].slotName);
			}
		}
		else {
			SList regionsList = gtVariableTable.ListManager.GetList(gtHelpers.Hash( (StarPlayerInfo.Instance.m_isBoy ? "boy" : "girl")+":color_region_info") );
			for (int i = 0; i < regionsList.numItems; i++) {
				randomColorsList.Add(regionsList[i]);
			}
		}
		return randomColorsList;
	}

	//Randomizes current character's clothing slots
	public void RandomizeCharacter() {
		// The outfit is emptied before rebuilding, so slots that get no pick and are not refilled
		// by the mandatory pass end up bare.
		StarPlayerInfo.Instance.m_PlayerCustomizations.Clear();
		StarPlayerInfo.Instance.saveClothingData = true;

		gtHashTable<List<string>> randomSlots = GenerateRandomSlots(onlyOwnedCustomizations);
		List<string> randomColorRegionsList = GenerateRandomColors(onlyOwnedCustomizations);

		foreach (int slotKey in randomSlots.Keys) {
			// Random.Range with int bounds excludes the maximum, so a two-name group yields index
			// 0 or 1 with equal chance.
			int randomIndex = UnityEngine.Random.Range(0, randomSlots[slotKey].Count);
			string selectedSlot = randomSlots[slotKey][randomIndex];
			int selectedSlotKey = gtHelpers.Hash(selectedSlot);
			// Parse the customization names to find an appropriate index and color
			StarPlayerInfo.Customization selectionCusomization = GetValidCustomization(selectedSlotKey, selectedSlot, false, 
				onlyOwnedCustomizations);

			if (selectionCusomization != null) {
				StarPlayerInfo.Instance.m_PlayerCustomizations.Add(selectedSlotKey, selectionCusomization);
			}
		}

		// Color regions are chosen independently of the slot groups; each region gets its own
		// customization when one can be built.
		for (int i = 0; i < randomColorRegionsList.Count; i++) {
			int selectedKey = gtHelpers.Hash(randomColorRegionsList[i]);
			StarPlayerInfo.Customization colorCustomization = GetValidCustomization(selectedKey
				, randomColorRegionsList[i], true
				, onlyOwnedCustomizations);

			if (colorCustomization != null) {
				StarPlayerInfo.Instance.m_PlayerCustomizations.Add(selectedKey, colorCustomization);
			}
		}

		// This runs after both loops so it can see which slots are already filled and which are
		// blocked by the exclusives of chosen items.
		PutOnMandatoryClothes(onlyOwnedCustomizations);
		UpdateCharacter();
	}
	/// <summary>
	/// Turns one chosen slot or color-region name into a concrete customization. Owned mode copies
	/// a random entry from m_OwnedColors or m_OwnedCustomizations under slotKey; this works because
	/// SetupOwnedCustomizations keys those tables by the hash of the same slotName. Otherwise it
	/// parses a random entry from the gender's clothing list and returns null when that list does
	/// not exist.
	/// </summary>
	private StarPlayerInfo.Customization GetValidCustomization(int slotKey, string slot, bool colors, bool onlyOwned)
	{
		if (onlyOwned) {
			gtHashTable<List<StarPlayerInfo.Customization>> listOfCustomizations;
			if (colors) {
				listOfCustomizations = StarPlayerInfo.Instance.m_OwnedColors;
			}
			else {
				listOfCustomizations = StarPlayerInfo.Instance.m_OwnedCustomizations;
			}

			int numCustomizationsForType = listOfCustomizations[slotKey].Count;
			int randomIndex = UnityEngine.Random.Range(0, numCustomizationsForType);			
			StarPlayerInfo.Customization newCustomization = new StarPlayerInfo.Customization(listOfCustomizations[slotKey][randomIndex]);
			return newCustomization;
		}
		else 
		{
			string clothingSlot = slot;
			// Any slot whose name contains "hairs2_colors" draws its values from the
			// "hairs_colors" list but keeps its own slotName on the result.
			if (slot.Contains("hairs2_colors")) {
				clothingSlot = "hairs_colors";
			}

			// Example: a boy and slot "shoes" give the list name "male_clothing_shoes:name";
			// entries look like "name" or "name:color".
			SList allColorsList = gtVariableTable.ListManager.GetList(gtHelpers.Hash((StarPlayerInfo.Instance.m_isBoy ? "male" : "female")+"_clothing_"+clothingSlot+":name"));

			if (allColorsList == null) {
				return null;
			}

			// Color regions count as mandatory here, so the blank-out chance below never applies
			// to them.
			bool isMandatory = true;
			if (!colors) {
				isMandatory = StarSpineInfo.IsSlotMandatory(StarPlayerInfo.Instance.m_isBoy ? "boy" : "girl", slot);
			}

			int numTotalColors = allColorsList.numItems;

			int randomIndex = UnityEngine.Random.Range(0, numTotalColors);			
			StarPlayerInfo.Customization newCustomization = new StarPlayerInfo.Customization();

			// Parse the customization names to find an appropriate index and color
			string[] allInfo = allColorsList[randomIndex].Split(':');

			if (!colors) {
				newCustomization.customizationIndex = StarSpineInfo.ConvertCustomizationNameToIndex(
					StarPlayerInfo.Instance.m_isBoy ? "boy" : "girl", 
					slot, 
					allInfo[0] );
			}
			else {
				newCustomization.customizationIndex = 0; //class zero always
			}

			newCustomization.slotName = slot;
			if (allInfo.Length > 1) {
				newCustomization.SetColor(ColorUtil.ConvertColorNameToColor(allInfo[1]));
			}
			else {
				// Entries with no color part get (-1,-1,-1); SetupOwnedCustomizations and
				// PutOnMandatoryClothes use the same value in the same case.
				newCustomization.SetColor(new Color(-1f, -1f, -1f));
			}
			//if this is not a mandatory slot, with half a chance, select a class 0 for it
			StarPlayerInfo.Customization offlineCustomization= new StarPlayerInfo.Customization();
			// The parsed pick is built first either way; on this branch it is simply discarded
			// when the blank index-0, white customization is returned.
			if (!isMandatory && !colors) {
				offlineCustomization.customizationIndex = 0;
				offlineCustomization.slotName = slot;
				offlineCustomization.SetColor(Color.white);
				if (UnityEngine.Random.Range(0f, 1f) > 0.5f) {
					return offlineCustomization;						
				}				
			}

			return newCustomization;
		}
	}

	//puts on mandatory slots if not exists on currently selected slot list
	void PutOnMandatoryClothes(bool onlyOwned, int defaultCustomizationIndex = -1)
	{
		gtHashTable<StarSpineComponent.CustomizationSlot> gtCustomizationSlots = currentCharacter.GetComponent<StarSpineComponent>().slots;

		gtHashTable<StarPlayerInfo.Customization> customizations
			= StarPlayerInfo.Instance.m_PlayerCustomizations;


		gtHashTable<List<StarPlayerInfo.Customization>> ownedCustomizations
			= StarPlayerInfo.Instance.m_OwnedCustomizations;

		string gender = StarPlayerInfo.Instance.m_isBoy ? "boy" : "girl";

		foreach (int slotKey in gtCustomizationSlots.Keys) {
			string slot = gtCustomizationSlots[slotKey].slotName;
			bool isMandatory = StarSpineInfo.IsSlotMandatory(gender, slot);
			if (!isMandatory) {
				continue;
			}
			//is there any exclusives that runs for current slot, if there is then continue
			bool clear = true;
			foreach (int slotKeyC in customizations.Keys) {
				var exclusives = StarSpineInfo.GetExclusives(gender, customizations[slotKeyC].slotName);
				if (exclusives.Contains(slot)) {
					clear = false;
					break; 
				}
			}
			if (!clear) {
				continue;
			}

			//mandatory, if not exists 
			if (onlyOwned) {
				//if this owned
				if (ownedCustomizations.ContainsKey(slotKey)) {
					if (ownedCustomizations[slotKey].Count > 0) {
						int rndCustIndex = UnityEngine.Random.Range(0, ownedCustomizations[slotKey].Count);
						if (customizations.ContainsKey(slotKey)) {
							//replace it if default index
							if (customizations[slotKey].customizationIndex == 0) {
								customizations[slotKey] = new StarPlayerInfo.Customization(ownedCustomizations[slotKey][rndCustIndex]);
							}
						}
						else {
							//etc add it
							customizations.Add(slotKey, new StarPlayerInfo.Customization(ownedCustomizations[slotKey][rndCustIndex]));	
						}
					}
				}
			}
			else 
			{
				//mandatory, if not exists 
				SList allColorsList = gtVariableTable.ListManager.GetList(gtHelpers.Hash((StarPlayerInfo.Instance.m_isBoy ? "male" : "female")+"_clothing_"+slot+":name"));

				// No clothing list for this slot means nothing can be picked, so any existing
				// entry is left untouched.
				if (allColorsList == null) {
					continue;
				}

				int numTotalColors = allColorsList.numItems;

				int randomIndex = UnityEngine.Random.Range(0, numTotalColors);			
				StarPlayerInfo.Customization newCustomization = new StarPlayerInfo.Customization();

				// Parse the customization names to find an appropriate index and color
				string[] allInfo = allColorsList[randomIndex].Split(':');

				newCustomization.customizationIndex = StarSpineInfo.ConvertCustomizationNameToIndex(
					StarPlayerInfo.Instance.m_isBoy ? "boy" : "girl", 
					slot, 
					allInfo[0] );

				newCustomization.slotName = slot;
				if (allInfo.Length > 1) {
					newCustomization.SetColor(ColorUtil.ConvertColorNameToColor(allInfo[1]));
				}
				else {
					newCustomization.SetColor(new Color(-1f, -1f, -1f));
				}
				if (customizations.ContainsKey(slotKey)) {
					//replace it if default index
					if (customizations[slotKey].customizationIndex == 0) {
						customizations[slotKey] = newCustomization;
					}
				}
				else {
					//etc add it
					customizations.Add(slotKey, newCustomization);
				}
			}
		}
	}

	//Leads into next level based on given level name in inspector
	public void FinishedWithCreation() {
		// The inbox is cleared only when a network user exists; the scene change to firstLevelName
		// happens either way.
		if (NetworkManager.Instance != null && NetworkManager.Instance.userInfo != null)
		{
			NetworkManager.Instance.userInfo.userInbox.Clear();
		}
		gtGameManager.StartSceneTransition(firstLevelName);	
	}

	//Setup selections for a boy character
	public void MaleSelected(bool force) {
		// hasChanged is true when the stored gender was girl. Passing force re-runs the setup
		// without randomizing. currentCharacter is set before SetupOwnedCustomizations, which
		// reads its slots, and the owned tables are cleared first because setup only adds to them.
		// Coming back from "store" keeps the current outfit.
		bool hasChanged = !StarPlayerInfo.Instance.m_isBoy;
		if (hasChanged || force) {
			boy.GetComponent<StarSpineComponent>().ShowCharacter();
			girl.GetComponent<StarSpineComponent>().HideCharacter();
			currentCharacter = boy;
			StarPlayerInfo.Instance.m_OwnedCustomizations.Clear();
			StarPlayerInfo.Instance.m_OwnedColors.Clear();
			if (StarGameManager.Instance.GetPreviousScene() != "store") {
				StarPlayerInfo.Instance.m_PlayerCustomizations.Clear();
			}
			// Set before RandomizeCharacter, whose color list and clothing lookups read m_isBoy.
			StarPlayerInfo.Instance.SetGender(true);
			SetupOwnedCustomizations("boy_starting_customizations:types");
			if (hasChanged) {
				RandomizeCharacter();
			}
		}
	}

	//Setup selections for a girl character
	public void FemaleSelected(bool force) {
		// Mirror of MaleSelected; here hasChanged is true when the stored gender was boy.
		bool hasChanged = StarPlayerInfo.Instance.m_isBoy;
		if (hasChanged || force) {
			girl.GetComponent<StarSpineComponent>().ShowCharacter();
			boy.GetComponent<StarSpineComponent>().HideCharacter();
			currentCharacter = girl;
			StarPlayerInfo.Instance.m_OwnedCustomizations.Clear();
			StarPlayerInfo.Instance.m_OwnedColors.Clear();
			if (StarGameManager.Instance.GetPreviousScene() != "store") {
				StarPlayerInfo.Instance.m_PlayerCustomizations.Clear();
			}
			StarPlayerInfo.Instance.SetGender(false);
			SetupOwnedCustomizations("girl_starting_customizations:types");
			if (hasChanged) {
				RandomizeCharacter();
			}
		}
	}

	//Action when store button is clicked
	//Opens store scene
	public void StoreSelected() {
		// The store type follows onlyOwnedCustomizations, the same mode the randomizer uses.
		if (onlyOwnedCustomizations) {
			StarGameManager.Instance.m_storeType = StarGameManager.EStoreType.CharacterCustomization;
		}
		else {
			StarGameManager.Instance.m_storeType = StarGameManager.EStoreType.CharacterEditor;
		}
		gtGameManager.StartSceneTransition("store");
	}

	//Sets up the character selection to only viewable selections from the strings in the list name given
	void SetupOwnedCustomizations(string listName)
	{
		StarPlayerInfo.Instance.saveClothingData = true;

		gtHashTable<StarSpineComponent.CustomizationSlot> gtSlotList = currentCharacter.GetComponent<StarSpineComponent>().slots;

		SList ownedList = gtVariableTable.ListManager.GetList(gtHelpers.Hash(listName));
		for (int typeIndex = 0; typeIndex < ownedList.numItems; ++typeIndex)
		{
			// Only the part before the first ':' is kept as the prefix for the per-type list.
			string ownedKey = listName.Split(':')[0] + ":" + ownedList[typeIndex];
			SList ownedListByType = gtVariableTable.ListManager.GetList(gtHelpers.Hash(ownedKey));
			if (ownedListByType == null)
			{
				continue;
			}

			List<StarPlayerInfo.Customization> newOwnedCustomizationList = new List<StarPlayerInfo.Customization>();
			List<StarPlayerInfo.Customization> newOwnedColorsList = new List<StarPlayerInfo.Customization>();
			for (int stringIndex = 0; stringIndex < ownedListByType.numItems; ++stringIndex)
			{
				bool colorChange = false;

				foreach (int k in gtSlotList.Keys)
				{
					// Need to split off the color name
					if (gtSlotList[k].slotName == ownedList[typeIndex])
					{
						colorChange = true;
						for (int i = 0; i < gtSlotList[k].customizations.Count; ++i)
						{
							string[] allInfo = ownedListByType[stringIndex].Split(':');

							// Every position whose name matches is added, so a name listed twice
							// in a slot yields two owned entries.
							if (gtSlotList[k].customizations[i].name == allInfo[0])
							{
								StarPlayerInfo.Customization ownedCustomization = new StarPlayerInfo.Customization();
								ownedCustomization.slotName = ownedList[typeIndex];
								ownedCustomization.customizationIndex = i;
								Color newColor = new Color(-1,-1,-1);
								if (allInfo.Length > 1)
								{
									newColor = ColorUtil.ConvertColorNameToColor(allInfo[1]);
								}
								ownedCustomization.SetColor(newColor);
								newOwnedCustomizationList.Add(ownedCustomization);
							}
						}
						// Capital "None" is checked here, unlike the lowercase "none" that ends
						// exclusives lists.
						if (ownedListByType[stringIndex] == "None") {
							StarPlayerInfo.Customization ownedCustomization = new StarPlayerInfo.Customization();
							ownedCustomization.slotName = ownedList[typeIndex];
							newOwnedCustomizationList.Add(ownedCustomization);
						}
					}
				}
				// The type matched no slot of the character, so the entry is treated as a color
				// region.
				if (!colorChange)
				{
					string[] allInfo = ownedListByType[stringIndex].Split(':');
					StarPlayerInfo.Customization ownedCustomization = new StarPlayerInfo.Customization();
					ownedCustomization.slotName = ownedList[typeIndex];
					ownedCustomization.customizationIndex = 0;
					Color newColor = new Color(-1,-1,-1);
					if (allInfo.Length > 1)
					{
						newColor = ColorUtil.ConvertColorNameToColor(allInfo[1]);
					}
					ownedCustomization.SetColor(newColor);
					newOwnedColorsList.Add(ownedCustomization);
				}
			}

			// Only non-empty lists are stored; GenerateRandomColors and GetValidCustomization
			// index into these lists without checking their length.
			if (newOwnedCustomizationList.Count > 0)
			{
				StarPlayerInfo.Instance.m_OwnedCustomizations.Add(gtHelpers.Hash(ownedList[typeIndex]), newOwnedCustomizationList);
			}

			if (newOwnedColorsList.Count > 0)
			{
				StarPlayerInfo.Instance.m_OwnedColors.Add(gtHelpers.Hash(ownedList[typeIndex]), newOwnedColorsList);
			}
		}
	}

	//Updates the gameobject (sprite count will always be present because of idle animation)
	void UpdateCharacter()
	{
		// Sets the Idle animation, then applies every entry of m_PlayerCustomizations to the shown
		// character.
		StarSpineComponent starSpine = currentCharacter.GetComponent<StarSpineComponent>();
		string startAnimation = "Idle";
		starSpine.SetAnimationType(startAnimation);
		starSpine.UpdateCustomizationsAltAtlas(StarPlayerInfo.Instance.m_PlayerCustomizations, string.Empty);
	}

	/// <summary>
	/// Example: sorted slots ["hairs","shirt"] and colors ["skin"] build
	/// "\"hairs\",\"shirt\",\"skin\",\"". TrimEnd then strips the trailing quote and comma, and one
	/// quote is appended, giving "\"hairs\",\"shirt\",\"skin\"". exportedCharacter follows the same
	/// order with "index:colorName" per name, taken from the character's defaultCustomizations.
	/// </summary>
	void ExportCharacter() {
		exportOrder = "\"";
		exportedCharacter = "\"";

		gtHashTable<string> gtCombinedList = GetCombinedExportedSlots("slots");
		List<string> gtFinalListOfExportedSlots = GetFinalExportedSlots(gtCombinedList);
		gtCombinedList = GetCombinedExportedSlots("color_region_info");
		List<string> gtFinalListOfExportedColors = GetFinalExportedSlots(gtCombinedList);
		for (int i = 0; i < gtFinalListOfExportedSlots.Count; i++) {
			exportOrder += gtFinalListOfExportedSlots[i] + "\",\"";
		}
		for (int i = 0; i < gtFinalListOfExportedColors.Count; i++) {
			exportOrder += gtFinalListOfExportedColors[i] + "\",\"";
		}

		gtHashTable<StarPlayerInfo.Customization> defaultChar = new gtHashTable<StarPlayerInfo.Customization>();
		for (int i = 0; i < currentCharacter.GetComponent<StarSpineComponent>().defaultCustomizations.Count; i++) {
			int key = gtHelpers.Hash( currentCharacter.GetComponent<StarSpineComponent>().defaultCustomizations[i].slotName );
			defaultChar.Add(key, currentCharacter.GetComponent<StarSpineComponent>().defaultCustomizations[i]);
		}
		
		for (int i = 0; i < gtFinalListOfExportedSlots.Count; i++) {
			int key = gtHelpers.Hash(gtFinalListOfExportedSlots[i]);
			if (defaultChar.ContainsKey(key)) {
				exportedCharacter += defaultChar[key].customizationIndex + ":"
					+ ColorUtil.ConvertColorToColorName(defaultChar[key].GetColor()) + "\",\"";
			}
			else {
				// A name with no default customization exports as index 0, white.
				exportedCharacter += "0:white\",\"";
			}
		}
		for (int i = 0; i < gtFinalListOfExportedColors.Count; i++) {
			int key = gtHelpers.Hash(gtFinalListOfExportedColors[i]);
			if (defaultChar.ContainsKey(key)) {
				exportedCharacter += defaultChar[key].customizationIndex + ":"
					+ ColorUtil.ConvertColorToColorName(defaultChar[key].GetColor()) + "\",\"";
			}
			else {
				exportedCharacter += "0:white\",\"";
			}
		}

		char[] removeChars = { '"', ',' };
		// TrimEnd strips every trailing quote and comma character, not just the final separator;
		// with no names at all, the result is a single quote.
		exportOrder = exportOrder.TrimEnd(removeChars);
		exportOrder += "\"";
		exportedCharacter = exportedCharacter.TrimEnd(removeChars);
		exportedCharacter += "\"";
	}

	/// <summary>
	/// Union of the girl and boy lists named "&lt;gender&gt;:&lt;listName&gt;", girl first; a name
	/// already present, by hash, is skipped.
	/// </summary>
	gtHashTable<string> GetCombinedExportedSlots(string listName) {
		SList girlSlotList = gtVariableTable.ListManager.GetList(gtHelpers.Hash("girl:"+listName));
		SList boySlotList = gtVariableTable.ListManager.GetList(gtHelpers.Hash("boy:"+listName));
		
		gtHashTable<string> combinedTable = new gtHashTable<string>();	
		for (int i = 0; i < girlSlotList.numItems; i++) {
			int key = gtHelpers.Hash(girlSlotList[i]);
			if (combinedTable.ContainsKey(key)) {
				continue;
			}
			combinedTable.Add(key, girlSlotList[i]);
		}
		for (int i = 0; i < boySlotList.numItems; i++) {
			int key = gtHelpers.Hash(boySlotList[i]);
			if (combinedTable.ContainsKey(key)) {
				continue;
			}
			combinedTable.Add(key, boySlotList[i]);
		}
		return combinedTable;
	}

	List<string> GetFinalExportedSlots(gtHashTable<string> combined) {
		List<string> finalListOfExportedSlots= new List<string>();
		foreach (int key in combined.Keys) {
			finalListOfExportedSlots.Add(combined[key]);
		}
		// Sorting with the default string comparer makes the export order alphabetical rather than
		// dependent on hash-table enumeration.
		finalListOfExportedSlots.Sort();
		return finalListOfExportedSlots;
	}

	void Start () {	
		// Narrow screens, e.g. 4:3 at about 1.33, get a 1.5x preview moved 30 units left and set
		// to y -25.
		if (Camera.main.aspect < 1.4f) {
			preview.transform.localScale = new Vector2(1.5f, 1.5f);
			preview.GetComponent<RectTransform>().anchoredPosition = new Vector2(
				preview.GetComponent<RectTransform>().anchoredPosition.x - 30, -25);
		}

		// Both characters are activated and initialized up front because the gender handlers call
		// Show and Hide on both.
		girl.SetActive(true);
		boy.SetActive(true);

		girl.GetComponent<StarSpineComponent>().Initialize(string.Empty);
		boy.GetComponent<StarSpineComponent>().Initialize(string.Empty);

		StartCoroutine(DelayedCharacterUpdate());

		// Very wide screens, e.g. 19.5:9 at about 2.17, enlarge the first background by 4.5% and
		// align the second to its right edge. Any exception, such as a missing object, is
		// swallowed so Start still completes.
		if (Camera.main.aspect > 1.78f) {
			try {
				RectTransform bg1 = GameObject.Find("Level/0-Background/GameObject").GetComponent<RectTransform>();
				bg1.sizeDelta = new Vector2(bg1.rect.width * 1.045f, bg1.rect.height * 1.045f);
				RectTransform bg2 = GameObject.Find("Level/0-Background/GameObject 1").GetComponent<RectTransform>();
				bg2.anchoredPosition = new Vector2(bg1.offsetMax.x, bg2.anchoredPosition.y);
			} catch (Exception) {
			}
		}
	}

	IEnumerator DelayedCharacterUpdate()
	{
		// Waits until the current frame finishes rendering. The forced call then re-runs setup for
		// the stored gender; hasChanged is false here, so randomizing happens only below.
		yield return new WaitForEndOfFrame();
		if (!StarPlayerInfo.Instance.m_isBoy) {
			FemaleSelected(true);
		}
		else {
			MaleSelected(true);
		}
		
		// Returning from "store" keeps the outfit chosen there and only redraws it; any other
		// entry randomizes.
		if (StarGameManager.Instance.GetPreviousScene() != "store") {
			RandomizeCharacter();
		}
		else {
			UpdateCharacter();
		}

		StarSpineComponent spine = currentCharacter.GetComponent<StarSpineComponent>();
		spine.SetAnimationType("Idle");
	}

	void Update () {
		if (export) {
			export = false;
			ExportCharacter();
		}
	}

	void OnLevelWasLoaded(int level)
	{
	}
}
