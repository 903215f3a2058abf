/*
 * Drives the clothing shop screen. It loads item and color definitions for the chosen tab from
 * variable-table lists, filters them by store type and ownership, and shows them in two
 * horizontally scrolling lists whose pooled entries Update builds on demand. Clicks edit
 * currentCustomizations, selectedEntries, purchases and clothingChanges, and the preview character
 * is redressed after each change. OnLevelWasLoaded must run first: it calls Setup, which fills
 * currentCustomizations and sets createList to Start, and it fetches the list transforms. Buying
 * goes through dialogs and SpendCost callbacks, and LeaveShop writes the result back to the player
 * or NPC before leaving the scene.
 */
using System;
using System.Collections.Generic;
using pellaNo.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class StarShopWindow : pellaNo.UI.gtUIObject
{
	/// <summary>
	/// A colorsPerColumn of 1 makes the color strip a single row. AddColor uses colorsRowOffset as
	/// the horizontal gap between colors and colorsColumnOffset as the vertical one.
	/// </summary>
	const int colorsPerColumn = 1;
	const int colorsColumnOffset = -25;
	const int colorsRowOffset = 10;
	
	public StarClothingListEntry clothingItemPrefab;
	public StarClothingListEntry colorItemPrefab;
	public GameObject player;
	public GameObject shopList;
	public GameObject shopListMask;
	public GameObject requiredStyleGroup;
	public Text requiredStylePointsText;
	public Text currentStylePointText;
	public GameObject inputBlock;
	/// <summary>
	/// The first child's Text of this button shows the name of the current color type.
	/// </summary>
	public GameObject colorSwapButton;
	public List<StarHudListTab> tabs;
	public List<StarHudListTab> subTabs;
	/// <summary>
	/// Content transform of the clothing list, fetched in OnLevelWasLoaded. Pooled entries are
	/// parented to it, and AddItem widens it as entries are placed.
	/// </summary>
	RectTransform shopListRectTransform;
	/// <summary>
	/// Holds the filtered, sorted definitions for all slots of the current tab. An entry's
	/// entryNumber is its index here.
	/// </summary>
	List<ItemDefinition> itemList = new List<ItemDefinition>();
	TabType currentTabType;
	int numberOfItems;
	/// <summary>
	/// Number of rows in the clothing grid: 2 by default, or 3 on screens narrower than 3:2, as set
	/// in OnLevelWasLoaded.
	/// </summary>
	int itemsPerColumn = 2;
	/// <summary>
	/// Index into tabs of the selected main tab. AddClothingItem reads that tab's name and new
	/// badge for the new-item check.
	/// </summary>
	int currentTabIndex;
	/// <summary>
	/// Set in Setup from the player, the NPC or the friend. It chooses the male or female list keys
	/// and the boy or girl slot lookups.
	/// </summary>
	bool isBoy;
	/// <summary>
	/// Snapshot of currentCustomizations taken in OnLevelWasLoaded. OnTakeOffClicked puts it back,
	/// and so does OnDestroy when purchases are still pending.
	/// </summary>
	gtHashTable<StarPlayerInfo.Customization> originalCustomizations = new gtHashTable<StarPlayerInfo.Customization>();
	/// <summary>
	/// Holds selected items that are not yet owned, one per slot hash. A color entry on the second
	/// hair color type is keyed by hairs2_colors instead of its own slot.
	/// </summary>
	gtHashTable<Purchase> purchases = new gtHashTable<Purchase>();
	/// <summary>
	/// Holds owned items chosen in place of what the player wears, plus bought items and mandatory
	/// refills. It is keyed the same way as purchases.
	/// </summary>
	gtHashTable<Purchase> clothingChanges = new gtHashTable<Purchase>();
	/// <summary>
	/// Maps a slot hash to the entryNumber of the entry shown as selected. FindSelectedEntry uses
	/// it to locate that entry among the built children.
	/// </summary>
	gtHashTable<int> selectedEntries = new gtHashTable<int>();

	public GameObject shopListColors;
	public GameObject shopListColorsMask;
	RectTransform shopListColorsRectTransform;
	int numberOfColors;
	/// <summary>
	/// Color TabType that Update checks every frame. Any of the color values makes it extend the
	/// color strip through UpdateColorsList, and None stops that.
	/// </summary>
	TabType createColorsList = TabType.None;
	/// <summary>
	/// Color types and button labels of the current tab. currentColorsTypeIndex picks one of them
	/// and is also the index into currentColorsItems, so a tab's color slots must appear in the
	/// same order as its color types.
	/// </summary>
	TabType[] currentColorsTypes = null;
	string[] currentColorSwapNames = null;
	int currentColorsTypeIndex = 0;
	/// <summary>
	/// Non-color slot names loaded for the current tab. OnEntryClicked uses it to tell whether an
	/// excluded slot is shown in this list.
	/// </summary>
	List<string> currentItems = new List<string>();
	List<ItemDefinition> colorsItemList = new List<ItemDefinition>();
	/// <summary>
	/// Color slot names of the current tab, in data-string order. ClearColorEntries(false) keeps
	/// them so SwapColorWindow can reload another color slot.
	/// </summary>
	List<string> currentColorsItems = new List<string>();
	/// <summary>
	/// What the shopper owns, per slot hash: the player's, the NPC's or the friend's tables,
	/// assigned in Setup. OwnedClothing and OwnedColor read them, and OnPurchase adds to them.
	/// </summary>
	gtHashTable<List<StarPlayerInfo.Customization>> currentOwnedCustomizations = new gtHashTable<List<StarPlayerInfo.Customization>>();
	gtHashTable<List<StarPlayerInfo.Customization>> currentOwnedColors = new gtHashTable<List<StarPlayerInfo.Customization>>();
	/// <summary>
	/// What the preview character wears, per slot hash, as edited in this shop. The code treats
	/// index 0 in a slot as nothing worn. LeaveShop writes this table back.
	/// </summary>
	gtHashTable<StarPlayerInfo.Customization> currentCustomizations = new gtHashTable<StarPlayerInfo.Customization>();
	
	int columnOffset = 10;
	int rowOffset = 15;
	
	/// <summary>
	/// Starting scroll marks for the two lists. With scroll offset 0, the first UpdateClothingList
	/// sees itemsMoved 0 and adds (0 - (-7)) * itemsPerColumn entries: 14 for two rows or 21 for
	/// three. The color strip gets (0 - (-10)) * 1 = 10 entries.
	/// </summary>
	int defaultFurthestColor = -10;
	int defaultFurthestItem = -7;

	/// <summary>
	/// Bounds of the color entries currently built, the counterparts of listCreationIndexMax and
	/// listCreationIndexMin for the color strip.
	/// </summary>
	int colorsListCreationIndexMax;
	int colorsListCreationIndexMin;
	
	public Sprite EmptyIcon;
	
	/// <summary>
	/// The column position last handled by UpdateColorsList and UpdateClothingList. Scrolling past
	/// it adds entries forward, and scrolling back before it adds entries backward.
	/// </summary>
	int furthestColor = -10;
	int furthestItem = -7;
	/// <summary>
	/// Cap on live entries. Once it is reached, AddClothing and AddColors hand one child back to
	/// the pool for each entry they add.
	/// </summary>
	int maxNumberOfItems = 14;
	int maxNumberOfColors = 14;
	/// <summary>
	/// listCreationIndexMax is the itemList index where the next forward add starts.
	/// listCreationIndexMin is where a backward add starts; taken modulo the child count, it also
	/// picks which child goes back to the pool at the cap.
	/// </summary>
	int listCreationIndexMax;
	int listCreationIndexMin;

	string defaultBuyText = string.Empty;
	string defaultDoneText = string.Empty;

	/// <summary>
	/// The TabType that Update dispatches on every frame. It starts at None, so nothing is built
	/// before Setup sets it to Start. CreateShopList then sets it to the open tab's type.
	/// </summary>
	TabType createList = TabType.None;
	
	public RectTransform ShopListRectTransform { get; private set; }
	
	public int ItemsPerColumn { get; private set; }
	
	public List<string> CurrentItems { get; private set; }
	
	public int ColumnOffset { get; private set; }
	
	public int RowOffset { get; private set; }

	/// <summary>
	/// Horizontal scale of SceneHudCanvas, read in Setup and passed to SelectTab for sub tabs.
	/// </summary>
	float cachedScalar = 0f;

	public ParticleSystem styleGainParticles;
	public ParticleSystem styleGoalParticles;
	public StarShoppingCart shoppingCart;
	
	#region Creating Entries

	/// <summary>
	/// Empties the clothing list and resets its width, counters, scroll marks and scroll position,
	/// so the next UpdateClothingList refills it from index 0. It also unloads unused assets. Unity
	/// defers Destroy to the end of the frame, so childCount stays constant while the loop runs.
	/// </summary>
	public void ClearEntries()
	{
		for(int i = 0; i < shopListRectTransform.childCount; ++i)
		{
			GameObject child = shopListRectTransform.GetChild(i).gameObject;
			Destroy(child);
		}
		
		shopListRectTransform.sizeDelta = new Vector2(0f, shopListRectTransform.sizeDelta.y);
		numberOfItems = 0;
		currentItems.Clear();
		furthestItem = defaultFurthestItem;
		listCreationIndexMax = 0;
		listCreationIndexMin = 0;
		itemList.Clear();
		// The ScrollRect is disabled and its velocity zeroed so leftover momentum can't move the
		// emptied list. CreateShopList enables it again.
		shopListMask.GetComponent<ScrollRect>().enabled = false;
		shopListMask.GetComponent<ScrollRect>().velocity = new Vector2(0f, 0f);
		shopListRectTransform.anchoredPosition = new Vector2(0f, shopListRectTransform.anchoredPosition.y);
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Does the same reset for the color strip. Passing false keeps currentColorsItems, as
	/// SwapColorWindow does, because it still needs the tab's color slot names.
	/// </summary>
	public void ClearColorEntries(bool clearCurrentColors = true)
	{
		for(int i = 0; i < shopListColorsRectTransform.childCount; ++i)
		{
			GameObject child = shopListColorsRectTransform.GetChild(i).gameObject;
			Destroy(child);
		}
		
		shopListColorsRectTransform.sizeDelta = new Vector2(0f, shopListColorsRectTransform.sizeDelta.y);
		numberOfColors = 0;
		if (clearCurrentColors)
		{
			currentColorsItems.Clear();
		}
		furthestColor = defaultFurthestColor;
		colorsListCreationIndexMax = 0;
		colorsListCreationIndexMin = 0;
		colorsItemList.Clear();
		shopListColorsMask.GetComponent<ScrollRect>().enabled = false;
		shopListColorsMask.GetComponent<ScrollRect>().velocity = new Vector2(0f, 0f);
		shopListColorsRectTransform.anchoredPosition = new Vector2(0f, shopListColorsRectTransform.anchoredPosition.y);
	}

	/// <summary>
	/// Opens a main tab. dataString holds the 1-based tab number and then slot names, all separated
	/// by colons. For example, "2:slotA:slotB" selects tabs[1] and loads slotA and slotB.
	/// </summary>
	public void ChangeTabs(StarHudListTab tabData)
	{
		string dataString = tabData.dataString;
		TabType tabType = tabData.tabType;
		TabType [] colorTypes = tabData.colorTypes.ToArray();
		bool createSubList = false;

		string[] tokens = dataString.Split(':');
		// isInstrument holds whether the numbered tab is already selected. If it is, the method
		// returns without rebuilding anything.
		bool isInstrument = tabs[int.Parse(tokens[0]) - 1].isSelected;
		if(isInstrument)
			return;

		int oldTabIndex = currentTabIndex;
		
		// Hides the previous tab's sub tabs before subTabs is replaced below.
		HideSubTabs();
		for(int i = 0; i < tabs.Count; ++i)
		{
			if(int.Parse(tokens[0]) == i + 1)
			{
				tabs[i].SelectTab();
				currentTabIndex = i;
				tabs[i].viewed = true;
				// The selected tab's own type replaces the one read from tabData. tabData still
				// supplies the tokens, color types and color names.
				tabType = tabs[i].tabType;
				
				if(tabs[i].subTabs.Count > 0)
				{
					createSubList = true;
					subTabs = tabs[i].subTabs;
				}
			}
			else
			{
				tabs[i].UnselectTab();
				// The tab being left was marked viewed when it was selected, so its new badge is
				// hidden here.
				if(tabs[i].newIcon != null && oldTabIndex == i)
					tabs[i].newIcon.SetActive(false);
			}
		}
		
		if(!isInstrument)
		{
			CreateShopList(tabType, colorTypes, tabData.colorSwapNames.ToArray(), tokens, createSubList);
		}
	}

	/// <summary>
	/// Opens a sub tab of the current main tab. Update calls it with a sub tab right after such a
	/// main tab opens. It returns at once for a null tab, and it rebuilds the list only when the
	/// numbered sub tab was not already selected.
	/// </summary>
	public void ChangeSubTabs(StarHudListTab tabData)
	{
		if(tabData == null) return;

		string dataString = tabData.dataString;
		TabType tabType = tabData.tabType;
		TabType [] colorTypes = tabData.colorTypes.ToArray();
		bool createSubList = false;

		string[] tokens = dataString.Split(':');
		
		for(int i = 0; i < subTabs.Count; ++i)
		{
			if(int.Parse(tokens[0]) == i + 1)
			{
				// Here createSubList records whether this sub tab was selected before the call. A
				// true value skips the rebuild below.
				createSubList = subTabs[i].isSelected;
				tabType = subTabs[i].tabType;
				subTabs[i].SelectTab(true, cachedScalar);
			}
			else
			{
				subTabs[i].UnselectTab();
			}
		}
		
		if(!createSubList)
		{
			CreateShopList(tabType, colorTypes, tabData.colorSwapNames.ToArray(), tokens, true);
		}
	}

	/// <summary>
	/// Cycles to the tab's next color type and reloads the strip. With two color types, the index
	/// goes 0, 1, 0. The strip refills on later frames: createColorsList is set to the new type,
	/// and ClearColorEntries has reset furthestColor.
	/// </summary>
	public void SwapColorWindow()
	{
		ClearColorEntries(false);
		currentColorsTypeIndex = ++currentColorsTypeIndex % currentColorsTypes.Length;
		createColorsList = currentColorsTypes[currentColorsTypeIndex];
		colorSwapButton.transform.GetChild(0).GetComponent<Text>().text = currentColorSwapNames[currentColorsTypeIndex];
		colorsItemList.Clear();
		shopListColorsMask.GetComponent<ScrollRect>().enabled = true;
		shopListColorsMask.GetComponent<ScrollRect>().velocity = new Vector2(0f, 0f);
		shopListColorsRectTransform.anchoredPosition = new Vector2(0f, shopListColorsRectTransform.anchoredPosition.x);
		// Passing addToCurrent false keeps the slot, already listed in currentColorsItems, from
		// being appended again.
		GetItemList(currentColorsItems[currentColorsTypeIndex], false);
	}

	/// <summary>
	/// Rebuilds both lists for a tab. It disposes the pools, clears the entries, configures the
	/// color panel, then loads each slot in slotNames from index 1, because index 0 is the tab
	/// number. Update builds the entries afterwards, driven by the createList and createColorsList
	/// values set here.
	/// </summary>
	void CreateShopList(TabType type, TabType [] colorTypes, string[] colorNames, string[] slotNames, bool isSubTab)
	{
		if(isSubTab)
		{
			ShowSubTabs();
		}
		// Both pools are destroyed before the lists are cleared. Entries come back through
		// GetObjectFromObjectPool when the lists are refilled.
		StarObjectPool.Instance.DestroyPool("StoreClothing");
		StarObjectPool.Instance.DestroyPool("StoreColors");
		
		ClearEntries();
		currentTabType = type;
		createList = type;
		ClearColorEntries();
		currentColorsTypeIndex = 0;
		
		// A tab with color types shows the color panel. The swap button appears only when there is
		// more than one type to cycle through.
		if(colorTypes.Length > 0)
		{
			shopListColorsMask.transform.parent.gameObject.SetActive(true);
			if(colorTypes.Length == 1)
				colorSwapButton.SetActive(false);
			else
				colorSwapButton.SetActive(true);

			currentColorsTypes = colorTypes;
			currentColorSwapNames = colorNames;
			createColorsList = colorTypes[0];
			colorSwapButton.transform.GetChild(0).GetComponent<Text>().text = colorNames.Length > 0 ? colorNames[0] : string.Empty;
		}
		else
		{
			shopListColorsMask.transform.parent.gameObject.SetActive(false);
			colorSwapButton.SetActive(false);
			currentColorsTypes = null;
			currentColorSwapNames = null;
			createColorsList = TabType.None;
		}

		SetInstrumentAnimation();
		
		shopListMask.GetComponent<ScrollRect>().enabled = true;
		shopListMask.GetComponent<ScrollRect>().velocity = new Vector2(0f, 0f);
		shopListRectTransform.anchoredPosition = new Vector2(0f, shopListRectTransform.anchoredPosition.y);
		
		shopListColorsMask.GetComponent<ScrollRect>().enabled = true;
		shopListColorsMask.GetComponent<ScrollRect>().velocity = new Vector2(0f, 0f);
		shopListColorsRectTransform.anchoredPosition = new Vector2(0f, shopListColorsRectTransform.anchoredPosition.y);
		
		itemList.Clear();
		colorsItemList.Clear();

		StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();

		for(int i = 1; i < slotNames.Length; ++i)
		{
			// In an NPC store, instrument tabs load only the slots found in the NPC's
			// colon-separated list of allowed instruments. Other tabs and other store types load
			// every slot.
			if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.NPC)
			{
				if(type == TabType.InstrumentsMain || type == TabType.InstrumentsSub)
				{
					bool isInstrumentIndex = false;
					string [] indicies = npcManager.npcList[StarGameManager.Instance.m_storeCharacterIndex].GetAllowedInstruments().Split(':');
					for(int j = 0; j < indicies.Length; ++j)
					{
						if(indicies[j] == slotNames[i])
						{
							isInstrumentIndex = true;
						}
					}
					
					if(isInstrumentIndex)
					{
						GetItemList(slotNames[i]);
					}
					continue;
				}
			}
			GetItemList(slotNames[i]);
		}
	}

	void HideSubTabs()
	{
		for(int i = 0; i < subTabs.Count; ++i)
		{
			subTabs[i].gameObject.SetActive(false);
			subTabs[i].UnselectTab();
		}
	}

	void ShowSubTabs()
	{
		for(int i = 0; i < subTabs.Count; ++i)
		{
			if(isBoy && (subTabs[i].name == "DressesTab" || subTabs[i].name == "SkirtsTab"))
				continue;

			if(isBoy && subTabs[i].name == "LeggingsTab")
				subTabs[i].selectedText.text = "Socks";
			else if(isBoy && subTabs[i].name == "JacketsTab")
				subTabs[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(440f, subTabs[i].GetComponent<RectTransform>().anchoredPosition.y);

			subTabs[i].gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Loads one slot's definitions from parallel variable-table lists named
	/// "&lt;male|female&gt;_clothing_&lt;slot&gt;:&lt;field&gt;", where row i of each list
	/// describes item i. Color slots, whose names contain "_colors", go to colorsItemList and all
	/// others to itemList. The matching purge method then sorts and filters the target list.
	/// </summary>
	void GetItemList(string slotName, bool addToCurrent = true)
	{
		// The slot name is recorded before the null check below, so a slot without a name list is
		// still listed in currentItems or currentColorsItems.
		if(slotName.Contains("_colors"))
		{
			if(addToCurrent)
			{
				currentColorsItems.Add(slotName);
			}
		}
		else
		{
			currentItems.Add(slotName);
		}
		
		string gender = isBoy ? "male" : "female";
		string gig = isBoy ? "boy" : "girl";

		string key = gender + "_clothing_" + slotName;
		
		pellaNo.Manager.SList list = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash(key + ":name"));
		pellaNo.Manager.SList thumbnailList = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash(key + ":thumbnail"));
		pellaNo.Manager.SList availableList = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash(key + ":available"));
		pellaNo.Manager.SList priceList = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash(key + ":price"));
		pellaNo.Manager.SList currencyTypeList = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash(key + ":currency_type"));
		pellaNo.Manager.SList topLeftIconList = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash(key + ":top_left_icon"));
		pellaNo.Manager.SList topRightIconList = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash(key + ":top_right_icon"));
		pellaNo.Manager.SList levelReqList = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash(key + ":level_req"));
		pellaNo.Manager.SList stylePointsList = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash(key + ":style_points"));
		pellaNo.Manager.SList orderList = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash(key + ":order"));
		// Without a name list the slot adds no items. The other lists are indexed only inside the
		// loop.
		if(list == null)
		{
			return;
		}
		
		bool isMandatory = StarSpineInfo.IsSlotMandatory(gig, slotName);
		
		List<string> exclusives = StarSpineInfo.GetExclusives(gig, slotName);
		
		List<ItemDefinition> items = itemList;
		// Color slots always count as mandatory, and only the first one loaded fills
		// colorsItemList. Later color slots of the tab are only recorded above, for
		// SwapColorWindow.
		if(slotName.Contains("_colors"))
		{
			isMandatory = true;
			items = colorsItemList;
			if(items.Count > 0)
				return;
		}
		
		for (int i = 0; i < list.numItems; ++i)
		{
			// A name row is either a customization name or name:colorName. Without a color part,
			// the item gets colorName "any" and the color (-1, -1, -1), which ColorUtil is never
			// asked to convert.
			string [] colorData = list[i].Split (':');
			string colorName = "any";
			Color colorValue = new Color(-1f, -1f, -1f);
			if (colorData.Length != 1)
			{
				colorName = colorData [1];
				colorValue = ColorUtil.ConvertColorNameToColor (colorName);
			}
			
			ItemDefinition item = new ItemDefinition ();
			// Fields are parsed in order inside one try block. If a parse or list lookup throws,
			// the fields after it keep their defaults (0, null, false, order -1), and the item is
			// still added.
			try
			{
				item.available = bool.Parse (availableList [i]);
				// The icon lists are optional. A missing list gives -1 for that icon.
				if (topLeftIconList != null)
				{
					item.topLeftIcon = int.Parse (topLeftIconList [i]);
				}
				else
				{
					item.topLeftIcon = -1;
				}
				if (topRightIconList != null)
				{
					item.topRightIcon = int.Parse (topRightIconList [i]);
				}
				else
				{
					item.topRightIcon = -1;
				}
				item.currencyType = int.Parse (currencyTypeList [i]);
				item.thumbnailPath = thumbnailList [i];
				item.customizationName = colorData [0];
				item.levelReq = int.Parse (levelReqList [i]);
				item.price = int.Parse (priceList [i]);
				item.slotName = slotName;
				item.exclusions = exclusives;
				item.stylePoints = int.Parse (stylePointsList [i]);
				item.mandatory = isMandatory;
				item.color = colorValue;
				item.colorName = colorName;
				item.order = int.Parse (orderList [i]);
			}
			catch (System.Exception)
			{
			}
			items.Add (item);
		}

		if(slotName.Contains("_colors"))
		{
			PurgeUnavailableColors();
		}
		else
		{
			PurgeUnavailableClothing();
		}
	}

	/// <summary>
	/// Sorts itemList by level and then order, and drops items the shopper may not see. An item
	/// stays when its table flag or AvailableClothing is true. Some store types replace both
	/// checks: CharacterCustomization keeps only owned items, CharacterEditor keeps all items, and
	/// Friend keeps items flagged available that the friend does not already own.
	/// </summary>
	void PurgeUnavailableClothing()
	{
		itemList.Sort(CompareLevelOrder);
		for (int i = 0; i < itemList.Count; ++i)
		{
			StarPlayerInfo.Customization customization = new StarPlayerInfo.Customization();
			customization.slotName = itemList[i].slotName;
			customization.customizationIndex = StarSpineInfo.ConvertCustomizationNameToIndex(isBoy ? "boy" : "girl", itemList[i].slotName, itemList[i].customizationName);
			customization.customizationName = itemList[i].customizationName;
			customization.SetColor(itemList[i].color);
			bool avail = AvailableClothing(customization);
			if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.CharacterCustomization)
			{
				avail = itemList[i].available = OwnedClothing(customization);
			}
			else if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.CharacterEditor)
			{
				avail = itemList[i].available = true;
			}
			else if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.Friend)
			{
				avail = itemList[i].available = itemList[i].available && !OwnedClothing(customization);
			}
			
			if(!itemList[i].available && !avail)
			{
				itemList.RemoveAt(i);
				// Step back after RemoveAt so the item that moved into index i is checked too.
				i--;
			}
		}
	}

	/// <summary>
	/// Builds entries for itemList indices from begin up to end. When begin &gt; end, it builds
	/// from begin - 1 down to end instead, so a backward call with begin 2 and end 0 builds index 1
	/// and then 0. end is first clamped to the range 0 to itemList.Count. Once maxNumberOfItems
	/// entries are live, each new entry first returns one child to the pool and shifts both
	/// creation indices.
	/// </summary>
	void AddClothing(int begin, int end)
	{
		if(end >= itemList.Count)
		{
			end = itemList.Count;
		}
		
		if(end < 0)
		{
			end = 0;
		}
		
		bool backwards = false;
		if(begin > end)
		{
			backwards = true;
			begin--;
			end--;
		}
		
		for(int i = begin; (!backwards && i < end) || (backwards && i > end); )
		{
			StarPlayerInfo.Customization customization = new StarPlayerInfo.Customization();
			customization.slotName = itemList[i].slotName;
			customization.customizationIndex = StarSpineInfo.ConvertCustomizationNameToIndex(isBoy ? "boy" : "girl", itemList[i].slotName, itemList[i].customizationName);
			customization.SetColor(itemList[i].color);
			if(numberOfItems >= maxNumberOfItems)
			{
				if(!backwards)
				{
					if(shopListRectTransform.childCount != 0)
					{
						// The child to pool is chosen by listCreationIndexMin modulo the child
						// count. Mathf.Abs keeps the index non-negative after backward adds have
						// pushed listCreationIndexMin below zero.
						int index = Mathf.Abs (listCreationIndexMin % shopListRectTransform.childCount);
						
						StarObjectPool.Instance.FreeObjectFromObjectPool<StarClothingListEntry>(shopListRectTransform.GetChild(index).gameObject.GetComponent<StarClothingListEntry>(), "StoreClothing");
						
						listCreationIndexMax ++;
						listCreationIndexMin ++;
						numberOfItems --;
					}
				}
				else
				{
					if(shopListRectTransform.childCount != 0)
					{
						listCreationIndexMax --;
						listCreationIndexMin --;
						int index = Mathf.Abs (listCreationIndexMin % shopListRectTransform.childCount);

						StarObjectPool.Instance.FreeObjectFromObjectPool<StarClothingListEntry>(shopListRectTransform.GetChild(index).gameObject.GetComponent<StarClothingListEntry>(), "StoreClothing");
						
						numberOfItems --;
					}
				}
			}
			else
			{
				if(!backwards)
				{
					listCreationIndexMax ++;
				}
				else
				{
					listCreationIndexMin = 0;
				}
			}
			
			// In the character editor every entry is shown as owned. Elsewhere, OwnedClothing
			// decides ownership against the shopper's owned table.
			if(StarGameManager.Instance.m_storeType != StarGameManager.EStoreType.CharacterEditor)
			{
				PreSelectClothing(AddClothingItem(itemList[i], OwnedClothing(customization), customization, i));
			}
			else
			{
				PreSelectClothing(AddClothingItem(itemList[i], true, customization, i));
			}
			
			numberOfItems++;
			
			if(!backwards)
			{
				i++;
			}
			else
			{
				i--;
			}
		}
	}

	/// <summary>
	/// Color counterpart of PurgeUnavailableClothing. Colors match by color value alone, with index
	/// 0. There is no Friend rule, so in a Friend store a color stays when its flag is set or
	/// AvailableColor finds it.
	/// </summary>
	void PurgeUnavailableColors()
	{
		colorsItemList.Sort(CompareLevelOrder);
		for (int i = 0; i < colorsItemList.Count; ++i)
		{
			StarPlayerInfo.Customization customization = new StarPlayerInfo.Customization();
			customization.customizationIndex = 0;
			customization.slotName = colorsItemList[i].slotName;
			customization.SetColor(colorsItemList[i].color);
			bool avail = AvailableColor(customization);
			if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.CharacterCustomization)
			{
				avail = colorsItemList[i].available = OwnedColor(customization);
			}
			else if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.CharacterEditor)
			{
				avail = colorsItemList[i].available = true;
			}
			
			if(!colorsItemList[i].available && !avail)
			{
				colorsItemList.RemoveAt(i);
				i--;
			}
		}
	}

	/// <summary>
	/// Applies the same windowing as AddClothing to the color strip, with one color per column,
	/// pooling into StoreColors.
	/// </summary>
	void AddColors(int begin, int end)
	{
		if(end >= colorsItemList.Count)
		{
			end = colorsItemList.Count;
		}
		
		if(end < 0)
		{
			end = 0;
		}
		
		bool backwards = false;
		if(begin > end)
		{
			backwards = true;
			begin--;
			end--;
		}
		
		for(int i = begin; (!backwards && i < end) || (backwards && i > end); )
		{
			StarPlayerInfo.Customization customization = new StarPlayerInfo.Customization();
			customization.customizationIndex = 0;
			customization.slotName = colorsItemList[i].slotName;
			customization.SetColor(colorsItemList[i].color);
			if(numberOfColors >= maxNumberOfColors)
			{
				if(!backwards)
				{
					int index = Mathf.Abs (colorsListCreationIndexMin % shopListColorsRectTransform.childCount);
					
					StarObjectPool.Instance.FreeObjectFromObjectPool<StarClothingListEntry>(shopListColorsRectTransform.GetChild(index).gameObject.GetComponent<StarClothingListEntry>(), "StoreColors");
					
					colorsListCreationIndexMax ++;
					colorsListCreationIndexMin ++;
					numberOfColors --;
				}
				else
				{
					colorsListCreationIndexMax --;
					colorsListCreationIndexMin --;
					int index = Mathf.Abs (colorsListCreationIndexMin % shopListColorsRectTransform.childCount);
					
					StarObjectPool.Instance.FreeObjectFromObjectPool<StarClothingListEntry>(shopListColorsRectTransform.GetChild(index).gameObject.GetComponent<StarClothingListEntry>(), "StoreColors");
					
					numberOfColors --;
				}
			}
			else
			{
				if(!backwards)
				{
					colorsListCreationIndexMax ++;
				}
				else
				{
					colorsListCreationIndexMin = 0;
				}
			}
			
			if(StarGameManager.Instance.m_storeType != StarGameManager.EStoreType.CharacterEditor)
			{
				PreSelectColor(AddColorItem(colorsItemList[i], OwnedColor(customization), customization, i));
			}
			else
			{
				PreSelectColor(AddColorItem(colorsItemList[i], true, customization, i));
			}
			
			numberOfColors++;
			
			if(!backwards)
			{
				i++;
			}
			else
			{
				i--;
			}
		}
	}

	/// <summary>
	/// Returns true when the shopper's owned list for the slot holds the same customization index
	/// and color. A slot with no list counts as not owned.
	/// </summary>
	bool OwnedClothing(StarPlayerInfo.Customization customization)
	{
		int key = gtHelpers.Hash(customization.slotName);
		if(!currentOwnedCustomizations.ContainsKey(key))
		{
			return false;
		}
		for(int i = 0; i < currentOwnedCustomizations[key].Count; ++i)
		{
			if(currentOwnedCustomizations[key][i].customizationIndex == customization.customizationIndex
			   && currentOwnedCustomizations[key][i].GetColor() == customization.GetColor())
			{
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Works like OwnedClothing but matches on color alone.
	/// </summary>
	bool OwnedColor(StarPlayerInfo.Customization customization)
	{
		int key = gtHelpers.Hash(customization.slotName);
		if(!currentOwnedColors.ContainsKey(key))
		{
			return false;
		}
		for(int i = 0; i < currentOwnedColors[key].Count; ++i)
		{
			if(currentOwnedColors[key][i].GetColor() == customization.GetColor())
			{
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Returns true when the player's available or owned lists hold this index and color, or when
	/// the NPC owns it in an NPC store. In a Friend store none of the checks run and it returns
	/// false, so PurgeUnavailableClothing relies on the item's flag there.
	/// </summary>
	bool AvailableClothing(StarPlayerInfo.Customization customization)
	{
		bool avail = false;
		bool owned = false;
		bool isFromNPC = false;

		int key = gtHelpers.Hash(customization.slotName);
		if(StarGameManager.Instance.m_storeType != StarGameManager.EStoreType.Friend && StarPlayerInfo.Instance.m_AvailableCustomizations.ContainsKey(key))
		{
			for(int i = 0; i < StarPlayerInfo.Instance.m_AvailableCustomizations[key].Count; ++i)
			{
				if(StarPlayerInfo.Instance.m_AvailableCustomizations[key][i].customizationIndex == customization.customizationIndex
				   && StarPlayerInfo.Instance.m_AvailableCustomizations[key][i].GetColor() == customization.GetColor())
				{
					avail = true;
				}
			}
		}

		if(StarGameManager.Instance.m_storeType != StarGameManager.EStoreType.Friend && StarPlayerInfo.Instance.m_OwnedCustomizations.ContainsKey(key))
		{
			for(int i = 0; i < StarPlayerInfo.Instance.m_OwnedCustomizations[key].Count; ++i)
			{
				if(StarPlayerInfo.Instance.m_OwnedCustomizations[key][i].customizationIndex == customization.customizationIndex
				   && StarPlayerInfo.Instance.m_OwnedCustomizations[key][i].GetColor() == customization.GetColor())
				{
					owned = true;
				}
			}
		}

		if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.NPC && currentOwnedCustomizations.ContainsKey(key))
		{
			for(int i = 0; i < currentOwnedCustomizations[key].Count; ++i)
			{
				if(currentOwnedCustomizations[key][i].customizationIndex == customization.customizationIndex
				   && currentOwnedCustomizations[key][i].GetColor() == customization.GetColor())
				{
					isFromNPC = true;
				}
			}
		}

		return owned || isFromNPC || avail;
	}

	/// <summary>
	/// Returns true when the player's available or owned colors hold this color, in any store type.
	/// In an NPC or Friend store, it also returns true when the shopper's owned colors hold it.
	/// </summary>
	bool AvailableColor(StarPlayerInfo.Customization customization)
	{
		bool avail = false;
		bool owned = false;
		bool isFromNPC = false;

		int key = gtHelpers.Hash(customization.slotName);
		if(StarPlayerInfo.Instance.m_AvailableColors.ContainsKey(key))
		{
			for(int i = 0; i < StarPlayerInfo.Instance.m_AvailableColors[key].Count; ++i)
			{
				if(StarPlayerInfo.Instance.m_AvailableColors[key][i].GetColor() == customization.GetColor())
				{
					avail = true;
				}
			}
		}
		
		if(StarPlayerInfo.Instance.m_OwnedColors.ContainsKey(key))
		{
			for(int i = 0; i < StarPlayerInfo.Instance.m_OwnedColors[key].Count; ++i)
			{
				if(StarPlayerInfo.Instance.m_OwnedColors[key][i].GetColor() == customization.GetColor())
				{
					owned = true;
				}
			}
		}
		
		if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.NPC || StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.Friend)
		{
			if(currentOwnedColors.ContainsKey(key))
			{
				for(int i = 0; i < currentOwnedColors[key].Count; ++i)
				{
					if(currentOwnedColors[key][i].GetColor() == customization.GetColor())
					{
						isFromNPC = true;
					}
				}
			}
		}
		
		return owned || isFromNPC || avail;
	}

	/// <summary>
	/// Takes an entry from the StoreClothing pool, parents it to the clothing list, and places it
	/// in a column-major grid. With two rows, entryNumber 5 lands in column 5 / 2 = 2, row 5 % 2 =
	/// 1, and the content width grows to cover (5 + 2) / 2 = 3 columns. The width never shrinks
	/// here, so scrolling back keeps the full width.
	/// </summary>
	T AddItem<T>(T prefab, int entryNumber) where T : pellaNo.UI.gtUIObject
	{	
		T newItem = StarObjectPool.Instance.GetObjectFromObjectPool<T>(prefab, "StoreClothing");
		newItem.Start();
		
		newItem.rectTransform.SetParent(shopListRectTransform);
		newItem.rectTransform.localScale = new Vector2(1f, 1f);
	
		newItem.rectTransform.anchoredPosition = Vector2.zero;
		
		newItem.rectTransform.anchoredPosition = new Vector2(
			((int)(entryNumber / itemsPerColumn)) * (newItem.rectTransform.sizeDelta.x + rowOffset),
			-1 * (entryNumber % itemsPerColumn) * (newItem.rectTransform.sizeDelta.y + columnOffset));

		float maxWidth = ((entryNumber + itemsPerColumn) / itemsPerColumn) * (newItem.rectTransform.sizeDelta.x + rowOffset);
		
		shopListRectTransform.sizeDelta = new Vector2(Mathf.Max(maxWidth , shopListRectTransform.sizeDelta.x),
		                                              shopListRectTransform.sizeDelta.y);
		
		return (T)newItem;
	}

	/// <summary>
	/// Places a color entry the same way, but in one row. entryNumber n sits at column n, and the
	/// width covers n + 1 columns.
	/// </summary>
	T AddColor<T>(T prefab, int entryNumber) where T : pellaNo.UI.gtUIObject
	{	
		T newItem = StarObjectPool.Instance.GetObjectFromObjectPool<T>(prefab, "StoreColors");
		newItem.Start();

		newItem.rectTransform.SetParent(shopListColorsRectTransform);
		newItem.rectTransform.localScale = new Vector2(1f, 1f);
	
		newItem.rectTransform.anchoredPosition = Vector2.zero;
		
		newItem.rectTransform.anchoredPosition = new Vector2(
			((int)(entryNumber / colorsPerColumn)) * (newItem.rectTransform.sizeDelta.x + colorsRowOffset),
			-1 * (entryNumber % colorsPerColumn) * (newItem.rectTransform.sizeDelta.y + colorsColumnOffset));

		float maxWidth = ((entryNumber + colorsPerColumn) / colorsPerColumn) * (newItem.rectTransform.sizeDelta.x + colorsRowOffset);

		shopListColorsRectTransform.sizeDelta = new Vector2(Mathf.Max(maxWidth , shopListColorsRectTransform.sizeDelta.x),
		                                              shopListColorsRectTransform.sizeDelta.y);

		return (T)newItem;
	}
	
	/// <summary>
	/// Fills a pooled clothing entry from an item definition and wires its buttons. Because entries
	/// are reused, the previous thumbnail sprite is unloaded unless it is the shared EmptyIcon, and
	/// the old thumbnail coroutine is stopped. Every button listener is also removed before new
	/// ones are added, so a click never reaches a handler from the entry's previous use.
	/// </summary>
	StarClothingListEntry AddClothingItem(ItemDefinition clothing, bool owned, StarPlayerInfo.Customization customization, int entryNumber)
	{
		StarClothingListEntry newEntry = AddItem<StarClothingListEntry>(clothingItemPrefab, entryNumber);
		
		if (newEntry.thumbnail.sprite != EmptyIcon)
		{
			Resources.UnloadAsset(newEntry.thumbnail.sprite);
		}
		newEntry.thumbnail.sprite = null;
		newEntry.Unselect();
		
		newEntry.gameObject.name = clothing.customizationName;
		newEntry.SetSlotName(clothing.slotName);
		newEntry.SetCustomizationName(clothing.customizationName);
		newEntry.SetMandatory(clothing.mandatory);
		newEntry.SetPrice(clothing.price);
		newEntry.SetIcons(clothing.topLeftIcon, clothing.topRightIcon);
		newEntry.SetCurrencyImage(clothing.currencyType);
		
		newEntry.thumbnail.sprite = EmptyIcon;
		
		newEntry.StopAllCoroutines();
		newEntry.StartCoroutine(newEntry.SetThumbnail(clothing.thumbnailPath));
		
		newEntry.customizationIndex = customization.customizationIndex;
		newEntry.SetLocked(clothing.levelReq > StarPlayerInfo.Instance.m_CurLevel, owned);
		newEntry.SetLevel(clothing.levelReq);
		// An entry counts as new when it is not owned, its level is above the level saved when
		// this tab was last viewed, its level is not above the player's, and the tab's badge is
		// on. With a saved level of 5 and player level 8, a level 7 item is new, and a level 9
		// item is locked instead.
		int val = pellaNo.gtVariableTable.GetValue(gtHelpers.Hash("viewed_new_store_items_" + tabs[currentTabIndex].name.ToLower()));
		newEntry.SetNew(!owned && clothing.levelReq > val && clothing.levelReq <= StarPlayerInfo.Instance.m_CurLevel && tabs[currentTabIndex].newIcon.activeSelf);
		newEntry.SetStylePoints(clothing.stylePoints);
		newEntry.SetExclusions(clothing.exclusions);
		newEntry.color = clothing.color;
		newEntry.entryNumber = entryNumber;

		newEntry.transform.GetChild(0).GetComponent<Button>().onClick.RemoveAllListeners();

		newEntry.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(() => { OnEntryClicked(newEntry, shopListRectTransform, currentItems); });

		newEntry.closeButton.GetComponent<Button>().onClick.RemoveAllListeners();
		newEntry.buyButton.GetComponent<Button>().onClick.RemoveAllListeners();

		// Clothing entries close with putOnMandatory true, so taking one off can refill a
		// mandatory slot. Color entries pass false.
		newEntry.closeButton.GetComponent<Button>().onClick.AddListener(() => { OnCloseClicked(newEntry, true); });
		
		newEntry.buyButton.GetComponent<Button>().onClick.AddListener(() => { OnBuyClicked(newEntry); });

		return newEntry;
	}
	
	/// <summary>
	/// Color counterpart of AddClothingItem. It sets no icons, new badge or thumbnail coroutine;
	/// SetColorThumbnail takes the path directly. Clicks report to the color list and
	/// currentColorsItems.
	/// </summary>
	StarClothingListEntry AddColorItem(ItemDefinition clothing, bool owned, StarPlayerInfo.Customization customization, int entryNumber)
	{
		StarClothingListEntry newEntry = AddColor<StarClothingListEntry>(colorItemPrefab, entryNumber);
		newEntry.Unselect();
		
		newEntry.gameObject.name = clothing.customizationName;
		newEntry.SetSlotName(clothing.slotName);
		newEntry.SetCustomizationName(clothing.customizationName);
		newEntry.SetMandatory(clothing.mandatory);
		newEntry.SetPrice(clothing.price);
		newEntry.SetCurrencyImage(clothing.currencyType);
		newEntry.thumbnail.sprite = null;
		newEntry.SetColorThumbnail(clothing.thumbnailPath);
		
		newEntry.customizationIndex = customization.customizationIndex;
		newEntry.SetLocked(clothing.levelReq > StarPlayerInfo.Instance.m_CurLevel, owned);
		newEntry.SetLevel(clothing.levelReq);
		newEntry.SetStylePoints(clothing.stylePoints);
		newEntry.SetExclusions(clothing.exclusions);
		
		newEntry.color = clothing.color;
		
		newEntry.entryNumber = entryNumber;

		newEntry.transform.GetChild(0).GetComponent<Button>().onClick.RemoveAllListeners();

		newEntry.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(() => { OnEntryClicked(newEntry, shopListColorsRectTransform, currentColorsItems); });

		newEntry.closeButton.GetComponent<Button>().onClick.RemoveAllListeners();
		newEntry.buyButton.GetComponent<Button>().onClick.RemoveAllListeners();

		newEntry.closeButton.GetComponent<Button>().onClick.AddListener(() => { OnCloseClicked(newEntry, false); });
		
		newEntry.buyButton.GetComponent<Button>().onClick.AddListener(() => { OnBuyClicked(newEntry); });
		
		return newEntry;
	}
	
	/// <summary>
	/// Marks a newly built entry as selected when it matches the slot's current index and color, so
	/// the worn item stays highlighted after scrolling or a tab change. An existing selectedEntries
	/// record for the slot is left unchanged.
	/// </summary>
	void PreSelectClothing(StarClothingListEntry newEntry)
	{
		int slotHash = gtHelpers.Hash(newEntry.slotName);
		
		if(currentCustomizations.ContainsKey(slotHash)
		   && newEntry.customizationIndex == currentCustomizations[slotHash].customizationIndex
		   && newEntry.color == currentCustomizations[slotHash].GetColor())
		{
			if(!selectedEntries.ContainsKey(slotHash))
			{
				selectedEntries.Add(slotHash, newEntry.entryNumber);
			}
			
			newEntry.Select();
			
			SetInstrumentAnimation(newEntry, false);
		}
	}
	
	/// <summary>
	/// On the second hair color type, the current color is read from hairs2_colors. The selection
	/// is still stored under the entry's own slot hash, and unlike PreSelectClothing it overwrites
	/// any earlier record.
	/// </summary>
	void PreSelectColor(StarClothingListEntry newEntry)
	{
		int slotHash = gtHelpers.Hash(newEntry.slotName);
		
		if(currentColorsTypes != null && currentColorsTypes[currentColorsTypeIndex] == TabType.Hair2Color)
			slotHash = gtHelpers.Hash("hairs2_colors");
		
		if(currentCustomizations.ContainsKey(slotHash)
		   && newEntry.color == currentCustomizations[slotHash].GetColor())
		{
			slotHash = gtHelpers.Hash(newEntry.slotName);
			if(!selectedEntries.ContainsKey(slotHash))
			{
				selectedEntries.Add(slotHash, newEntry.entryNumber);
			}
			else
			{
				selectedEntries[slotHash] = newEntry.entryNumber;
			}
			
			newEntry.Select();
			
			SetInstrumentAnimation(newEntry, false);
		}
	}
	#endregion

	/// <summary>
	/// Orders by level requirement, then by customization name and color name joined into one
	/// string. For example, at equal levels "a" with "blue" compares "ablue" against "ared".
	/// </summary>
	public static int CompareLevelAlpha(ItemDefinition item1, ItemDefinition item2)
	{
		int val = item1.levelReq.CompareTo(item2.levelReq);
		if(val == 0)
		{
			int alphaVal = (item1.customizationName + item1.colorName).CompareTo(item2.customizationName + item2.colorName);
			return alphaVal;
		}
		return val;
	}
	
	/// <summary>
	/// The sort used by both purge methods: level requirement first, then the table's order value.
	/// </summary>
	public static int CompareLevelOrder(ItemDefinition item1, ItemDefinition item2)
	{
		int val = item1.levelReq.CompareTo(item2.levelReq);
		if(val == 0)
		{
			int alphaVal = item1.order.CompareTo(item2.order);
			return alphaVal;
		}
		return val;
	}

	/// <summary>
	/// Takes an item off. It drops the item's pending purchase and change, clears its selection and
	/// sets the slot's current index to 0. Clothing close buttons also request a mandatory refill.
	/// OnEntryClicked passes updateCustomizations false when it redresses the preview once itself.
	/// </summary>
	public void OnCloseClicked(StarClothingListEntry entry, bool putOnMandatory = false, bool updateCustomizations = true)
	{
		int slotHash = gtHelpers.Hash(entry.slotName);
		
		bool colorsList = entry.slotName.Contains("_colors");
		
		// Purchases, changes and current customizations for the second hair color are keyed by
		// hairs2_colors, while selectedEntries always uses the entry's own slot hash. That is why
		// the key switches back and forth below.
		if(currentColorsTypes != null && currentColorsTypes[currentColorsTypeIndex] == TabType.Hair2Color && colorsList)
			slotHash = gtHelpers.Hash("hairs2_colors");
		
		if(purchases.ContainsKey(slotHash))
		{
			purchases.Remove(slotHash);
		}
		if(clothingChanges.ContainsKey(slotHash))
		{
			clothingChanges.Remove(slotHash);
		}
		
		slotHash = gtHelpers.Hash(entry.slotName);
		
		if(selectedEntries.ContainsKey(gtHelpers.Hash(entry.slotName)))
		{
			entry.Unselect();
			selectedEntries.Remove(slotHash);
		}
		
		if(currentColorsTypes != null && currentColorsTypes[currentColorsTypeIndex] == TabType.Hair2Color && colorsList)
			slotHash = gtHelpers.Hash("hairs2_colors");
		
		// Index 0 keeps the slot in the table but empty, so the next redress shows nothing there.
		if(currentCustomizations.ContainsKey(slotHash))
		{
			currentCustomizations[slotHash].customizationIndex = 0;
		}
		
		if(putOnMandatory)
		{
			PutOnMandatoryFromNonMandatory(entry);
		}
		
		if(updateCustomizations)
			UpdateCustomizations(true);

		// Closing an entry on an instrument tab returns the preview character to its idle
		// animation.
		SetInstrumentAnimation(entry, true);
	}
	
	
	/// <summary>
	/// Puts an entry on. An unowned item becomes a pending purchase, and an owned item that differs
	/// from what the player wears becomes a clothing change. The slot's current customization then
	/// takes the entry's index and color. Selecting again in the same slot replaces the earlier
	/// record.
	/// </summary>
	void SelectEntry(StarClothingListEntry entry)
	{
		int slotHash = gtHelpers.Hash(entry.slotName);
		bool colorsList = entry.slotName.Contains("_colors");
		
		entry.Select();
		
		if(currentColorsTypes != null && currentColorsTypes[currentColorsTypeIndex] == TabType.Hair2Color && colorsList)
			slotHash = gtHelpers.Hash("hairs2_colors");
		
		if(!entry.isOwned)
		{
			if(purchases.ContainsKey(slotHash))
			{
				purchases[slotHash] = new Purchase(entry);
			}
			else
			{
				purchases.Add(slotHash, new Purchase(entry));
			}
		}
		else if(!StarPlayerInfo.Instance.m_PlayerCustomizations.ContainsKey(gtHelpers.Hash(entry.slotName)) || StarPlayerInfo.Instance.m_PlayerCustomizations[gtHelpers.Hash(entry.slotName)].customizationIndex != entry.customizationIndex)
		{
			if(clothingChanges.ContainsKey(slotHash))
			{
				clothingChanges[slotHash] = new Purchase(entry);
			}
			else
			{
				clothingChanges.Add(slotHash, new Purchase(entry));
			}
		}
		
		if(currentCustomizations.ContainsKey(slotHash))
		{
			currentCustomizations[slotHash].customizationIndex = entry.customizationIndex;
			currentCustomizations[slotHash].SetColor(entry.color);
		}
		else
		{
			StarPlayerInfo.Customization newCustomization = new StarPlayerInfo.Customization();
			// A new customization for the second hair color is named hairs2_colors so it matches
			// the key used above.
			newCustomization.slotName = currentColorsTypes != null && currentColorsTypes[currentColorsTypeIndex] == TabType.Hair2Color && colorsList ? "hairs2_colors" : entry.slotName;
			newCustomization.customizationIndex = entry.customizationIndex;
			newCustomization.SetColor(entry.color);
			currentCustomizations.Add(slotHash, newCustomization);
		}
		
		SetInstrumentAnimation(entry, false);
	}
	
	/// <summary>
	/// For each mandatory slot exclusive with the emptied slot, puts on the first item its owner
	/// owns, but only if none of that mandatory slot's exclusives is still worn.
	/// currentCustomizations changes only where the slot is absent or at index 0. A clothing change
	/// is recorded when the player wears a non-zero index there or has no entry for it. Exclusives
	/// named none are skipped, as are hair slots when towels or towel_head is removed.
	/// </summary>
	void PutOnMandatoryFromNonMandatory(StarClothingListEntry entry)   // introduced to handle use cases where a non-mandatory slot is being taken off
	{
		gtHashTable<StarSpineComponent.CustomizationSlot> slots = player.GetComponent<StarSpineComponent>().slots;
		
		int curSlotHash = gtHelpers.Hash(entry.slotName);
		
		for(int i = 0; i < slots[curSlotHash].slotInfo.exclusives.Count; i++)
		{
			int exclusiveHash = gtHelpers.Hash(slots[curSlotHash].slotInfo.exclusives[i]);
			if(slots[curSlotHash].slotInfo.exclusives[i] == "none" || ((entry.slotName == "towels" || entry.slotName == "towel_head") && (slots[curSlotHash].slotInfo.exclusives[i] == "short_hairs" || slots[curSlotHash].slotInfo.exclusives[i] == "long_hairs")) )
			{
				continue;
			}
			
			if(slots[exclusiveHash].slotInfo.isMandatory)
			{
				/* we just removed a non-mandatory so we have to check all non-mandatory (and thus exlusive) slots are all set to "none"*/
				bool putOnMandatory = true;
				for (int j = 0; j < slots[exclusiveHash].slotInfo.exclusives.Count; j++)
				{
					int exclusiveHashB = gtHelpers.Hash(slots[exclusiveHash].slotInfo.exclusives[j]);
					if(currentCustomizations.ContainsKey(exclusiveHashB) && currentCustomizations[exclusiveHashB].customizationIndex != 0) // an exclusive of the mandatory slot currently using something other than index 0
					{
						putOnMandatory = false;
					}
				}
				if(putOnMandatory && currentOwnedCustomizations.ContainsKey(exclusiveHash) && currentOwnedCustomizations[exclusiveHash].Count > 0)
				{
					// put something on mandatory slot, which is currently set to none
					if(currentCustomizations.ContainsKey(exclusiveHash) && currentCustomizations[exclusiveHash].customizationIndex == 0)
					{
						currentCustomizations[exclusiveHash] = new StarPlayerInfo.Customization(currentOwnedCustomizations[exclusiveHash][0]);
					}
					else if(!currentCustomizations.ContainsKey(exclusiveHash))
					{
						currentCustomizations.Add(exclusiveHash, new StarPlayerInfo.Customization(currentOwnedCustomizations[exclusiveHash][0]));
					}
					
					if(StarPlayerInfo.Instance.m_PlayerCustomizations.ContainsKey(exclusiveHash))
					{
						if(StarPlayerInfo.Instance.m_PlayerCustomizations[exclusiveHash].customizationIndex != 0)
						{
							if(clothingChanges.ContainsKey(exclusiveHash))
							{
								clothingChanges[exclusiveHash] = new Purchase(currentOwnedCustomizations[exclusiveHash][0].slotName, new StarPlayerInfo.Customization(currentOwnedCustomizations[exclusiveHash][0]));
							}
							else
							{
								clothingChanges.Add(exclusiveHash, new Purchase(currentOwnedCustomizations[exclusiveHash][0].slotName, new StarPlayerInfo.Customization(currentOwnedCustomizations[exclusiveHash][0])));
							}
						}
					}
					else if(!StarPlayerInfo.Instance.m_PlayerCustomizations.ContainsKey(exclusiveHash))
					{
						if(clothingChanges.ContainsKey(exclusiveHash))
						{
							clothingChanges[exclusiveHash] = new Purchase(currentOwnedCustomizations[exclusiveHash][0].slotName, new StarPlayerInfo.Customization(currentOwnedCustomizations[exclusiveHash][0]));
						}
						else
						{
							clothingChanges.Add(exclusiveHash, new Purchase(currentOwnedCustomizations[exclusiveHash][0].slotName, new StarPlayerInfo.Customization(currentOwnedCustomizations[exclusiveHash][0])));
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// After an entry is selected, walks each slot the entry excludes and applies the same
	/// mandatory refill as PutOnMandatoryFromNonMandatory to the mandatory slots exclusive with it.
	/// Here a clothing change is recorded when the player's worn item in that slot is index 0 or
	/// absent. Hair slots get no towel exception.
	/// </summary>
	void PutOnMandatoryClothes(StarClothingListEntry entry)
	{
		gtHashTable<StarSpineComponent.CustomizationSlot> slots = player.GetComponent<StarSpineComponent>().slots;
		
		foreach(string currentSlot in entry.excludedSlots)
		{
			int curSlotHash = gtHelpers.Hash(currentSlot);
			
			if(currentSlot == "none") // no mandatory things
			{
				continue;
			}
			
			for(int i = 0; i < slots[curSlotHash].slotInfo.exclusives.Count; i++)
			{
				int exclusiveHash = gtHelpers.Hash(slots[curSlotHash].slotInfo.exclusives[i]);
				if(slots[curSlotHash].slotInfo.exclusives[i] == "none")
				{
					continue;
				}
				
				if(slots[exclusiveHash].slotInfo.isMandatory)
				{
					/* we just removed a non-mandatory so we have to check all non-mandatory slots in mandatories exclsuives are all set to "none"*/
					bool putOnMandatory = true;
					for (int j = 0; j < slots[exclusiveHash].slotInfo.exclusives.Count; j++)
					{
						int exclusiveHashB = gtHelpers.Hash(slots[exclusiveHash].slotInfo.exclusives[j]);
						if(currentCustomizations.ContainsKey(exclusiveHashB) && currentCustomizations[exclusiveHashB].customizationIndex != 0) // an exclusive of the mandatory slot currently using something other than index 0
						{
							putOnMandatory = false;
						}
					}
					if(putOnMandatory && currentOwnedCustomizations.ContainsKey(exclusiveHash) && currentOwnedCustomizations[exclusiveHash].Count > 0)
					{
						// put something on mandatory slot, which is currently set to index 0
						if(currentCustomizations.ContainsKey(exclusiveHash) && currentCustomizations[exclusiveHash].customizationIndex == 0)
						{
							currentCustomizations[exclusiveHash] = new StarPlayerInfo.Customization(currentOwnedCustomizations[exclusiveHash][0]);
						}
						else if(!currentCustomizations.ContainsKey(exclusiveHash))
						{
							currentCustomizations.Add(exclusiveHash, new StarPlayerInfo.Customization(currentOwnedCustomizations[exclusiveHash][0]));
						}
						
						if(StarPlayerInfo.Instance.m_PlayerCustomizations.ContainsKey(exclusiveHash) && StarPlayerInfo.Instance.m_PlayerCustomizations[exclusiveHash].customizationIndex == 0)
						{
							if(clothingChanges.ContainsKey(exclusiveHash))
							{
								clothingChanges[exclusiveHash] = new Purchase(currentOwnedCustomizations[exclusiveHash][0].slotName, new StarPlayerInfo.Customization(currentOwnedCustomizations[exclusiveHash][0]));
							}
							else
							{
								clothingChanges.Add(exclusiveHash, new Purchase(currentOwnedCustomizations[exclusiveHash][0].slotName, new StarPlayerInfo.Customization(currentOwnedCustomizations[exclusiveHash][0])));
							}
						}
						else if(!StarPlayerInfo.Instance.m_PlayerCustomizations.ContainsKey(exclusiveHash))
						{
							if(clothingChanges.ContainsKey(exclusiveHash))
							{
								clothingChanges[exclusiveHash] = new Purchase(currentOwnedCustomizations[exclusiveHash][0].slotName, new StarPlayerInfo.Customization(currentOwnedCustomizations[exclusiveHash][0]));
							}
							else
							{
								clothingChanges.Add(exclusiveHash, new Purchase(currentOwnedCustomizations[exclusiveHash][0].slotName, new StarPlayerInfo.Customization(currentOwnedCustomizations[exclusiveHash][0])));
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Handles a click on a list entry. Locked entries are ignored. An unowned tc item is refused
	/// with a dialog unless CheckCost accepts its price plus the tc already pending; for example,
	/// price 20 with 30 pending checks 50. Every slot the entry excludes is then emptied, the entry
	/// replaces the slot's earlier selection, and the preview is redressed once.
	/// </summary>
	public void OnEntryClicked(StarClothingListEntry entry, RectTransform currentSelectionTransform, List<string> localCurrentItems)
	{
		if(entry.isLocked)
			return;
		
		if(!entry.isOwned && entry.currencyType == 2)   // check tc
		{
			int cost = int.Parse(entry.price.text);
			int totalTC = 0;
			foreach(int key in purchases.Keys)
			{
				totalTC += purchases[key].currencyType == 2 ? purchases[key].price : 0;
			}
			if(!StarPlayerInfo.Instance.CheckCost(gtHelpers.Hash("tc"), cost + totalTC, false))
			{
				pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog(pellaNo.gtVariableTable.GetString("general_tc_not_enough_title"), pellaNo.gtVariableTable.GetString("general_tc_not_enough_body"));
				pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Show();
				return;
			}
		}

		for(int i = 0; i < entry.excludedSlots.Count; ++i)
		{
			int slotHash = gtHelpers.Hash(entry.excludedSlots[i]);
			
			// Towels leave hair slots on even though they list them as exclusive.
			if((entry.excludedSlots[i] == "long_hairs" || entry.excludedSlots[i] == "short_hairs") && entry.slotName == "towels")
				continue;
			
			if(selectedEntries.ContainsKey(slotHash))
			{
				bool closeItem = false;
				// An excluded slot's entry is closed through OnCloseClicked only when that slot
				// belongs to this list and its entry is still built. Otherwise its records are
				// dropped directly.
				for(int j = 0; j < localCurrentItems.Count; ++j)
				{
					if(entry.excludedSlots[i] == localCurrentItems[j])
					{
						closeItem = true;
					}
				}
				
				// Close item when clicking on it
				int entryIndex = FindSelectedEntry(slotHash, currentSelectionTransform);
				
				if(entryIndex != -1 && closeItem)
				{
					StarClothingListEntry selectedEntry = currentSelectionTransform.GetChild(entryIndex).GetComponent<StarClothingListEntry>();
					OnCloseClicked(selectedEntry);
				}
				else
				{
					purchases.Remove(slotHash);
					clothingChanges.Remove(slotHash);
					selectedEntries.Remove(slotHash);
					currentCustomizations[slotHash].customizationIndex = 0;
				}
			}
			
			else if (currentCustomizations.ContainsKey(slotHash))
			{
				currentCustomizations[slotHash].customizationIndex = 0;
			}
		}
		
		int entrySlotHash = gtHelpers.Hash(entry.slotName);
		
		if(selectedEntries.ContainsKey(entrySlotHash))
		{
			int entryIndex = FindSelectedEntry(entrySlotHash, currentSelectionTransform);
			
			if(entryIndex != -1)
			{
				StarClothingListEntry selectedEntry = currentSelectionTransform.GetChild(entryIndex).GetComponent<StarClothingListEntry>();
				
				// Clicking the entry that is already selected changes nothing here; taking it off
				// goes through its close button.
				if(selectedEntry.entryNumber != entry.entryNumber)
				{
					OnCloseClicked(selectedEntry, false, false);
					
					selectedEntries[entrySlotHash] = entry.entryNumber;
					
					SelectEntry(entry);
					PutOnMandatoryClothes(entry);
					UpdateCustomizations(true);
				}
			}
			else
			{
				// The earlier selection is not among the built children, so its records are
				// dropped without touching any entry object.
				purchases.Remove(entrySlotHash);
				clothingChanges.Remove(entrySlotHash);
				selectedEntries[entrySlotHash] = entry.entryNumber;
				
				SelectEntry(entry);
				PutOnMandatoryClothes(entry);
				UpdateCustomizations(true);
			}
		}
		else
		{
			selectedEntries.Add (entrySlotHash, entry.entryNumber);
			
			SelectEntry(entry);
			PutOnMandatoryClothes(entry);
			UpdateCustomizations(true);
		}
	}

	/// <summary>
	/// Returns the child index whose entryNumber equals the one recorded for the slot hash passed
	/// as slotName, or -1 when that entry is not built. Callers check selectedEntries.ContainsKey
	/// first.
	/// </summary>
	int FindSelectedEntry(int slotName, RectTransform currentSelectionTransform)
	{
		
		for(int i = 0; i < currentSelectionTransform.childCount; ++i)
		{
			if (selectedEntries [slotName] == currentSelectionTransform.GetChild(i).GetComponent<StarClothingListEntry>().entryNumber)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Reports give_gift quest progress for the NPC three times: once for the item's name, once for
	/// its slot and once for any_item.
	/// </summary>
	void RegisterGiftTODOs(Purchase purchase, int npcIndex)
	{
		// register give_gift TODo's
		int giftHash = gtHelpers.Hash("give_gift");
		int npcHash = gtHelpers.Hash("npc_id");
		pellaNo.Objects.gtSingleton<pellaNo.Manager.QuestDataManager>.Instance.GoalProgressCheck(giftHash, gtHelpers.Hash(purchase.customizationName), npcHash, npcIndex);
		pellaNo.Objects.gtSingleton<pellaNo.Manager.QuestDataManager>.Instance.GoalProgressCheck(giftHash, gtHelpers.Hash(purchase.slotName), npcHash, npcIndex);
		pellaNo.Objects.gtSingleton<pellaNo.Manager.QuestDataManager>.Instance.GoalProgressCheck(giftHash, gtHelpers.Hash("any_item"), npcHash, npcIndex);
	}

	/// <summary>
	/// Maps currencyType 0, 1 and 2 to the cash, prem and tc hashes; any other value is charged as
	/// cash. Type 1 with price 40, for example, returns the prem hash paired with 40.
	/// </summary>
	public Pair<int, int> GetPurchaseCost(Purchase purchase)
	{
		string currencyString = "cash";
		if(purchase.currencyType == 0)
			currencyString = "cash";
		else if(purchase.currencyType == 1)
			currencyString = "prem";
		else if(purchase.currencyType == 2)
			currencyString = "tc";
		return new Pair<int, int>(gtHelpers.Hash(currencyString), purchase.price);
	}
	
	/// <summary>
	/// Applies a purchase after payment. It records ownership, sends analytics, then grants the
	/// reward by store type: style, quest progress and a save for an NPC, a gift message for a
	/// friend, or style for the player.
	/// </summary>
	public void OnPurchase(Purchase purchase)
	{
		bool isColorPurchase = purchase.slotName.Contains("_colors");
		int purchaseSlotHash = gtHelpers.Hash(purchase.slotName);
				
		string currencyString = "cash";
		if(purchase.currencyType == 0) currencyString = "cash";
		else if(purchase.currencyType == 1) currencyString = "prem";
		else if(purchase.currencyType == 2) currencyString = "tc";

		if (!isColorPurchase)
		{
			if (!currentOwnedCustomizations.Contains (purchaseSlotHash))
			{
				currentOwnedCustomizations [purchaseSlotHash] = new List<StarPlayerInfo.Customization> ();
			}
			currentOwnedCustomizations [purchaseSlotHash].Add (new StarPlayerInfo.Customization (purchase.customization));

			StarAnalyticsEvents.SinkEvent(currencyString, "clothes", purchase.slotName, purchase.entry.thumbnailPath, purchase.price, StarGameManager.Instance.m_storeCharacterIndex == -1 ? "self" : "npc");
			StarAnalyticsEvents.ItemSourceEvent("clothes", "store", "store", purchase.entry.thumbnailPath, 1);
		}
		else
		{
			StarAnalyticsEvents.SinkEvent(currencyString, "clothes", "r" + purchase.slotName, $"{purchase.customization.r},g{purchase.customization.g},b{purchase.customization.b}", purchase.price, StarGameManager.Instance.m_storeCharacterIndex == -1 ? "self" : "npc");
			StarAnalyticsEvents.ItemSourceEvent("clothes", "store", "store", purchase.entry.thumbnailPath, 1);

			// A second hair color is recorded as owned under hairs_colors, so both hair color
			// types share one owned list.
			if (purchaseSlotHash == gtHelpers.Hash("hairs2_colors"))
			{
				purchaseSlotHash = gtHelpers.Hash("hairs_colors");
			}
			if (!currentOwnedColors.Contains (purchaseSlotHash))
			{
				currentOwnedColors [purchaseSlotHash] = new List<StarPlayerInfo.Customization> ();
			}
			currentOwnedColors [purchaseSlotHash].Add (new StarPlayerInfo.Customization (purchase.customization));
		}
		
		if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.NPC)
		{
			if(StarEventManager.Instance != null)
			{
				StarEventManager.Instance.OnEarnGiftStyle(purchase.stylePoints);
			}
			// The style reward appears at the CameraBounds anchor offset by (125, 300).
			pellaNo.Objects.gtStaticComponent<pellaNo.Manager.gtRewardManager>.Instance.GenerateReward(GameObject.Find("CameraBounds").GetComponent<RectTransform>().anchoredPosition + new Vector2(125f, 300f), "style", purchase.stylePoints, StarGameManager.Instance.m_storeCharacterIndex);
			
			RegisterGiftTODOs(purchase, StarGameManager.Instance.m_storeCharacterIndex);
			
			StarGameManager.Instance.GetComponent<StarNPCManager>().npcList[StarGameManager.Instance.m_storeCharacterIndex].modifiedDefinition = true;
			StarGameManager.Instance.GetComponent<StarNPCManager>().npcList[StarGameManager.Instance.m_storeCharacterIndex].modifiedClothes = true;
			// The NPC receives this window's owned table, which was just extended above.
			StarGameManager.Instance.GetComponent<StarNPCManager>().npcList[StarGameManager.Instance.m_storeCharacterIndex].ownedCustomizations = currentOwnedCustomizations;
			
			StarGameManager.Instance.GetComponent<StarNPCManager>().SaveAll();
		}
		// Giving a gift to a friend
		else if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.Friend)
		{
			if(StarEventManager.Instance != null)
			{
				StarEventManager.Instance.OnEarnGiftStyle(purchase.stylePoints);
			}
			
			StarNoticeProcess p = StarGameManager.Instance.GetComponent<StarNoticeProcess>();
			if(p != null)
			{
				AppProtos.UserBaseInfo friend = StarFindUserBaseInfoProcess.GetUserBaseInfo(StarGameManager.Instance.m_storeFriendZenmetorId);
				if(friend != null)
				{
					List<string> itemKeys = new List<string>();
					StarPlayerInfo.Customization customization = purchase.customization;
					// An empty item key sends the gift with no items, only its style points.
					string itemKey = StarPlayerInfo.CreateItemKeyFromCustomization(customization, friend.isBoy);
					if(!string.IsNullOrEmpty(itemKey))
					{
						itemKeys.Add(itemKey);
					}
					p.SendGiftsToPlayer(StarGameManager.Instance.m_storeFriendZenmetorId, itemKeys, purchase.stylePoints);
				}
			}
		}
		else
		{
			pellaNo.Objects.gtStaticComponent<pellaNo.Manager.gtRewardManager>.Instance.GenerateReward(GameObject.Find("CameraBounds").GetComponent<RectTransform>().anchoredPosition + new Vector2(125f, 300f), "style", purchase.stylePoints);
		}
	}
	
	/// <summary>
	/// Buys a single entry. Its price counts only in its own currency: a type 1 item priced 40
	/// needs 40 prem and nothing else. If the player can afford it, a confirm dialog opens;
	/// otherwise an out-of-currency popup for that type is set up.
	/// </summary>
	void OnBuyClicked(StarClothingListEntry entry)
	{
		int cash = entry.currencyType == 0 ? int.Parse(entry.price.text) : 0;
		int prem = entry.currencyType == 1 ? int.Parse(entry.price.text) : 0;
		int tc = entry.currencyType == 2 ? int.Parse(entry.price.text) : 0;
		
		if(StarPlayerInfo.Instance.m_Cash >= cash && StarPlayerInfo.Instance.m_Prem >= prem && StarPlayerInfo.Instance.m_ThirdCurrency >= tc)
		{
			CreateBuyPopup(entry);
		}
		else
		{
			CreatePurchaseCurrencyPopup(entry.currencyType, cash, prem, tc);
		}
	}

	/// <summary>
	/// Stores "price %currency%" in purchase_cost for the confirm body text and passes the entry as
	/// dialog data to both buttons. inputBlock stays raised until a button handler lowers it.
	/// </summary>
	void CreateBuyPopup(StarClothingListEntry entry)
	{
		string currency = " %cash%";
		if(entry.currencyType == 0)
		{
			currency = " %cash%";
		}
		else if(entry.currencyType == 1)
		{
			currency = " %prem%";
		}
		else if(entry.currencyType == 2)
		{
			currency = " %tc%";
		}
		pellaNo.gtVariableTable.SetString("purchase_cost", entry.price.text + currency);
		
		pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton(pellaNo.gtVariableTable.GetString("confirm_purchase_title"), pellaNo.gtVariableTable.FillInString("%confirm_purchase_body%"), pellaNo.gtVariableTable.GetString("confirm_purchase_cancel"), pellaNo.gtVariableTable.GetString("confirm_purchase_buy"), new StarDialogManager.ButtonClicked(OnCancelBuyClicked), new StarDialogManager.ButtonClicked(OnConfirmBuyClicked), entry);
		
		pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Show();
		
		inputBlock.SetActive(true);
	}
	
	public void OnCancelBuyClicked(object unused)
	{
		pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
		inputBlock.SetActive(false);
	}
	
	/// <summary>
	/// Finds the pending purchase whose customization index and color equal the entry's, matching
	/// across all slots, and charges it. The result arrives in OnPurchaseCallbackSingle with the
	/// entry as data. With no match it returns and the dialog stays open.
	/// </summary>
	public void OnConfirmBuyClicked(object clothingListEntry)
	{
		if(!(clothingListEntry is StarClothingListEntry))
			return;
		
		StarClothingListEntry entry = clothingListEntry as StarClothingListEntry;
		
		foreach(int key in purchases.Keys)
		{
			if(entry.customizationIndex == purchases[key].customization.customizationIndex && entry.color == purchases[key].customization.GetColor())
			{
				Pair<int, int> currency = GetPurchaseCost(purchases[key]);
				StarPlayerInfo.Instance.SpendCost(currency.First, currency.Second, OnPurchaseCallbackSingle, purchases[key].customizationName, clothingListEntry);
				return;
			}
		}
	}

	/// <summary>
	/// On success, applies the matching purchase, moves it from purchases to clothingChanges,
	/// closes the dialog, marks the entry owned while keeping its lock state, and clears its new
	/// badge. The loop breaks right after removing the key, so it never continues over keys of a
	/// table it just changed. A failed charge changes nothing here.
	/// </summary>
	void OnPurchaseCallbackSingle(bool successful, object callbackData)
	{
		if(successful)
		{
			StarClothingListEntry entry = callbackData as StarClothingListEntry;
			foreach(int key in purchases.Keys)
			{
				if(entry.customizationIndex == purchases[key].customization.customizationIndex && entry.color == purchases[key].customization.GetColor())
				{
					OnPurchase(purchases[key]);
					clothingChanges.Add (key, purchases [key]);
					
					pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
					inputBlock.SetActive(false);
					
					entry.SetLocked (entry.isLocked, true);
					entry.SetNew(false);
					
					purchases.Remove (key);
					
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Done and the back key both land here, because Init registers it. With unpaid purchases it
	/// opens a dialog showing totals per currency; otherwise the shop closes at once.
	/// </summary>
	public void OnDoneClicked()
	{
		int totalCash = 0;
		int totalPremium = 0;
		int totalUnobtanium = 0;
		
		foreach(int key in purchases.Keys)
		{
			totalCash += purchases[key].currencyType == 0 ? purchases[key].price : 0;
			totalPremium += purchases[key].currencyType == 1 ? purchases[key].price : 0;
			totalUnobtanium += purchases[key].currencyType == 2 ? purchases[key].price : 0;
		}
		
		if(purchases.Count > 0)
		{
			CreateDonePopup(totalCash, totalPremium, totalUnobtanium);
		}
		else
		{	
			LeaveShop();
		}
	}
	
	/// <summary>
	/// Chooses the cost template by how many currencies have a non-zero total, then fills
	/// purchase_cost_1 to purchase_cost_3. For two currencies, prem or tc comes before cash, and tc
	/// comes before prem: prem 5 with tc 3 gives "3 %tc%" and then "5 %prem%". When every total is
	/// zero, purchase_cost_1 keeps its earlier value.
	/// </summary>
	void CreateDonePopup(int totalCash, int totalPremium, int totalUnobtanium)
	{
		if(totalCash > 0 && totalPremium > 0 && totalUnobtanium > 0)
		{
			pellaNo.gtVariableTable.SetString("purchase_cost_1", totalPremium.ToString() + " %prem%");
			pellaNo.gtVariableTable.SetString("purchase_cost_2", totalCash.ToString() + " %cash%");
			pellaNo.gtVariableTable.SetString("purchase_cost_3", totalUnobtanium.ToString() + " %tc%");

			pellaNo.gtVariableTable.SetString("purchase_cost", "%store_cost_triple%");
		}
		else if((totalCash > 0 && totalPremium > 0) || (totalCash > 0 && totalUnobtanium > 0) || (totalPremium > 0 && totalUnobtanium > 0))
		{
			pellaNo.gtVariableTable.SetString("purchase_cost", "%store_cost_double%");
			if(totalCash > 0)
			{
				if(totalPremium > 0)
				{
					pellaNo.gtVariableTable.SetString("purchase_cost_1", totalPremium.ToString() + " %prem%");
				}
				else
				{
					pellaNo.gtVariableTable.SetString("purchase_cost_1", totalUnobtanium.ToString() + " %tc%");
				}
				pellaNo.gtVariableTable.SetString("purchase_cost_2", totalCash.ToString() + " %cash%");
			}
			else
			{
				pellaNo.gtVariableTable.SetString("purchase_cost_1", totalUnobtanium.ToString() + " %tc%");
				pellaNo.gtVariableTable.SetString("purchase_cost_2", totalPremium.ToString() + " %prem%");
			}
		}
		else
		{
			pellaNo.gtVariableTable.SetString("purchase_cost", "%store_cost_single%");
			if(totalCash > 0)
			{
				pellaNo.gtVariableTable.SetString("purchase_cost_1", totalCash.ToString() + " %cash%");
			}
			else if(totalPremium > 0)
			{
				pellaNo.gtVariableTable.SetString("purchase_cost_1", totalPremium.ToString() + " %prem%");
			}
			else if(totalUnobtanium > 0)
			{
				pellaNo.gtVariableTable.SetString("purchase_cost_1", totalUnobtanium.ToString() + " %tc%");
			}
		}
		
		pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialogTripleButton(pellaNo.gtVariableTable.GetString("store_unpaid_title"), pellaNo.gtVariableTable.FillInString("%store_unpaid_body%"), pellaNo.gtVariableTable.GetString("store_unpaid_remove"), pellaNo.gtVariableTable.GetString("store_unpaid_keeplooking"), pellaNo.gtVariableTable.GetString("store_unpaid_buy"), new StarDialogManager.ButtonClicked(OnTakeOffClicked), new StarDialogManager.ButtonClicked(OnKeepLookingClicked), new StarDialogManager.ButtonClicked(OnPurchaseAllClicked));
		
		pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Show();
		
		inputBlock.SetActive(true);
	}
	
	public void OnKeepLookingClicked(object unused)
	{
		pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
		inputBlock.SetActive(false);
	}
	
	/// <summary>
	/// Discards the session. currentCustomizations goes back to the snapshot taken at load, the
	/// preview is redressed, and LeaveShop writes that snapshot back.
	/// </summary>
	public void OnTakeOffClicked(object unused)
	{
		currentCustomizations.Clear();
		foreach(int key in originalCustomizations.Keys)
		{
			currentCustomizations.Add(key, originalCustomizations[key]);
		}
		
		UpdateCustomizations(true);
		LeaveShop();
	}
	
	/// <summary>
	/// Charges every pending purchase in one SpendCost call when all three balances cover their
	/// totals. Otherwise it picks a shortfall type for the popup, and later checks win: short on
	/// both cash and prem gives 3, and any tc shortfall gives 2. For example, short on cash and tc
	/// gives 2.
	/// </summary>
	public void OnPurchaseAllClicked(object unused)
	{
		int totalCash = 0;
		int totalPremium = 0;
		int totalUnobtanium = 0;
		
		foreach(int key in purchases.Keys)
		{
			totalCash += purchases[key].currencyType == 0 ? purchases[key].price : 0;
			totalPremium += purchases[key].currencyType == 1 ? purchases[key].price : 0;
			totalUnobtanium += purchases[key].currencyType == 2 ? purchases[key].price : 0;
		}
		
		if( StarPlayerInfo.Instance.m_Cash >= totalCash && StarPlayerInfo.Instance.m_Prem >= totalPremium && StarPlayerInfo.Instance.m_ThirdCurrency >= totalUnobtanium)
		{
			List<Pair<int, int>> costs = new List<Pair<int, int>>();
			List<string> names = new List<string>();
			foreach(int key in purchases.Keys)
			{
				costs.Add(GetPurchaseCost(purchases[key]));
				names.Add(purchases[key].customizationName);
			}
			StarPlayerInfo.Instance.SpendCost(costs, OnPurchaseCallbackAll, names, null);
		}
		else
		{
			pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
			inputBlock.SetActive(false);
			
			/*
			currencyType * 
			none = -1,
			cash = 0,
			premium = 1,
			unobtanium = 2,
			not_enough = 3
			*/            

			int noneEnoughType = -1;

			if(StarPlayerInfo.Instance.m_Cash < totalCash) // not enough cash
			{
				noneEnoughType = 0;
			}
			if(StarPlayerInfo.Instance.m_Prem < totalPremium) // not enough 
			{
				noneEnoughType = 1;
			}
			if(StarPlayerInfo.Instance.m_Cash < totalCash && StarPlayerInfo.Instance.m_Prem < totalPremium) // not enough cash and premium
			{
				noneEnoughType = 3;
			}
			if(StarPlayerInfo.Instance.m_ThirdCurrency < totalUnobtanium) // not enough tc
			{
				noneEnoughType = 2;
			}
			CreatePurchaseCurrencyPopup(noneEnoughType, totalCash, totalPremium, totalUnobtanium);
		}
	}
	
	/// <summary>
	/// After a successful charge, every pending purchase is applied and the shop closes. LeaveShop
	/// saves currentCustomizations, which already include the bought items.
	/// </summary>
	public void OnPurchaseCallbackAll(bool successful, object callbackData)
	{
		if(successful)
		{
			foreach(int key in purchases.Keys)
			{
				OnPurchase(purchases[key]);
			}
			
			purchases.Clear();
			pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
			LeaveShop();
		}
	}
	
	/// <summary>
	/// Sets up the out-of-currency dialog for type 0 (cash), 1 (prem) or 2 (tc). Type 3 sets up
	/// prem and then cash, one after the other. Both prem cases also send an insufficient-funds ad
	/// placement. Any other type sets up nothing.
	/// </summary>
	public void CreatePurchaseCurrencyPopup(int currencyType, int totalCash, int totalPremium, int totalUnobtanium)
	{
		if(currencyType == 2)
		{
			pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialogOutOfCurrency(new pellaNo.Manager.ChatCostItem("tc", totalUnobtanium), StarPlayerInfo.Instance.m_ThirdCurrency);
		}
		
		if(currencyType == 1)
		{
			StarInterstitialAds.SendPlacement_InsufficientFundsHC();
			pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialogOutOfCurrency(new pellaNo.Manager.ChatCostItem("prem", totalPremium), StarPlayerInfo.Instance.m_Prem);
		}
		else if(currencyType == 0)
		{
			pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialogOutOfCurrency(new pellaNo.Manager.ChatCostItem("cash", totalCash), StarPlayerInfo.Instance.m_Cash);
		}
		else if(currencyType == 3)
		{
			StarInterstitialAds.SendPlacement_InsufficientFundsHC();
			pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialogOutOfCurrency(new pellaNo.Manager.ChatCostItem("prem", totalPremium), StarPlayerInfo.Instance.m_Prem);
			pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialogOutOfCurrency(new pellaNo.Manager.ChatCostItem("cash", totalCash), StarPlayerInfo.Instance.m_Cash);
		}
	}
	
	public void OnPurchaseCurrencyClicked()
	{
	}
	
	public void OnCancelPurchaseCurrencyClicked()
	{
		inputBlock.SetActive(false);
	}

	/// <summary>
	/// Commits the session and exits. For Self and CharacterCustomization, the player's worn table
	/// is replaced by currentCustomizations, and Self also reports is_wearing for each slot. An NPC
	/// gets its worn and owned tables and a save, while Friend and other store types commit nothing
	/// here. It then updates the new-item flags, unregisters the back key, drops both pools and
	/// returns to the previous location.
	/// </summary>
	public void LeaveShop()
	{
		if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.Self)
		{
			// let go of old clothes
			StarPlayerInfo.Instance.m_PlayerCustomizations.Clear();
			foreach(int key in currentCustomizations.Keys)
			{
				StarPlayerInfo.Instance.m_PlayerCustomizations.Add(key, currentCustomizations[key]);
			}
			// register that we now have new clothes on for all slots
			foreach ( int key in StarPlayerInfo.Instance.m_PlayerCustomizations.Keys)
			{
				string itemKey = StarSpineInfo.ConvertCustomizationIndexToName(isBoy ? "boy" : "girl", StarPlayerInfo.Instance.m_PlayerCustomizations[key].slotName, StarPlayerInfo.Instance.m_PlayerCustomizations[key].customizationIndex, StarPlayerInfo.Instance.m_PlayerCustomizations[key].GetColor());
				pellaNo.Objects.gtSingleton<pellaNo.Manager.QuestDataManager>.Instance.GoalProgressCheck(gtHelpers.Hash("is_wearing"), gtHelpers.Hash(itemKey), 0, 0);
			}
		}
		else if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.NPC)
		{
			StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();
			
			npcManager.npcList[StarGameManager.Instance.m_storeCharacterIndex].customizations = currentCustomizations;
			npcManager.npcList[StarGameManager.Instance.m_storeCharacterIndex].ownedCustomizations = currentOwnedCustomizations;
			
			// check for QS Trigger rewards since they bring us No experience outside of here
			pellaNo.Objects.gtStaticComponent<pellaNo.Manager.gtRewardManager>.Instance.TriggerAllRewards();
			
			npcManager.SaveAll();
		}
		else if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.Friend)
		{
			
		}
		else if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.CharacterCustomization)
		{
			StarPlayerInfo.Instance.m_PlayerCustomizations.Clear();
			foreach(int key in currentCustomizations.Keys)
			{
				StarPlayerInfo.Instance.m_PlayerCustomizations.Add(key, currentCustomizations[key]);
			}
		}
		
		// new_store_items is cleared, then set again by any unviewed tab whose badge is still on.
		// Viewed tabs save the current level, which AddClothingItem later compares item levels
		// against.
		pellaNo.gtVariableTable.SetValue(gtHelpers.Hash("new_store_items"), 0);
		for(int i = 0; i < tabs.Count; ++i)
		{
			if (tabs[i].viewed)
			{
				pellaNo.gtVariableTable.SetValue(gtHelpers.Hash("viewed_new_store_items_" + tabs[i].name.ToLower()), StarPlayerInfo.Instance.m_CurLevel);
			}
			else if (tabs[i].newIcon.activeSelf)
			{
				pellaNo.gtVariableTable.SetValue(gtHelpers.Hash("new_store_items"), 1);
			}
		}
		BackKeyManager.Instance.RemoveFromStack(gameObject);
		StarObjectPool.Instance.DestroyPool("StoreClothing");
		StarObjectPool.Instance.DestroyPool("StoreColors");
		pellaNo.Manager.gtGameManager.StartSceneTransition(StarGameManager.Instance.GetPreviousLocation());
	}
	
	
	/// <summary>
	/// Scene entry point. It runs Setup, takes the list transforms, and copies
	/// currentCustomizations into originalCustomizations before any edit. It then spawns and
	/// dresses the preview character and adapts the grid to the screen shape.
	/// </summary>
	void OnLevelWasLoaded()
	{
		Setup();
		
		shopListRectTransform = shopList.GetComponent<RectTransform>();
		shopListColorsRectTransform = shopListColors.GetComponent<RectTransform>();
		
		foreach(int key in currentCustomizations.Keys)
		{
			StarPlayerInfo.Customization copy = new StarPlayerInfo.Customization(currentCustomizations[key]);
			originalCustomizations.Add(key, copy);
		}
		
		string genderPlayer = string.Empty;
		if(isBoy)
			genderPlayer = "npc_boy";
		else
			genderPlayer = "npc_girl";

		StarNPCPrefabManager.NPCPrefab prefab = StarGameManager.Instance.GetComponent<StarNPCPrefabManager>().GetNPCPrefab(genderPlayer);
		// The preview character uses the npc_boy or npc_girl prefab in every store type and sits
		// under character_marker.
		player = Instantiate(prefab.prefab);
		player.transform.SetParent(GameObject.Find("character_marker").transform, false);

		StarSpineComponent playerSkelton = player.GetComponent<StarSpineComponent>();
		if(playerSkelton != null)
		{
			playerSkelton.immediateInitialize = false;
			playerSkelton.Start();
			playerSkelton.Initialize();
		}

		player.SetActive(true);

		StarSpineComponent playerStarSpine = player.GetComponent<StarSpineComponent>();
		playerStarSpine.Initialize();
		
		UpdateCustomizations(false);

		if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.Self)
		{
			// -1 marks the player. OnPurchase reports self for it, and OnDestroy clears the char-1
			// atlas.
			StarGameManager.Instance.m_storeCharacterIndex = -1;
			SetAnimationType($"IdleOnly");
		}
		else if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.NPC || StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.Friend)
		{
			SetAnimationType($"NPC_IdleOnly");
		}

		if(pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.LastActiveProject != null
		    && StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.Self)
		{
			// In a Self store with an active project, the required style threshold is shown. The
			// goal particles stay hidden until Update sees the player reach it. Otherwise the
			// requirement group is hidden.
			Safe.SetText(requiredStylePointsText, pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.LastActiveProject.basicData.auditionBonusThreshold.ToString());
			if(StarPlayerInfo.Instance.m_CurStyle < pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.LastActiveProject.basicData.auditionBonusThreshold)
			{
				styleGoalParticles.gameObject.SetActive(false);
			}
		}
		else
		{
			Safe.SetActive(requiredStyleGroup, false);
		}

		// Screens narrower than 3:2 (4:3 is about 1.33) get three rows. The list moves up 128,
		// rows are spaced 25 apart, and the cap becomes 21, which the first fill reaches exactly
		// with 7 columns of 3.
		if(Camera.main.aspect < 1.5f)
		{
			shopListRectTransform.anchoredPosition = new Vector2(shopListRectTransform.anchoredPosition.x, shopListRectTransform.anchoredPosition.y + 128f);
			
			itemsPerColumn = 3;
			columnOffset = 25;
			defaultFurthestItem = -7;
			maxNumberOfItems = 21;
			
			furthestItem = defaultFurthestItem;
		}
	}

	/// <summary>
	/// Registers OnDoneClicked for the back key; LeaveShop removes it again.
	/// </summary>
	protected override void Init()
	{
		base.Init();
		BackKeyManager.Instance.AddToStack(gameObject, OnDoneClicked);
	}
	
	/// <summary>
	/// Loads the shopper's state by store type. A copy of each worn customization goes into
	/// currentCustomizations, and the owned tables are assigned. NPC and Friend stores disable the
	/// first tab, and the last tab too when the NPC has no allowed instruments or the store is a
	/// Friend store. If the friend's clothes are not found, the tables stay empty and isBoy is not
	/// set. It ends by setting createList to Start.
	/// </summary>
	void Setup()
	{
		pellaNo.Objects.SceneCamera.Instance.SetZoom(1f, 0.5f);
		cachedScalar = GameObject.Find ("SceneHudCanvas").transform.localScale.x;

		if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.Self)
		{
			isBoy = StarPlayerInfo.Instance.m_isBoy;
			foreach(int key in StarPlayerInfo.Instance.m_PlayerCustomizations.Keys)
			{
				currentCustomizations.Add(key, new StarPlayerInfo.Customization(StarPlayerInfo.Instance.m_PlayerCustomizations[key]));
			}
			
			currentOwnedCustomizations = StarPlayerInfo.Instance.m_OwnedCustomizations;
			currentOwnedColors = StarPlayerInfo.Instance.m_OwnedColors;
		}
		else if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.NPC)
		{
			StarNPCManager manager = StarGameManager.Instance.GetComponent<StarNPCManager>();
			tabs[0].DisableTab();
			gtHashTable<StarPlayerInfo.Customization> customizations = manager.GetNPCCustomizations(StarGameManager.Instance.m_storeCharacterIndex);
			foreach(int key in customizations.Keys)
			{
				currentCustomizations.Add(key, new StarPlayerInfo.Customization(customizations[key]));
			}
			
			if(manager.npcList[StarGameManager.Instance.m_storeCharacterIndex].GetAllowedInstruments() == "none")
			{
				tabs[tabs.Count - 1].DisableTab();
			}
			
			isBoy = manager.npcList[StarGameManager.Instance.m_storeCharacterIndex].gender == StarNPCManager.NPCDefinition.GenderType.Male;
			
			currentOwnedCustomizations = manager.GetNPCOwnedCustomizations(StarGameManager.Instance.m_storeCharacterIndex);
			currentOwnedColors = StarPlayerInfo.Instance.m_OwnedColors;
		}
		else if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.Friend)
		{
			tabs[0].DisableTab();
			gtHashTable<StarPlayerInfo.Customization> customizations = StarClothingFindCurrentProcess.GetClothesFromZenmetorID(StarGameManager.Instance.m_storeFriendZenmetorId);
			if(customizations != null)
			{
				foreach(int key in customizations.Keys)
				{
					currentCustomizations.Add(key, new StarPlayerInfo.Customization(customizations[key]));
				}
				
				currentOwnedCustomizations = StarClothingFindCurrentProcess.GetAllClothesFromZenmetorID(StarGameManager.Instance.m_storeFriendZenmetorId);
				currentOwnedColors = new gtHashTable<List<StarPlayerInfo.Customization>>();
				
				tabs[tabs.Count - 1].DisableTab();
				
				AppProtos.UserBaseInfo friend = StarFindUserBaseInfoProcess.GetUserBaseInfo(StarGameManager.Instance.m_storeFriendZenmetorId);
				if(friend != null)
				{
					isBoy = friend.isBoy;
				}
			}
		}
		else
		{
			isBoy = StarPlayerInfo.Instance.m_isBoy;
			foreach(int key in StarPlayerInfo.Instance.m_PlayerCustomizations.Keys)
			{
				currentCustomizations.Add(key, new StarPlayerInfo.Customization(StarPlayerInfo.Instance.m_PlayerCustomizations[key]));
			}
			
			currentOwnedCustomizations = StarPlayerInfo.Instance.m_OwnedCustomizations;
			currentOwnedColors = StarPlayerInfo.Instance.m_OwnedColors;
		}
		
		for(int i = 0; i < tabs.Count; ++i)
		{
			tabs[i].window = this;
			tabs[i].SetupForStore(StarGameManager.Instance.m_storeType);
		}
		
		createList = TabType.Start;
	}
	
	/// <summary>
	/// Redresses the preview from currentCustomizations after unloading all asset bundles. Clicks
	/// pass true to use the alternate atlas; the first dressing at load passes false.
	/// </summary>
	void UpdateCustomizations(bool useAltAtlas)
	{
		StarAssetBundleManager.Instance.unloadAll();


		StarSpineComponent spineComponent = player.GetComponent<StarSpineComponent>();
		if(useAltAtlas)
		{
			spineComponent.UpdateCustomizationsAltAtlas(currentCustomizations);
		}
		else
		{
			spineComponent.UpdateCustomizations(currentCustomizations);
		}
	}

	/// <summary>
	/// On an instrument tab, putting an entry on plays Instrument_&lt;slot&gt;. Closing an entry,
	/// and every call on other tabs, plays the idle clip for the store type: NPC_IdleOnly for NPC
	/// and Friend, IdleOnly otherwise.
	/// </summary>
	void SetInstrumentAnimation(StarClothingListEntry entry, bool close)
	{
		if(currentTabType == TabType.InstrumentsMain || currentTabType == TabType.InstrumentsSub)
		{
			if(!close)
				SetAnimationType($"Instrument_{entry.slotName}");
			else
			{
				if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.Self)
				{
					SetAnimationType($"IdleOnly");
				}
				else if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.NPC || StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.Friend)
				{
					SetAnimationType($"NPC_IdleOnly");
				}
				else
				{
					SetAnimationType($"IdleOnly");
				}
			}
		}
		else
		{
			if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.Self)
			{
				SetAnimationType($"IdleOnly");
			}
			else if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.NPC || StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.Friend)
			{
				SetAnimationType($"NPC_IdleOnly");
			}
			else
			{
				SetAnimationType($"IdleOnly");
			}
		}
	}

	/// <summary>
	/// Runs when a list is rebuilt. On an instrument tab it plays the equipped instrument's clip,
	/// and keeps the current animation when no instrument is equipped. Elsewhere it plays the
	/// store's idle clip.
	/// </summary>
	void SetInstrumentAnimation()
	{
		if(currentTabType == TabType.InstrumentsMain || currentTabType == TabType.InstrumentsSub)
		{
			StarSpineComponent playerStarSpine = player.GetComponent<StarSpineComponent>();
			string instrument = playerStarSpine.GetEquippedInstrument();
			if(instrument == string.Empty) return;
			SetAnimationType($"Instrument_{instrument}");
		}
		else
		{
			if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.Self)
			{
				SetAnimationType($"IdleOnly");
			}
			else if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.NPC || StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.Friend)
			{
				SetAnimationType($"NPC_IdleOnly");
			}
			else
			{
				SetAnimationType($"IdleOnly");
			}
		}
	}

	void SetAnimationType(string animation)
	{
		StarSpineComponent playerStarSpine = player.GetComponent<StarSpineComponent>();
		playerStarSpine.SetAnimationType(animation);
	}

	/// <summary>
	/// Each frame refreshes the style counter, then continues building based on createList. A main
	/// tab with sub tabs opens one of them, and list types extend the grid as it scrolls. Color
	/// types in createColorsList extend the color strip.
	/// </summary>
	void Update()
	{
		if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.Self)
		{
			string styleString = StarPlayerInfo.Instance.m_CurStyle.ToString();
			if(currentStylePointText.text != styleString)
			{
				if(styleGainParticles != null)
				{
					styleGainParticles.gameObject.SetActive(true);
					styleGainParticles.Clear();
					styleGainParticles.Play();
				}
			}
			// The text is updated after the comparison above, so the gain particles play only when
			// the value changes.
			Safe.SetText(currentStylePointText, styleString);

			if(pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.LastActiveProject != null
			   && StarPlayerInfo.Instance.m_CurStyle >= pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.LastActiveProject.basicData.auditionBonusThreshold
			   && !styleGoalParticles.gameObject.activeSelf)
			{
				styleGoalParticles.gameObject.SetActive(true);
				styleGoalParticles.Clear();
				styleGoalParticles.Play();
			}
		}
		else if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.NPC)
		{
			string styleString = StarGameManager.Instance.GetComponent<StarNPCManager>().npcList[StarGameManager.Instance.m_storeCharacterIndex].style.ToString();
			if(currentStylePointText.text != styleString)
			{
				if(styleGainParticles != null)
				{
					styleGainParticles.gameObject.SetActive(true);
					styleGainParticles.Clear();
					styleGainParticles.Play();
				}
			}
			Safe.SetText(currentStylePointText, styleString);
		}
		else if(StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.Friend)
		{
			AppProtos.UserBaseInfo friend = StarFindUserBaseInfoProcess.GetUserBaseInfo(StarGameManager.Instance.m_storeFriendZenmetorId);
			if(friend != null)
			{
				Safe.SetText(currentStylePointText, friend.style.ToString());
			}
			else
			{
				// With no friend data available, the counter is hidden.
				Safe.SetActive(currentStylePointText, false);
			}
		}
		else
		{
			Safe.SetText(currentStylePointText, StarPlayerInfo.Instance.m_CurStyle.ToString());
		}

		switch(createList)
		{
		// These cases assume tabs are ordered faces, tops, bottoms, shoes, accessories,
		// instruments. Faces opens its second sub tab, and shoes extends its list directly with no
		// sub tab step.
		case TabType.FacesMain:
			ChangeSubTabs(tabs[0].subTabs[1]);
			break;
		case TabType.TopsMain:
			ChangeSubTabs(tabs[1].GetFirstSubTab());
			break;
		case TabType.BottomsMain:
			ChangeSubTabs(tabs[2].GetFirstSubTab());
			break;
		case TabType.ShoesMain:
			UpdateClothingList();
			break;
		case TabType.AccessoriesMain:
			ChangeSubTabs(tabs[4].GetFirstSubTab());
			break;
		case TabType.InstrumentsMain:
			// The instrument tab opens the first sub tab whose slots hold an equipped instrument
			// (index above 0), or else its first sub tab.
			bool changedSubTab = false;
			for(int i = 0; i < tabs[5].subTabs.Count && !changedSubTab; ++i)
			{
				string [] instruments = tabs[5].subTabs[i].dataString.Split(':');
				
				for(int j = 1; j < instruments.Length && !changedSubTab; ++j)
				{
					int curSlotHash = gtHelpers.Hash(instruments[j]);
					if(currentCustomizations.ContainsKey(curSlotHash) && currentCustomizations[curSlotHash].customizationIndex > 0)
					{
						ChangeSubTabs(tabs[5].subTabs[i]);
						changedSubTab = true;
					}
				}
			}
			
			if(!changedSubTab)
				ChangeSubTabs(tabs[5].GetFirstSubTab());
			break;
		case TabType.FacesSub:
		case TabType.TopsSub:
		case TabType.BottomsSub:
		case TabType.ShoesSub:
		case TabType.AccessoriesSub:
		case TabType.InstrumentsSub:
			UpdateClothingList();
			break;
		// Start, set by Setup, opens tabs[1] on the first frame after load.
		case TabType.Start:
			ChangeTabs(tabs[1]);
			break;
		default:
			break;
		}
		
		switch(createColorsList)
		{
		case TabType.SkinColor:
		case TabType.HairColor:
		case TabType.Hair2Color:
		case TabType.LipColor:
		case TabType.EyeColor:
		case TabType.EyeShadow:
		case TabType.Nails:
			UpdateColorsList();
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Converts the scroll offset into whole columns scrolled: itemsMoved = -x / (entry width +
	/// rowOffset). Scrolling past furthestItem adds itemsPerColumn entries per new column from
	/// listCreationIndexMax. Scrolling back below it adds entries in reverse from
	/// listCreationIndexMin. For example, at the 14-entry cap, moving from column 0 to column 1
	/// calls AddClothing(14, 16), which pools two old entries for two new ones.
	/// </summary>
	void UpdateClothingList()
	{
		int itemsMoved = -(int)(shopListRectTransform.anchoredPosition.x / (clothingItemPrefab.GetComponent<RectTransform>().sizeDelta.x + rowOffset));
		
		if(itemsMoved > furthestItem)
		{
			bool checkList = true;
			// When every item is already built, furthestItem is not advanced, so later frames try
			// the same range again without adding anything.
			if(listCreationIndexMax >= itemList.Count)
			{
				checkList = false;
			}
			
			AddClothing(listCreationIndexMax, listCreationIndexMax + (itemsMoved - furthestItem) * itemsPerColumn);
			
			if(checkList)
			{
				furthestItem = itemsMoved;
			}
		}
		
		else if(itemsMoved < furthestItem && itemsMoved >= 0)
		{
			bool checkList = true;
			if(listCreationIndexMax <= 0)
			{
				checkList = false;
			}
			
			AddClothing(listCreationIndexMin, listCreationIndexMin + (itemsMoved - furthestItem) * itemsPerColumn);
			
			if(checkList)
			{
				furthestItem = itemsMoved;
			}
		}
	}
	
	/// <summary>
	/// Does the same for the one-row color strip, where each new column is one color. The first
	/// call, with furthestColor at -10, builds colors 0 to 9.
	/// </summary>
	void UpdateColorsList()
	{
		int itemsMoved = -(int)(shopListColorsRectTransform.anchoredPosition.x / (colorItemPrefab.GetComponent<RectTransform>().sizeDelta.x + colorsRowOffset));
		
		if(itemsMoved > furthestColor)
		{
			bool checkList = true;
			if(colorsListCreationIndexMax >= colorsItemList.Count)
			{
				checkList = false;
			}
			
			AddColors(colorsListCreationIndexMax, colorsListCreationIndexMax + (itemsMoved - furthestColor) * colorsPerColumn);
			
			if(checkList)
			{
				furthestColor = itemsMoved;
			}
		}
		
		else if(itemsMoved < furthestColor && itemsMoved >= 0)
		{
			bool checkList = true;
			if(colorsListCreationIndexMax <= 0)
			{
				checkList = false;
			}
			
			AddColors(colorsListCreationIndexMin, colorsListCreationIndexMin + (itemsMoved - furthestColor) * colorsPerColumn);
			
			if(checkList)
			{
				furthestColor = itemsMoved;
			}
		}
	}

	/// <summary>
	/// If purchases were never paid, currentCustomizations is put back to the snapshot from load.
	/// The atlas named char plus the character index is then cleared, which is char-1 for the
	/// player.
	/// </summary>
	public void OnDestroy()
	{
		if(purchases.Count > 0)
		{
			currentCustomizations.Clear();
			foreach(int key in originalCustomizations.Keys)
			{
				currentCustomizations.Add(key, originalCustomizations[key]);
			}
		}
		
		pellaNo.Manager.AtlasManager.ClearAtlas("char" + StarGameManager.Instance.m_storeCharacterIndex.ToString());
	}
}
