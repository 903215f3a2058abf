/*
 * A store tab that, when selected, zooms and pans the scene camera to presets chosen by screen
 * aspect ratio and swaps its visuals. SetupForStore wires the tab's click to the window, then,
 * depending on the store type, decides which sub-tabs stay enabled: all of them, only the
 * instruments the NPC allows, or only the types in the starting-customization list. Enabled
 * sub-tabs get click listeners, and the first one is kept for GetFirstSubTab. Start shows the
 * "new" icon when the tab's name is in the new-items list for the player's level and that level
 * has not been viewed.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using pellaNo;
using pellaNo.Objects;

public class StarHudListTab : MonoBehaviour {
	
	[HideInInspector]
	public StarShopWindow window;
	public List<StarShopWindow.TabType> colorTypes;
	public List<string> colorSwapNames;
	
	public string dataString;
	public bool viewed;
	public bool isSelected;
	
	public StarShopWindow.TabType tabType;

	#region Camera Zoom/ Pan variables
	public float  zoomLevel16_9;
	public float  zoomLevel16_10;
	public float  zoomLevel3_2;
	public float  zoomLevel4_3;
	public float  zoomLevel5_4;

	public Vector3 panTarget16_9;
	public Vector3 panTarget16_10;
	public Vector3 panTarget3_2;
	public Vector3 panTarget4_3;
	public Vector3 panTarget5_4;

	public SceneCamera sceneCamera;

	#endregion

	public GameObject   selectedImage;
	public GameObject unselectedImage;
	public GameObject   selectedIcon;
	public GameObject unselectedIcon;
	public Text 	   selectedText;
	public GameObject      newIcon;
	private int firstTabIndex;

	public List<StarHudListTab> subTabs = new List<StarHudListTab>();

	public void SelectTab(bool preserveText = false, float cachedScalar = 0)
	{
		//check if scene camera is set (only gets set if we are in the store
		if(sceneCamera == null)
		{
			// Falls back to the shared instance, which can still be null outside the store.
			sceneCamera = SceneCamera.Instance;
		}

		//cache scaling factor too ahead of time, so the .Find doesn't run every zoom frame
        float scalarFloat = cachedScalar > 0 ? cachedScalar : GameObject.Find("SceneHudCanvas").transform.localScale.x;

		//only works in the store... when in the character editor, the scene camera isn't established
		if(sceneCamera != null && Application.loadedLevelName == "store")
		{
			//set default location
			float zoomLevel = zoomLevel16_9;
			// These 16:9 values also stay in place when the aspect ratio is below 1.2.
			Vector3 target = panTarget16_9;

			//change conditions based on aspect ratio
			if( Camera.main.aspect >= 1.7f )
			{
				// The checks run from widest to narrowest, so the first threshold met wins. For
				// example, 1.78 lands here, 1.33 lands on 4:3 and 1.25 lands on 5:4.
				zoomLevel = zoomLevel16_9;
				target = panTarget16_9;
			}
			else if( Camera.main.aspect >= 1.6f ) // 16:10 
			{
				zoomLevel = zoomLevel16_10;
				target = panTarget16_10;
			}
			else if( Camera.main.aspect >= 1.5f ) // 3:2
			{ 
				zoomLevel = zoomLevel3_2; 
				target = panTarget3_2;
			}
			else if(Camera.main.aspect >= 1.3f) // 4:3
			{ 
				zoomLevel = zoomLevel4_3; 
				target = panTarget4_3;
			} 
			else if (Camera.main.aspect >= 1.2f) // 5:4
			{
				zoomLevel = zoomLevel5_4; 
				target = panTarget5_4; 
			}
				
			//finish off the actual zoom
			sceneCamera.SetZoom(zoomLevel * scalarFloat, 1f);
			// Both the zoom level and the pan target are multiplied by the canvas scale. For
			// example, a zoom of 2 on a canvas scaled 0.5 becomes 1.
			sceneCamera.SetZoomType(SceneCamera.EZOOM_TYPE.USER);
			sceneCamera.PanCameraTo(target * scalarFloat, 1f, false);
		}

		isSelected = true;
		if(selectedImage    != null)  selectedImage.SetActive(true);
		if(unselectedImage  != null)  unselectedImage.SetActive(false);
		if(selectedIcon     != null)  selectedIcon.SetActive(true);
		if(unselectedIcon   != null)  unselectedIcon.SetActive(false);
		// With preserveText set, the text colour and weight are left as they are.
		if(selectedText != null && !preserveText)
		{
			selectedText.color = Color.black;
			selectedText.fontStyle = FontStyle.Bold;
		}
	}
	
	public void UnselectTab(bool preserveText = false)
	{
		isSelected = false;
		if(selectedImage    != null) selectedImage.SetActive(false);
		if(unselectedImage  != null) unselectedImage.SetActive(true);
		if(selectedIcon     != null) selectedIcon.SetActive(false);
		if(unselectedIcon   != null) unselectedIcon.SetActive(true);
		if(selectedText != null && !preserveText)
		{
			selectedText.color = new Color(0.5f, 0.5f, 0.5f);
			selectedText.fontStyle = FontStyle.Normal;
		}
	}

	public void SetupForStore(StarGameManager.EStoreType storeType)
	{
		// reset things
		firstTabIndex = -1;

		// Looks up the label at the first child's "TabText" child. The Disable methods use this
		// label later.
		if(selectedText == null)
		{
			selectedText = transform.GetChild(0).FindChild("TabText").GetComponent<Text>();
		}

		// button
		GetComponent<Button>().onClick.AddListener(delegate{ window.ChangeTabs(this); });


		// find out the store type & re-doing logic
		if( storeType == StarGameManager.EStoreType.Default )
		{
			DefaultOptions();
		}
		else if( storeType == StarGameManager.EStoreType.NPC )
		{
			// For an NPC store, only the instruments tab is filtered, and every other tab gets the
			// default handling.
			DisableNPCGiftOptions();
		}
		else if( storeType == StarGameManager.EStoreType.Friend )
		{
			DefaultOptions();
		}
		else if( storeType == StarGameManager.EStoreType.CharacterCustomization )
		{
			// The character customization store keeps only the types found in the
			// starting-customization list for the player's gender.
			DisableCharacterCreationOptions();
		}
		else if( storeType == StarGameManager.EStoreType.CharacterEditor )
		{
			DefaultOptions();
		}
		else
		{
			DefaultOptions();
		}
	}

	// doesn't do anything special
	public void DefaultOptions()
	{
		// Cleared so that the first enabled sub-tab found below becomes the default.
		firstTabIndex = -1;
		for(int i = 0; i < subTabs.Count; ++i)
		{
			// reset things
			if(subTabs[i].selectedText == null)
			{
				subTabs[i].selectedText = subTabs[i].transform.GetChild(0).FindChild("TabText").GetComponent<Text>();
			}
			
			// null blanket this since this doesn't happen everytime
			if( subTabs[i].name == "NailsTab" )
			{
				// The nails sub-tab is disabled for boys. In a friend's store, the friend only
				// counts as a boy when their info has loaded and says so.
				bool isBoy = StarPlayerInfo.Instance.m_isBoy;
				if( StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.Friend )
				{
					AppProtos.UserBaseInfo friendUserBaseInfo = StarFindUserBaseInfoProcess.GetUserBaseInfo(StarGameManager.Instance.m_storeFriendZenmetorId);
					isBoy = friendUserBaseInfo != null && friendUserBaseInfo.isBoy;
				}
				if( isBoy )
				{
					// A disabled sub-tab gets no click listener and can never become the first
					// sub-tab.
					subTabs[i].DisableSubTab();
					continue;
				}
			}
			
			// button
			int subTabIndex = i;
			// The loop index is copied so that each listener keeps its own sub-tab, not the final
			// value of i.
			subTabs[i].GetComponent<Button>().onClick.AddListener(delegate{ window.ChangeSubTabs(subTabs[subTabIndex]); });
			
			if(firstTabIndex == -1)
			{
				firstTabIndex = i;
			}
		}
	}

	// shut off everything but instruments
	public void DisableNPCGiftOptions()
	{
		StarNPCManager NPCManager = StarGameManager.Instance.GetComponent<StarNPCManager>();

		// Only a tab named "InstrumentsTab" has its sub-tabs filtered.
		if( this.name == "InstrumentsTab" )
		{
			for(int i = 0; i < subTabs.Count; ++i)
			{
				// reset things
				if(subTabs[i].selectedText == null)
				{
					subTabs[i].selectedText = subTabs[i].transform.GetChild(0).FindChild("TabText").GetComponent<Text>();
				}
				
				// check to see if we should disable this tab also
				bool foundCustomization = false;
				// A sub-tab stays enabled if any of its colon-separated types is in the NPC's
				// allowed list.
				string[] allTypes = subTabs[i].dataString.Split(':');
				for(int j = 0; j < allTypes.Length && foundCustomization == false; ++j)
				{
					string[] customizations = NPCManager.npcList[StarGameManager.Instance.m_storeCharacterIndex].GetAllowedInstruments().Split(':');
					
					// if we find a customization of none, don't both trying to loop anymore
					if(customizations[0] == "none")
					{
						// An allowed list starting with "none" stops the search, so every sub-tab
						// ends up disabled.
						break;
					}

					for(int k = 0; k < customizations.Length; ++k)
					{
						if(customizations[k] == allTypes[j])
						{
							// found it, exit logic
							foundCustomization = true;
							break;
						}
					}
				}
				
				if(foundCustomization == false)
				{
					subTabs[i].DisableSubTab();
					continue;
				}
				else
				{
					// button
					int subTabIndex = i;
					subTabs[i].GetComponent<Button>().onClick.AddListener(delegate{ window.ChangeSubTabs(subTabs[subTabIndex]); });
					
					if(firstTabIndex == -1)
					{
						firstTabIndex = i;
					}
				}
			}
			
			// skip for instruments
			if( firstTabIndex == -1 )
			{
				// When no sub-tab survives the filter, the whole tab is greyed out.
				DisableTab();
			}
		}
		else
		{
			DefaultOptions();
		}
	}

	// shut off everything but clothing & skin colors
	public void DisableCharacterCreationOptions()
	{
		bool isBoy = StarPlayerInfo.Instance.m_isBoy;

		// first tab
		for(int i = 0; i < subTabs.Count; ++i)
		{
			// reset things
			if(subTabs[i].selectedText == null)
			{
				subTabs[i].selectedText = subTabs[i].transform.GetChild(0).FindChild("TabText").GetComponent<Text>();
			}

			// check to see if we should disable this tab also
			bool foundClothing = false;
			string[] allTypes = subTabs[i].dataString.Split(':');
			for(int j = 0; j < allTypes.Length && foundClothing == false; ++j)
			{
				// The list is chosen by gender. A missing list counts as no match for that type.
				string customizationTypesData = isBoy ? "boy_starting_customizations:types" : "girl_starting_customizations:types";
				pellaNo.Manager.SList customizations = gtVariableTable.ListManager.GetList(gtHelpers.Hash(customizationTypesData));
				if(customizations == null)
				{
					continue;
				}

				for(int k = 0; k < customizations.numItems; ++k)
				{
					if(customizations[k] == allTypes[j])
					{
						// found it, exit logic
						foundClothing = true;
						break;
					}
				}
			}
			
			if(foundClothing == false)
			{
				subTabs[i].DisableSubTab();
				continue;
			}
			else
			{
				// button
				int subTabIndex = i;
				subTabs[i].GetComponent<Button>().onClick.AddListener(delegate{ window.ChangeSubTabs(subTabs[subTabIndex]); });
				
				if(firstTabIndex == -1)
				{
					firstTabIndex = i;
				}
			}
		}

		// second tab
		if(subTabs.Count == 0)
		{
			// A tab with no sub-tabs is checked against its own data string. A match sets
			// firstTabIndex to 0 only to mark the tab as usable.
			bool foundClothing = false;
			string[] allTypes = dataString.Split(':');
			for(int j = 0; j < allTypes.Length && foundClothing == false; ++j)
			{
				string customizationTypesData = isBoy ? "boy_starting_customizations:types" : "girl_starting_customizations:types";
				pellaNo.Manager.SList customizations = gtVariableTable.ListManager.GetList(gtHelpers.Hash(customizationTypesData));
				if(customizations == null)
				{
					continue;
				}

				for(int k = 0; k < customizations.numItems; ++k)
				{
					if(customizations[k] == allTypes[j])
					{
						// found it, exit logic
						foundClothing = true;
						break;
					}
				}
			}

			if(foundClothing)
			{
				firstTabIndex = 0;
			}
		}
		
		// last resort
		if(firstTabIndex == -1)
		{
			// When nothing matched, the tab is greyed out and its button turned off.
			DisableTab();
		}
	}

	public void DisableTab()
	{
		// Greys the first child's "TabUnselected" image and turns off the button so it can no
		// longer be clicked.
		transform.GetChild(0).Find("TabUnselected").GetComponent<Image>().color = new Color(0.3137255f, 0.3137255f, 0.3137255f);
		GetComponent<Button>().enabled = false;
	}

	public void DisableSubTab()
	{
		// Needs selectedText to be set, which the setup methods do before they call this.
		selectedText.color = new Color(0.3137255f, 0.3137255f, 0.3137255f);
		GetComponent<Button>().enabled = false;
	}

	public StarHudListTab GetFirstSubTab()
	{
		// -1 means no sub-tab was enabled, so the caller gets null.
		if(firstTabIndex == -1)
			return null;

		return subTabs[firstTabIndex];
	}

	//-------------------------------------------------------------------------
	// UNITY FUNCTIONS
	//-------------------------------------------------------------------------

	private void Start()
	{
		// The new-item badge only applies in the store scene.
		if(SceneManager.GetActiveScene().name == "store")
		{
			bool isBoy = false;
			if( StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.NPC )
			{
				StarNPCManager NPCManager = StarGameManager.Instance.GetComponent<StarNPCManager>();
				// In an NPC store, the gender comes from the NPC's definition.
				isBoy = NPCManager.npcList[StarGameManager.Instance.m_storeCharacterIndex].gender == StarNPCManager.NPCDefinition.GenderType.Male;
			}
			else if( StarGameManager.Instance.m_storeType == StarGameManager.EStoreType.Friend )
			{
				AppProtos.UserBaseInfo friendUserBaseInfo = StarFindUserBaseInfoProcess.GetUserBaseInfo(StarGameManager.Instance.m_storeFriendZenmetorId);

				if( friendUserBaseInfo != null )
				{
					isBoy = friendUserBaseInfo.isBoy;
				}
				else
				{
					// A friend whose info has not loaded is treated as a girl.
					isBoy = false;
				}
			}
			else
			{
				isBoy = StarPlayerInfo.Instance.m_isBoy;
			}

			// cut off for each type
			string newTabs =  gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash((isBoy) ? "male_new_store_items:tabs" : "female_new_store_items:tabs"), StarPlayerInfo.Instance.m_CurLevel);

			// The list entry for the player's level is matched by substring against the tab's
			// name.
			if(newTabs.Contains(this.name))
			{
				// The tab counts as new while the stored viewed level is below the player's
				// current level.
				if(gtVariableTable.GetValue(gtHelpers.Hash("viewed_new_store_items_"+this.name.ToLower())) < StarPlayerInfo.Instance.m_CurLevel)
				{
					if(newIcon != null)
					{
						newIcon.SetActive(true);
					}
				}
				else
				{
					if(newIcon != null)
					{
						newIcon.SetActive(false);
					}
				}
			}
			else
			{
				if(newIcon != null)
				{
					newIcon.SetActive(false);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () { }
}
