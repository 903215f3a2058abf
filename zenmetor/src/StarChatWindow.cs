/*
 * Drives a chat marker on a scene object: it shows a speech-bubble window and, when a chat node
 * names an NPC slot, it adds and dresses a StarNPCComponent on the same GameObject. Start clears
 * per-object variables, builds the window through Init and registers with StarChatUIManager.
 * RefreshUI then takes chat nodes, picks the bubble style, resolves the NPC through SetNpcActive
 * and hands over to the base class. Click and off-touch callbacks drive Open, Close and NextPage,
 * which pages through CurrentWindow and adds option buttons on the last page. Shared state is kept
 * in gtVariableTable keys, and randomNPCIndex carries the chosen NPC from SetNpcActive to
 * NextPage.
 */
using System;
using UnityEngine;
using pellaNo;
using pellaNo.Objects;
using pellaNo.GameSystems;
using pellaNo.Manager;
using pellaNo.Collections;

public class StarChatWindow : BaseChatWindow
{
	/// <summary>
	/// Init(true) replaces this with the component loaded from Resources; Init(false) uses it
	/// directly as the window.
	/// </summary>
	public StarChatUIObject chatPrefab;
	/// <summary>
	/// Which side the bubble sits on; RefreshUI changes it only when the node has a nonzero facing
	/// override, and FocusOnText pans toward this side.
	/// </summary>
	public bool onRight = false;
	private bool isQuest = false;
	private bool isRomance = false;
	private bool isSocial = false;
	/// <summary>
	/// Set by AutoOpen and consumed by LateUpdate once opening is allowed.
	/// </summary>
	private bool m_AutoOpen = false;
	private bool m_isCall = false;
	/// <summary>
	/// Set by Init; the first generic-NPC roll in SetNpcActive clears it, so a generic slot rolls
	/// at most once per Init.
	/// </summary>
	private bool init = false;

	[HideInInspector]
	public bool m_HasChar = false;
	/// <summary>
	/// Hash of the chat tree name, passed to OpenHelper; 0 when the node has no start sound.
	/// </summary>
	private int m_startSoundHash = 0;

	/// <summary>
	/// Number of sibling anchors checked for a duplicate NPC: the anchor name with trailing digits
	/// removed, plus 0 to 3.
	/// </summary>
	private static int maxRandomChatMarkersPerScene = 4;

	private StarChatUIObject 	m_chatWindow;
	public StarChatUIObject ChatWindow { 
		get{return m_chatWindow;}
	}

	int m_currentpage = 0;

	public bool guestOverride = false;
	/// <summary>
	/// Lets the first RefreshUI through before m_HasChar has been set.
	/// </summary>
	bool m_FirstPass = true;
	/// <summary>
	/// Index into StarNPCManager.npcList; -1 means no NPC, and NextPage then shows page text
	/// unchanged.
	/// </summary>
	int randomNPCIndex = -1;

	// Use this for initialization
	public void Start ()
	{
		// Clears the flags keyed on this object's name before the window is built.
		CleanVariables();

        base.Start();
		Init();
		m_currentpage = 0;
		gtSingleton<StarChatUIManager>.Instance.RegisterWindow(this);
	}

	/// <summary>
	/// Passes the name only when activating; deactivating always passes null.
	/// </summary>
	public void SetChatNPCActive(string name, bool active, bool flip = false)
	{
		StarNPCComponent npcComponent = gameObject.GetComponent<StarNPCComponent>();
		if(active)
		{
			npcComponent.ActivateNPC(name, active);
		}
		else
		{
			npcComponent.ActivateNPC(null, active);
		}
	}

	/// <summary>
	/// Opening waits until no transition is running and the scene camera reports valid; until then
	/// the flag stays set and is checked again next frame.
	/// </summary>
	public void LateUpdate()
	{
		if(m_AutoOpen && !StarGameManager.Instance.inTransition())
		{
			GameObject sceneHud = GameObject.Find("SceneHudCanvas");
			StarChatCamera starChatCam = sceneHud.GetComponent<StarChatCamera>();
			if(starChatCam.isSceneCamValid())
			{
				Open();
				m_AutoOpen = false;
			}
			else
			{
				return;
			}
		}
	}

	/// <summary>
	/// With create true the chat_box prefab is loaded and instantiated through CreateChatWindow;
	/// with false the assigned chatPrefab is reused and started by hand. Either way the window
	/// starts hidden.
	/// </summary>
	public void Init(bool create = true)
	{
		if(create)
		{
			GameObject go = Resources.Load<GameObject>("Prefabs/Markers/chat_box");
			chatPrefab = go.GetComponent<StarChatUIObject>();
			m_chatWindow = this.CreateChatWindow<StarChatUIObject>(chatPrefab);
		}
		else
		{
			m_chatWindow = chatPrefab;
			m_chatWindow.Start();
		}
		m_chatWindow.rectTransform.anchoredPosition = new Vector2(0,60);
		SetActive(false);

		m_chatWindow.AddCallback(ETouchEvent_Type.Click, OnClick);
		m_chatWindow.AddCallback(ETouchEvent_Type.Off, OnTouchDown_Off);

		m_chatWindow.AddCallback(stChatEventType.Closed, ClearChat);

		init = true;

		// Needs a SceneHudCanvas object with a ChatBox child in the scene.
		m_chatWindow.mainChat = GameObject.Find("SceneHudCanvas").transform.FindChild("ChatBox").gameObject;

	}
	/// <summary>
	/// Returns early when Init never built a window, since Destroy and the callback removal both
	/// use m_chatWindow.
	/// </summary>
	public void OnDestroy()
	{
		if (m_chatWindow == null)
		{
			return;
		}
		Destroy();

		m_chatWindow.RemoveCallbacks(ETouchEvent_Type.Click, OnClick);
		m_chatWindow.RemoveCallbacks(ETouchEvent_Type.Off, OnTouchDown_Off);
		m_chatWindow.RemoveCallbacks(stChatEventType.Closed);

		// When the manager is already gone, unregistering, tween removal and CleanVariables are
		// all skipped.
		if (gtSingleton<StarChatUIManager>.Instance == null)
		{
			return;
		}
		gtSingleton<StarChatUIManager>.Instance.UnRegisterWindow(this);
		gtTweener.RemoveTween(this);
        
        CleanVariables();
	}
    /// <summary>
    /// Removes the per-object flags and the bare name key; SetNpcActive writes the same suffixes
    /// and the chosen NPC index under chatNode.anchorName.
    /// </summary>
    void CleanVariables()
    {
        gtVariableTable.RemoveValue(gameObject.name + "_is_broken_relationship");
        gtVariableTable.RemoveValue(gameObject.name + "_is_too_famous");
        gtVariableTable.RemoveValue(gameObject.name + "_is_already_friend");
        gtVariableTable.RemoveValue(gameObject.name + "_is_already_romance");
        gtVariableTable.RemoveValue(gameObject.name + "_was_friend");
        gtVariableTable.RemoveValue(gameObject.name + "_was_romance");
        gtVariableTable.RemoveValue(gameObject.name + "_special_chat");
        gtVariableTable.RemoveValue(gameObject.name + "_is_talked_to");
        gtVariableTable.RemoveValue(gameObject.name);
    }
	/// <summary>
	/// Empties and hides the window and drops the current window and node; the GameObject itself
	/// stays.
	/// </summary>
	void Destroy()
	{
		m_chatWindow.DeleteAllOptionButtons(null);
		SetActive(false);
		CurrentWindow = null;
		ActiveChatNode = null;
	}

	/// <summary>
	/// Returns the NPC component the bubble should be styled for, or null when nothing should
	/// appear. Branches on entityName, stores the chosen index in randomNPCIndex and may write
	/// anchor flags to gtVariableTable.
	/// </summary>
	StarNPCComponent SetNpcActive(ChatNodeData chatNode)
	{
		StarNPCComponent npcComponent = gameObject.GetComponent<StarNPCComponent>();
		StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();
		StarContactManager contactManager =  StarGameManager.Instance.GetComponent<StarContactManager>();

		string npcType = chatNode.entityName;
		EntityName = chatNode.entityName;
		StarNPCManager.NPCDefinition npc = null;
		bool random = false;

		// 0 for npc_generic, 1 for npc_generic_outside, -1 for every other entity name.
		int npcType2 = -1;
		if(chatNode.entityName == "npc_generic"  )
		{
			npcType2 = 0;
		}
		else if(chatNode.entityName == "npc_generic_outside"  )
		{
			npcType2 = 1;
		}

		if(npcType2 >= 0)
		{
			// An existing component means this marker already shows an NPC, so no new roll is
			// made.
			if(npcComponent != null)
			{
				return null;
			}
			if(!init)
			{
				return null;
			}
			init = false;

			DateTime time = gtHelpers.GetCurrentTimeDateTime();
			if(StarDebugCommandManager.characterSpawnIndex < 0)
			{
				// The seed joins year, month, day, hour, scene name and anchor, so the same anchor
				// in the same scene gets the same roll and NPC for the whole hour.
				UnityEngine.Random.seed = gtHelpers.Hash(
					"" +
					time.Year +
					time.Month +
					time.Day +
					time.Hour +
					gtGameManager.currentLocation.SceneName +
					chatNode.anchorName);

				// Range(0, 11) gives 0 to 10; a generic slot spawns on a roll of 8 or less (9 of
				// 11), an outside slot on 2 or less (3 of 11).
				var range = npcType2 == 0 ? 8 : 2;

				if(UnityEngine.Random.Range(0, 11) > range)
				{
					// Reseeds before leaving so later random calls are not tied to the fixed seed.
					gtHelpers.Random_Seed();
					return null;
				}

				// Picks an entry from the location list hashed from the level name while the seed
				// is still fixed, and parses it as an NPC index.
				randomNPCIndex = int.Parse(gtVariableTable.ListManager.GetRandomItem(gtHelpers.Hash("npc_location_info:" + Application.loadedLevelName)));

				gtHelpers.Random_Seed();
			}
			else
			{
				// A non-negative debug index skips the roll and forces that NPC.
				randomNPCIndex = StarDebugCommandManager.characterSpawnIndex;
			}
			
			random = true;

			StarContactManager.ContactDefinition contact = contactManager.FindAnyContact(randomNPCIndex); 
			
			bool special = false;

			//Check guest
			if(contact != null)
			{
				// A contact that is already one of the player's guests is never spawned here as
				// well.
				for(int i=0 ; i<StarPlayerInfo.Instance.m_Guests.Count ; ++i)
				{
					if(StarPlayerInfo.Instance.m_Guests[i].entityName == ("npc_specific_" + contact.npcIndex))
					{
						return null;
					}
				}
			}
			// A broken contact records its relationship level, plus was_friend or was_romance by
			// contact type.
			if(contact != null && contact.broken)
			{
				gtVariableTable.SetValue(chatNode.anchorName + "_is_broken_relationship", contact.GetRelationshipLevelIndex());
				special = true;

				if(contact.type == StarContactManager.ContactDefinition.ContactType.Professional)
				{
					gtVariableTable.SetValue(chatNode.anchorName + "_was_friend", contact.GetRelationshipLevelIndex());
				}
				else if(contact.type == StarContactManager.ContactDefinition.ContactType.Romantic)
				{
					gtVariableTable.SetValue(chatNode.anchorName + "_was_romance", contact.GetRelationshipLevelIndex());
				}
			}
			else if(contact == null && npcManager.npcList[randomNPCIndex].fame > StarPlayerInfo.Instance.m_CurFame)
			{
				gtVariableTable.SetValue(chatNode.anchorName + "_is_too_famous", 1);
				special = true;
			}
			else if(contact != null)
			{
				if(contact.type == StarContactManager.ContactDefinition.ContactType.Professional)
				{
					gtVariableTable.SetValue(chatNode.anchorName + "_is_already_friend", contact.GetRelationshipLevelIndex());
				}
				else if(contact.type == StarContactManager.ContactDefinition.ContactType.Romantic)
				{
					gtVariableTable.SetValue(chatNode.anchorName + "_is_already_romance", contact.GetRelationshipLevelIndex());
				}
				special = true;
			}

			// Any special case sets the anchor's special_chat flag, refreshes all chat windows and
			// spawns no NPC.
			if(special)
			{
				gtVariableTable.SetValue(chatNode.anchorName + "_special_chat", 1);

				//RefreshChat
				gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();

				return null;
			}
		}
		else if(chatNode.entityName.Contains("npc_specific_"))
		{
			int prev = randomNPCIndex;

			// Parses the suffix, for example npc_specific_12 gives index 12.
			randomNPCIndex = int.Parse(chatNode.entityName.Substring("npc_specific_".Length));

			random = true;

			if(npcComponent != null && npcComponent.NPCUniqueId == chatNode.entityName)
			{
				return npcComponent;
			}

			// Another NPC already sits on this object, so the previous index is restored and
			// nothing spawns.
			if(npcComponent != null)
			{
				randomNPCIndex = prev;
				return null;
			}
		}
		else if(chatNode.entityName == "npc_invited")
		{
			int prev = randomNPCIndex;
			randomNPCIndex = -1;

			for(int i=0 ; i<StarPlayerInfo.Instance.m_Guests.Count ; ++i)
			{
                // Finds the guest for the active project and this anchor; when several match, the
                // last one wins.
                if (ProjectManager.Instance.CurrActiveProject != null && ProjectManager.Instance.CurrActiveProject.basicData.uniqueId == StarPlayerInfo.Instance.m_Guests[i].projectId && chatNode.anchorName == StarPlayerInfo.Instance.m_Guests[i].anchor)
				{
					if(StarPlayerInfo.Instance.m_Guests[i].entityName.Contains("npc_specific"))
					{
						randomNPCIndex = int.Parse(StarPlayerInfo.Instance.m_Guests[i].entityName.Substring("npc_specific_".Length));
					}

					gtVariableTable.SetValue(chatNode.anchorName + "_is_talked_to", StarPlayerInfo.Instance.m_Guests[i].hasTalked?1:0);

					// Hides the window's parent once that guest has talked.
					m_chatWindow.transform.parent.gameObject.SetActive(!StarPlayerInfo.Instance.m_Guests[i].hasTalked);
				}
			}

			// No matching guest with an npc_specific name was found, so the old index is kept.
			if(randomNPCIndex == -1)
			{
				randomNPCIndex = prev;
				return null;
			}

			random = true;

			if(npcComponent != null && npcComponent.NPCUniqueId == ("npc_specific_" + randomNPCIndex))
			{
				return npcComponent;
			}

			if(npcComponent != null)
			{
				randomNPCIndex = prev;
				return null;
			}

		}
		else if(chatNode.entityName == "npc_special")
		{
			// Reuses the component only when it already shows the NPC in randomNPCIndex.
			if(npcComponent != null )
			{
				if(npcComponent.NPCUniqueId == ("npc_specific_" + randomNPCIndex))
				{
					return npcComponent;
				}
			}
			

			if(npcComponent != null)
			{
				return null;
			}

			random = true;

			//special case
			gtVariableTable.SetValue(chatNode.anchorName + "_special_chat", 0);
		}

		if(random)
		{
			// Guards the index read below against -1 and out-of-range values.
			if(randomNPCIndex < 0 || randomNPCIndex >= npcManager.npcList.Count)
			{
				return null;
			}

			npc = npcManager.npcList[randomNPCIndex];

			// Gender picks the prefab type; the real look is applied later through customizations.
			if(npc.gender == StarNPCManager.NPCDefinition.GenderType.Female)
			{
				npcType = "npc_girl";
			}
			else
			{
				npcType = "npc_boy";
			}

			char[]splitnum = new char[]{'0','1','2','3','4','5','6','7','8','9'};

			//Check if somebody else has spawn already
			for(int i=0 ; i<maxRandomChatMarkersPerScene ; ++i)
			{
				// For anchor chat_3 the base is chat_, so chat_0 to chat_3 are checked and the
				// same NPC is not spawned twice in a scene.
				if(gtVariableTable.ValueExists(chatNode.anchorName.TrimEnd(splitnum) + i) && gtVariableTable.GetValue(chatNode.anchorName.TrimEnd(splitnum)+i) == randomNPCIndex)
				{
					return null;
				}
			}


			//Save this npc as the NPC to appear...
			gtVariableTable.SetValue(chatNode.anchorName, randomNPCIndex);
		}


		StarNPCPrefabManager.NPCPrefab npcPrefab = StarGameManager.Instance.GetComponent<StarNPCPrefabManager>().GetNPCPrefab(npcType);
		// host may go on without a prefab because it never creates a component.
		if(npcPrefab == null && chatNode.entityName != "host")
		{
			return null;
		}

		if(npcComponent != null)
		{
			// An existing component is reused only for the same entity or for host.
			if(npcComponent.NPCUniqueId == chatNode.entityName 
               || chatNode.entityName == "host")
			{
				return npcComponent;
			}
		}

		if(npcComponent != null)
		{
			return null;
		}

		//Need to only be if host isnt there already
		if(chatNode.entityName == "host" && npcComponent == null)
		{
			return null;	
		}

		npcComponent = gameObject.AddComponent<StarNPCComponent>();

		npcComponent.NPCUniqueId = chatNode.entityName;

		if(random)
		{
			// Random NPCs take their atlas from the specific index rather than the generic entity
			// name.
			npcComponent.AtlasID = "npc_specific_" + randomNPCIndex;
		}

		npcComponent.DisplayPrefab = npcPrefab.prefab;
		npcComponent.NPC_Name = npcPrefab.name;
		npcComponent.NPC_FameAmount = npcPrefab.fameRank;
		npcComponent.Start();

		// Takes the StarSpineComponent from the last child of this transform.
		StarSpineComponent npcSpine = transform.GetChild(transform.childCount-1).GetComponent<StarSpineComponent>();

		if(random)
		{
			if(npc == null)
			{
				//Found no match
				return null;
			}

			// Applies the NPC's customizations, then replaces the prefab's id, name and fame with
			// those from the NPC definition.
			gtHashTable<StarPlayerInfo.Customization> customizations = npcManager.GetNPCCustomizations(randomNPCIndex);
			npcSpine.UpdateCustomizations(customizations);
			npcComponent.NPCUniqueId = "npc_specific_" + randomNPCIndex;
			npcComponent.NPC_Name = npc.GetFullName();
			npcComponent.NPC_FameAmount = npc.fame;
		}

		return npcComponent;
	}

	public override void RefreshUI(ChatNodeData chatNode)
	{
		// Unity's overloaded equality makes this true for a destroyed component.
		if(this == null)
		{
			return;
		}

		// After the first pass, updates go through only once this window has shown a character or
		// when guestOverride is set.
		if(!m_HasChar && !m_FirstPass && !guestOverride)
		{
			return;
		}

		m_FirstPass = false;

		m_currentpage = 0;
		
		bool hide = false;

		//Check if closing dialogie
		if(chatNode == null && CurrentWindow != null)
		{
			Destroy();
			return;
		}
		if(chatNode == null)
		{
			return;
		}

		if(StarSFXManager.Exists())
		{
			if(chatNode.startSoundId != null && chatNode.startSoundId.Length > 0)
			{
				// The start sound is registered under the chat tree hash, and the same hash is
				// later passed to OpenHelper.
				StarSFXManager.Instance.RegisterSFXTrigger(sfxTriggerEvent.OnConvoOpen, chatNode.startSoundId, gtHelpers.Hash(chatNode.chatTreeName));
				m_startSoundHash = gtHelpers.Hash(chatNode.chatTreeName);
			}
			else
			{
				m_startSoundHash = 0;
			}
		}

		m_HasChar = true;

		StarNPCComponent npcComponent = null;
		// Style none only resolves and styles the NPC, then returns before base.RefreshUI, so no
		// text is shown.
		if (chatNode.style.Equals("none"))
		{
			npcComponent = SetNpcActive(chatNode);
			if (npcComponent != null)
			{
				m_chatWindow.StyleForNPC(npcComponent);
			}
			else if (gameObject.GetComponent<StarNPCComponent>() == null)
			{
				hide = true;
			}
			return;
		}

		m_isCall = chatNode.isCall;

		// Style, side and NPC are chosen only while the window is closed and the node is not a
		// call.
		if (!chatNode.isCall && m_chatWindow.animState == StarChatUIObject.ChatWindowState.Closed)
		{
			isQuest = chatNode.style.Equals("exclamation");
			isRomance = chatNode.style.Equals("romance");
			isSocial = chatNode.style.Equals("social");
			if(chatNode.chat_facingOverride != 0) onRight = chatNode.chat_facingOverride > 0;

			m_chatWindow.SetStyle(!onRight, isQuest, isRomance,isSocial);
			(this.ChatWindowCanvas.transform).localPosition = new Vector2(onRight?100f:-140f,408f);

			npcComponent = SetNpcActive(chatNode);
			if (npcComponent != null)
			{
				m_chatWindow.StyleForNPC(npcComponent);
			}
			else if (gameObject.GetComponent<StarNPCComponent>() == null )
			{
				hide = true;
			}
		}

		// Text is refreshed only with an NPC, for a call, or when the window is already open.
		if (npcComponent != null || m_isCall || m_chatWindow.animState == StarChatUIObject.ChatWindowState.Opened)
		{
			base.RefreshUI(chatNode);
		}

		// Hides the window when this object has no NPC component at all.
		if(hide)
		{
			Destroy();
		}
	}

	public override void SetCurrentWindow(BaseChatWindow.Window window)
	{
		// Shows the window and renders the first page right after the base sets the window.
		base.SetCurrentWindow(window);
		SetActive(true);
		NextPage();
	}
	
	public override void CannotAffordOption(ChatOptionData optionData)
	{
		
	}
	
	public override void LastChatOptionSelected()
	{
		Close();
	}
	
	/// <summary>
	/// Option clicks are dropped while the window blocks chat input.
	/// </summary>
	public override void ChatOptionSelected(gtEvent e)
	{
		if(!m_chatWindow.blockChatInput)
		{
			base.ChatOptionSelected(e);
		}

	}

	public override void AutoOpen()
	{
		// Does nothing if the window is already open; otherwise LateUpdate opens it later.
		if(m_chatWindow.m_windowState != StarChatUIObject.ChatWindowState.Opened)
		{
			m_AutoOpen = true;
		}
    }

	public void Open()
	{
		StarSFXManager.TriggerSFX(sfxTriggerEvent.OnConvoStart);
		m_chatWindow.OpenHelper(m_startSoundHash);
	}

	public void Close()
	{
		m_chatWindow.CloseHelper();
	}

	/// <summary>
	/// m_currentpage counts pages shown and advances together with CurrentWindow; option buttons
	/// are added only on the last page.
	/// </summary>
	public void NextPage()
	{
		if(m_currentpage < CurrentWindow.Pages.Count)
		{
			if(randomNPCIndex == -1)
			{
				m_chatWindow.SetMainChatContent(CurrentWindow.GetCurrentPage());
			}
			else
			{
				// Writes the chosen NPC's full name, profession and profession name into
				// gtVariableTable before the page is shown.
				gtVariableTable.SetString("npc_name", StarGameManager.Instance.GetComponent<StarNPCManager>().npcList[randomNPCIndex].GetFullName());
				gtVariableTable.SetString("npc_profession", StarGameManager.Instance.GetComponent<StarNPCManager>().npcList[randomNPCIndex].GetProfession());
				gtVariableTable.SetString("npc_profession_flavour", StarGameManager.Instance.GetComponent<StarNPCManager>().npcList[randomNPCIndex].GetProfessionName());


				//Check if special string we dont have in chat but PERSONALITY chat!
				if(CurrentWindow.GetCurrentPage().Contains("NPC_CHAT:"))
				{
					string personality = StarGameManager.Instance.GetComponent<StarNPCManager>().GetNPCDetails(randomNPCIndex).personality;
					// For a page NPC_CHAT:greet with personality p, a line is picked from the list
					// hashed from npc_dialogue_p:greet, and the raw page is shown if none is
					// found.
					string postString = CurrentWindow.GetCurrentPage().Substring("NPC_CHAT:".Length);

					string line = gtVariableTable.ListManager.GetRandomItem(gtHelpers.Hash("npc_dialogue_" + personality + ":" + postString));

					if(line != null)
					{
						m_chatWindow.SetMainChatContent(line);
					}
					else
					{
						m_chatWindow.SetMainChatContent(CurrentWindow.GetCurrentPage());
					}
				}
				else
				{
					m_chatWindow.SetMainChatContent(CurrentWindow.GetCurrentPage());
				}
				
		    }
		}
		
		if(CurrentWindow.OnLastPage())
		{
			
			if(m_currentpage < CurrentWindow.Pages.Count)
			{
				// Options whose text is NO_TEXT get no button here.
				for(int i=0; i<CurrentWindow.Options.Count; i++)
				{	
					if(CurrentWindow.Options[i].Text != "NO_TEXT")
					{
						m_chatWindow.AddOptionButton(CurrentWindow.Options[i].Text, CurrentWindow.Options[i].Callback, CurrentWindow.Options[i].CallbackData);
					}
				}
			}

            // Real options replace the next-page button.
            if (CurrentWindow.Options.Count > 0 && CurrentWindow.Options[0].Text != "NO_TEXT" && m_currentpage < CurrentWindow.Pages.Count)
            {
                m_chatWindow.HideNextPageButton();
                m_chatWindow.SetNewOptionButtonsActive();
            } 
            else if (CurrentWindow.Options.Count > 0 && CurrentWindow.Options[0].Text == "NO_TEXT")
            {
                //Automatically skip to last page
                if (m_currentpage >= CurrentWindow.Pages.Count)
                {
                    m_chatWindow.AddOptionButton(CurrentWindow.Options[0].Text, CurrentWindow.Options[0].Callback, CurrentWindow.Options[0].CallbackData);
                    m_chatWindow.ClickFirstOption();

                    return;
                }
                m_chatWindow.ShowNextPageButton();
            } 
            else
            {
                // With no options this returns without advancing the counter or CurrentWindow.
                return;
            }
		}
		else
		{
            // Not yet on the last page, so leftover option buttons are cleared.
            m_chatWindow.ShowNextPageButton();
            m_chatWindow.RemoveAllOptionButtons();
        }

		m_currentpage++;
		CurrentWindow.NextPage();
		
	}

	/// <summary>
	/// Runs on the window's Closed event: reports a talk_to goal for EntityName, hides the window
	/// and tells the manager the chat is done.
	/// </summary>
	void ClearChat(gtEvent e)
	{
        gtSingleton<pellaNo.Manager.QuestDataManager>.Instance.GoalProgressCheck(gtHelpers.Hash("talk_to"), gtHelpers.Hash(EntityName), 0, 0);
        Destroy();
        gtSingleton<StarChatUIManager>.Instance.ChatComplete(this);
	}

	public void SetActive(bool active)
	{
		m_chatWindow.gameObject.SetActive(active);
	}

	

	// Event Delegates
	void OnTouchDown_Off(gtEvent pEvent)
	{
		// Tapping outside closes the window only when it is fully open; in every other state it is
		// ignored.
		switch (m_chatWindow.animState)
		{
		case StarChatUIObject.ChatWindowState.Opened:
			Close();
			break;
		case StarChatUIObject.ChatWindowState.Closed:
		case StarChatUIObject.ChatWindowState.Opening:
		case StarChatUIObject.ChatWindowState.Closing:
		default:
			break;
		}
	}
	/// <summary>
	/// A click opens a closed window or pages an open one; Opening and Closing states ignore
	/// clicks.
	/// </summary>
	void OnClick(gtEvent pEvent)
	{
		switch (m_chatWindow.animState)
		{
		case StarChatUIObject.ChatWindowState.Closed:
			Open();
			break;
		case StarChatUIObject.ChatWindowState.Opened:
			if (CurrentWindow.Pages.Count > 0)
			{
				NextPage();
			}
			break;
		case StarChatUIObject.ChatWindowState.Closing:
		default:
			break;
		}
	}

	private void FocusOnText()
	{
		GameObject sceneHud = GameObject.Find("SceneHudCanvas");
		StarChatCamera camera = sceneHud.GetComponent<StarChatCamera>();
		SceneCamera sceneCamera = SceneCamera.Instance;
		// Calls never move the camera; quest bubbles also zoom before the pan.
		if (m_isCall)
			return;
		else if (isQuest)
			camera.SetZoom(70f, 2f);
		// Pans over 1 second to a point 300 units above this object and 300 units toward the
		// bubble's side.
		Vector3 pos = transform.position;
		pos.y += 300f;
		if (onRight)
			pos.x += 300f;
		else
			pos.x -= 300f;
		camera.PanCameraTo(pos, 1f);
	}
}
