/*
 * Holds the player's session state on one MonoBehaviour singleton: worn and owned clothing,
 * currencies, level, XP, energy, fame, friends and blocks, and the project and song history. Setup
 * registers three ProtoSave objects with StarProtoBufSerialization: clothing, core player data and
 * project data. Their Save methods flatten in-memory tables and lists into protobuf messages, and
 * their Load methods rebuild them. Most members dereference these objects, so Setup (or the
 * matching Setup* method) must run first. Numeric stats sit behind properties that pair each
 * stored value with a hash, and a getter reads 0 when the two disagree. Quest events reach the
 * player through static methods that go through Instance, and results are pushed into
 * gtVariableTable for the dialog and quest systems.
 */
using UnityEngine;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Collections;
using pellaNo.Manager;
using System.Collections.Generic;
using System.Linq;
using System;
using AppProtos;

//The StarPlayerInfo class houses all information about the player that needs to persist through a session.
public class StarPlayerInfo : MonoBehaviour
{
	/// <summary>
	/// One clothing item or colour for a slot. The colour lives in r, g and b. When all three are
	/// -1 the entry means "any colour", which ToProtoForm writes as the colour name "any" and the
	/// proto constructor reads back as -1.
	/// </summary>
	[System.Serializable]
	public class Customization
	{
		/// <summary>
		/// Position of the item within its slot; OwnsCustomization matches on this together with
		/// the colour, never on customizationName.
		/// </summary>
		public int customizationIndex;
		
		public string slotName = string.Empty;
		/// <summary>
		/// Filled by CreateCustomizationFromItemKey. When set, CreateItemKeyFromCustomization uses
		/// it directly instead of looking the name up from the index.
		/// </summary>
		public string customizationName = string.Empty;
		/// <summary>
		/// When non-empty this name wins over r, g and b: GetColor converts it and overwrites the
		/// three floats with the result.
		/// </summary>
		public string colorName = string.Empty; 
		public float r;
		public float g;
		public float b;
		
		/// <summary>
		/// Per-instance pivot list. The copy constructor gives the copy its own list, and
		/// ExportPivots flattens it into text.
		/// </summary>
		public List<Vector2> pivotOverrides = new List<Vector2>();
		/// <summary>
		/// Text form built by ExportPivots; nothing else in this file writes it.
		/// </summary>
		public string exportedPivots = string.Empty;
		
		/// <summary>
		/// Default entry: index 0, no slot, white.
		/// </summary>
		public Customization()
		{
			customizationIndex = 0;
			slotName = string.Empty;
			colorName = string.Empty;
			r = 1;
			g = 1;
			b = 1;
		}
		
		/// <summary>
		/// Builds a new pivot list from rhs, so adding to or removing from the copy's overrides
		/// leaves rhs unchanged; Vector2 is a struct, so the elements are copied by value.
		/// </summary>
		public Customization(Customization rhs)
		{
			customizationIndex = rhs.customizationIndex;
			slotName = rhs.slotName;
			colorName = rhs.colorName;
			r = rhs.r;
			g = rhs.g;
			b = rhs.b;
			pivotOverrides = new List<Vector2>(rhs.pivotOverrides);
		}

		/// <summary>
		/// Index-based entry in white. SetCustomization uses it when a slot has no entry yet.
		/// </summary>
		public Customization(int newCustomizationIndex, string newSlotName)
		{
			customizationIndex = newCustomizationIndex;
			slotName = newSlotName;
			r = 1;
			g = 1;
			b = 1;
		}
		
		/// <summary>
		/// Name-based entry in white; customizationIndex stays 0 until set.
		/// </summary>
		public Customization(string newCustomizationName, string newSlotName)
		{
			customizationName = newCustomizationName;
			slotName = newSlotName;
			r = 1;
			g = 1;
			b = 1;
		}
		
		/// <summary>
		/// Rebuilds an entry from its saved proto form. colorName and customizationName are left
		/// empty, so GetColor afterwards returns the stored floats.
		/// </summary>
		public Customization(PlayerSave.Customization cust)
		{
			customizationIndex = cust.customizationIndex;
			slotName = cust.slotName;
			// "any" is the marker ToProtoForm writes for the -1 sentinel, so it becomes -1 again
			// here instead of a converted colour.
			if(cust.colorName == "any")
			{
				r = -1;
				g = -1;
				b = -1;
			}
			else
			{
				Color c = gtHelpers.blColourToUnityColour(cust.color);
				r = c.r;
				g = c.g;
				b = c.b;
			}
		}

		/// <summary>
		/// A non-empty colorName takes priority and also rewrites r, g and b, so after this call
		/// the floats match the name. Without a name the stored floats come back as they are,
		/// including the -1 sentinel as a Color with negative components.
		/// </summary>
		public Color GetColor()
		{
			if(colorName != string.Empty)
			{
				Color c = ColorUtil.ConvertColorNameToColor(colorName);
				r = c.r;
				g = c.g;
				b = c.b;
				return c;
			}
			return new Color(r, g, b);
		}
		
		/// <summary>
		/// Changes only the floats. If colorName is set, the next GetColor replaces them again with
		/// the named colour.
		/// </summary>
		public void SetColor(Color newColor)
		{
			r = newColor.r;
			g = newColor.g;
			b = newColor.b;
		}
		
		/// <summary>
		/// Converts the entry to its protobuf form. Only r is tested against -1: in that case
		/// colorName becomes "any" and the packed colour stays 0; otherwise the floats are packed
		/// through gtHelpers.
		/// </summary>
		public PlayerSave.Customization ToProtoForm()
		{
			PlayerSave.Customization c = new PlayerSave.Customization();
			c.customizationIndex = customizationIndex;
			c.customizationName = customizationName;
			c.slotName = slotName;
			c.colorName = colorName;
			uint bl = 0;
			if(r == -1)
			{
				c.colorName = "any";
			}
			else
			{
				bl = gtHelpers.UnityColourToBlColour(new Color(r, g, b));
			}
			c.color = bl;
			return c;
		}
		
		/// <summary>
		/// Appends "x,y" pairs separated by ":" to whatever exportedPivots already holds. Starting
		/// from an empty string, [(1,2),(3.5,0)] gives "1,2:3.5,0". No separator goes after the
		/// last pair.
		/// </summary>
		public void ExportPivots()
		{
			for(int i = 0; i < pivotOverrides.Count; i++)
			{
				exportedPivots += pivotOverrides[i].x + "," + pivotOverrides[i].y;
				if(i != pivotOverrides.Count - 1)
				{
					exportedPivots += ":";
				}
			}
		}
	}
	
	//Defining this as a class lets us sort out the logic for what to save to disk.
	//no matter what gets saved, this class is saved in it's entirety.
	//This is the class to revision if you need to save new information.
	private class ClothingSaveData : StarSaveManager.ProtoSave
	{
		/// <summary>
		/// Tables keyed by gtHelpers.Hash of the slot name, as the lookups in OwnsCustomization and
		/// SetCustomization show. The worn table has one entry per slot; the owned and available
		/// tables hold a list per slot.
		/// </summary>
		public gtHashTable<Customization> m_PlayerCustomizations;
		public gtHashTable<List<Customization>> m_OwnedCustomizations;
		public gtHashTable<List<Customization>> m_OwnedColors;
		public gtHashTable<List<Customization>> m_AvailableCustomizations;
		public gtHashTable<List<Customization>> m_AvailableColors;
		
		/// <summary>
		/// Refilled during Save with the same pairs as the worn clothing.
		/// getSendableCurrentClothing serializes it, so it matches the state at the last Save, not
		/// later changes.
		/// </summary>
		public PlayerSave.PlayerCurrentClothing currentClothing = new PlayerSave.PlayerCurrentClothing();
		
		/// <summary>
		/// Proto buffer reused on every Save; Load replaces it with the deserialized message.
		/// </summary>
		private PlayerSave.PlayerClothingData saveData = new PlayerSave.PlayerClothingData();
		/// <summary>
		/// Stored as ticks. The MinValue default makes RedressAvailiable true until
		/// UpdateRedressTime sets a later time.
		/// </summary>
		public DateTime m_LastDressedTime = DateTime.MinValue;

		public ClothingSaveData() : base()
		{
			m_PlayerCustomizations = new gtHashTable<Customization>();
			
			m_OwnedCustomizations = new gtHashTable<List<Customization>>();
			m_OwnedColors = new gtHashTable<List<Customization>>();
			
			m_AvailableCustomizations = new gtHashTable<List<Customization>>();
			m_AvailableColors = new gtHashTable<List<Customization>>();
		}

		/// <summary>
		/// Each repeated field is cleared before it is refilled, so repeated saves do not pile up
		/// entries. The message is serialized before base.Save runs, and the same pair object goes
		/// into both the save data and currentClothing.
		/// </summary>
		public override void Save(ref System.IO.MemoryStream m)
		{
			saveData.playerCustomizations.Clear();
			currentClothing.playerCustomizations.Clear();
			foreach(int key in m_PlayerCustomizations.Keys)
			{
				PlayerSave.IntCustomizationPair pair = new PlayerSave.IntCustomizationPair();
				pair.key = key;
				pair.value = m_PlayerCustomizations[key].ToProtoForm();
				saveData.playerCustomizations.Add(pair);
				currentClothing.playerCustomizations.Add(pair);
			}
			saveData.ownedCustomizations.Clear();
			foreach(int key in m_OwnedCustomizations.Keys)
			{
				PlayerSave.IntListCustomizationPair pair = new PlayerSave.IntListCustomizationPair();
				pair.key = key;
				for(int i = 0; i < m_OwnedCustomizations[key].Count; i++)
				{
					pair.value.Add(m_OwnedCustomizations[key][i].ToProtoForm());
				}
				saveData.ownedCustomizations.Add(pair);
			}
			saveData.ownedColors.Clear();
			foreach(int key in m_OwnedColors.Keys)
			{
				PlayerSave.IntListCustomizationPair pair = new PlayerSave.IntListCustomizationPair();
				pair.key = key;
				for(int i = 0; i < m_OwnedColors[key].Count; i++)
				{
					pair.value.Add(m_OwnedColors[key][i].ToProtoForm());
				}
				saveData.ownedColors.Add(pair);
			}
			saveData.availableColors.Clear();
			foreach(int key in m_AvailableColors.Keys)
			{
				PlayerSave.IntListCustomizationPair pair = new PlayerSave.IntListCustomizationPair();
				pair.key = key;
				for(int i = 0; i < m_AvailableColors[key].Count; i++)
				{
					pair.value.Add(m_AvailableColors[key][i].ToProtoForm());
				}
				saveData.availableColors.Add(pair);
			}
			saveData.availableCustomizations.Clear();
			foreach(int key in m_AvailableCustomizations.Keys)
			{
				PlayerSave.IntListCustomizationPair pair = new PlayerSave.IntListCustomizationPair();
				pair.key = key;
				for(int i = 0; i < m_AvailableCustomizations[key].Count; i++)
				{
					pair.value.Add(m_AvailableCustomizations[key][i].ToProtoForm());
				}
				saveData.availableCustomizations.Add(pair);
			}
			// The DateTime is kept as its Ticks count; Load turns it back with new
			// DateTime(ticks).
			saveData.lastDressedTime = m_LastDressedTime.Ticks;
			
			// Serialize via protoBuf here //
			StarProtoBufSerialization.PlayerSerializer.Serialize(m, saveData);
			base.Save(ref m);
		}
	
		/// <summary>
		/// Deserializes into saveData, then adds every saved pair into the live tables. It adds to
		/// the existing tables without clearing them, which fits the fresh object SetupClothingData
		/// creates before registering.
		/// </summary>
		public override void Load(System.IO.MemoryStream m)
		{
			// Deserialize via protoBuf here //
			saveData = (PlayerSave.PlayerClothingData)StarProtoBufSerialization.PlayerSerializer.Deserialize(m, saveData, typeof(PlayerSave.PlayerClothingData));
			for(int i = 0; i < saveData.playerCustomizations.Count; i++)
			{
				m_PlayerCustomizations.Add(saveData.playerCustomizations[i].key, new Customization(saveData.playerCustomizations[i].value));
			}
			for(int i = 0; i < saveData.ownedCustomizations.Count; i++)
			{
				List<Customization> customizations = new List<Customization>();
				for(int j = 0; j < saveData.ownedCustomizations[i].value.Count; j++)
				{
					customizations.Add(new Customization(saveData.ownedCustomizations[i].value[j]));
				}
				m_OwnedCustomizations.Add(saveData.ownedCustomizations[i].key, customizations);
			}
			for(int i = 0; i < saveData.ownedColors.Count; i++)
			{
				List<Customization> customizations = new List<Customization>();
				for(int j = 0; j < saveData.ownedColors[i].value.Count; j++)
				{
					customizations.Add(new Customization(saveData.ownedColors[i].value[j]));
				}
				m_OwnedColors.Add(saveData.ownedColors[i].key, customizations);
			}
			for(int i = 0; i < saveData.availableCustomizations.Count; i++)
			{
				List<Customization> customizations = new List<Customization>();
				for(int j = 0; j < saveData.availableCustomizations[i].value.Count; j++)
				{
					customizations.Add(new Customization(saveData.availableCustomizations[i].value[j]));
				}
				m_AvailableCustomizations.Add(saveData.availableCustomizations[i].key, customizations);
			}
			for(int i = 0; i < saveData.availableColors.Count; i++)
			{
				List<Customization> customizations = new List<Customization>();
				for(int j = 0; j < saveData.availableColors[i].value.Count; j++)
				{
					customizations.Add(new Customization(saveData.availableColors[i].value[j]));
				}
				m_AvailableColors.Add(saveData.availableColors[i].key, customizations);
			}
			// new DateTime(long) yields an Unspecified kind, and RedressAvailiable compares it
			// with a local time by ticks.
			m_LastDressedTime = new DateTime(saveData.lastDressedTime);
		}
	}

	/// <summary>
	/// Null until SetupClothingData creates it. OnApplicationPause checks for null; the clothing
	/// properties below dereference it directly.
	/// </summary>
	private ClothingSaveData m_ClothingData = null;
	
	/// <summary>
	/// Serializes only the currentClothing message, which Save keeps in step with the worn table.
	/// MemoryStream.ToArray copies the bytes, so closing the stream afterwards does not affect the
	/// returned array.
	/// </summary>
	public byte[] getSendableCurrentClothing()
	{
		System.IO.MemoryStream m = new System.IO.MemoryStream();
		// Serialize via protoBuf here //
		StarProtoBufSerialization.PlayerSerializer.Serialize(m, m_ClothingData.currentClothing);
		byte[] data = m.ToArray(); 
		m.Close();
		return data;
	}
	
	//Used to store the union of all player customizations.	
	public gtHashTable<Customization> m_PlayerCustomizations
	{
		// All clothing tables forward to m_ClothingData. The setters only log through setError, so
		// callers change the tables' contents instead of replacing them.
		get{return m_ClothingData.m_PlayerCustomizations;}
		set{setError();}
	}
	
	
	//Used to store non-default clothing we have unlocked.
	public gtHashTable<List<Customization>> m_OwnedCustomizations
	{
		// Lists of owned items per slot hash; GiveCustomization and giftClothing append to them.
		get{return m_ClothingData.m_OwnedCustomizations;}
		set{setError();}
	}
	
	/// <summary>
	/// Owned colours per slot hash, filled by giftColor; entries there always use index 0.
	/// </summary>
	public gtHashTable<List<Customization>> m_OwnedColors
	{
		get{return m_ClothingData.m_OwnedColors;}
		set{setError();}
	}
	
	/// <summary>
	/// Items offered for purchase per slot hash, filled by makeClothingAvailable.
	/// </summary>
	public gtHashTable<List<Customization>> m_AvailableCustomizations
	{
		get{return m_ClothingData.m_AvailableCustomizations;}
		set{setError();}
	}
	
	/// <summary>
	/// Colours offered for purchase per slot hash, filled by makeColorAvailable with index 0.
	/// </summary>
	public gtHashTable<List<Customization>> m_AvailableColors
	{
		get{return m_ClothingData.m_AvailableColors;}
		set{setError();}
	}	
	
	/// <summary>
	/// Set true only at the end of Setup. Update and OnSceneChange do nothing until then.
	/// </summary>
	private bool PlayerSetup = false;
	
	public bool SyncProfile = false; 
	
	/// <summary>
	/// Set by PlacePlayer to the chosen marker, or left null when no prefab or marker is found.
	/// </summary>
	public GameObject m_CurrentMarker;							//Pointer to the NPC player object.
	/// <summary>
	/// Reads and writes the clothing save's dirty flag, so setting it true queues the clothing data
	/// for the next save.
	/// </summary>
	public bool saveClothingData { get { return m_ClothingData.markForSave; } set { m_ClothingData.markForSave = value; } }
	
	public DateTime m_LastDressed 
	{
		// Setting this marks the clothing data dirty, so the new redress time is persisted.
		get { return m_ClothingData.m_LastDressedTime; }
		set { m_ClothingData.markForSave = true; m_ClothingData.m_LastDressedTime = value; } 
	}
	
	/// <summary>
	/// Finds the list for the slot's hash and looks for an entry with the same index and a colour
	/// equal under Unity's Color equality. GetColor is called on both sides and can rewrite their
	/// floats from colorName. The customization name plays no part in the match.
	/// </summary>
	public bool OwnsCustomization(Customization customization) {
		int slotHash = gtHelpers.Hash(customization.slotName);
		if(!m_OwnedCustomizations.ContainsKey(slotHash)) {
			return false;
		}
		
		List<Customization> sameSlot = m_OwnedCustomizations[slotHash];
		
		for(int i = 0; i < sameSlot.Count; ++i) {
			if(sameSlot[i].customizationIndex == customization.customizationIndex && sameSlot[i].GetColor() == customization.GetColor()) {
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Ignores customizations the player already owns, creates the slot's list the first time it is
	/// needed, and stores the passed object itself rather than a copy.
	/// </summary>
	public void GiveCustomization(Customization customization) {
		if(OwnsCustomization(customization)) {
			return;
		}
		
		int slotHash = gtHelpers.Hash(customization.slotName);
		if(!m_OwnedCustomizations.ContainsKey(slotHash)) {
			m_OwnedCustomizations.Add(slotHash, new List<Customization>());
		}
		
		m_OwnedCustomizations[slotHash].Add(customization);
		// The dirty flag is set through Instance rather than this object.
		StarPlayerInfo.Instance.saveClothingData = true;
	}
	
	//Accessor Functions
	StarSpineComponent playerSpine
	{
		// Reads the StarSpineComponent from the last child of the singleton's marker transform. It
		// dereferences m_CurrentMarker, which UpdatePlayerCustomizations checks for null before
		// calling here.
		get { return Instance.m_CurrentMarker.transform.GetChild(Instance.m_CurrentMarker.transform.childCount - 1).GetComponent<StarSpineComponent>(); }
	}
	
	/// <summary>
	/// Creates a fresh clothing save object and hands it to the serializer under these two
	/// identifiers. When the serializer does not exist, m_ClothingData keeps its previous value.
	/// </summary>
	public void SetupClothingData()
	{
		if(StarProtoBufSerialization.Exists())
		{
			m_ClothingData = new ClothingSaveData();
			StarProtoBufSerialization.Instance.RegisterAndLoadSaveData("PCID", "STAR_PLAYER_CLOTHING_DATA", m_ClothingData);
		}
	}
	
	public void UpdatePlayerCustomizations()
	{
		// Does nothing when no marker has been placed, since playerSpine needs one.
		if(Instance.m_CurrentMarker != null) UpdatePlayerCustomizations(playerSpine);
	}
	
	public void UpdatePlayerCustomizations(StarSpineComponent spine)
	{
		// Passes the live worn-clothing table to the spine, which applies it to the visible
		// character.
		spine.UpdateCustomizations(m_ClothingData.m_PlayerCustomizations);
	}
	
	//just handles cycling the dressed status on an app pause-return timed window.  
	public void OnApplicationPause(bool isPaused)
	{
		// Unity calls this with true on pause and false on resume. Clothing data must exist,
		// because ShouldRedress reads the redress time from it.
		if(m_ClothingData == null)
		{
			return;
		}
		if(!isPaused && ShouldRedress())
		{
			StarGameManager.Instance.GoToDailySpin();
		}
	}
	
	private bool RedressAvailiable()
	{
		//Basic threshhold, we haven't dressed the player in a while.
		bool val = gtHelpers.GetCurrentTimeDateTime().ToLocalTime() > m_LastDressed;
		// True once the current local time is past m_LastDressed. With the default MinValue it is
		// always true.
		return val;
	}
	
	public void UpdateRedressTime()
	{
		// Moves the next redress to 05:00 on the following calendar day. At 02:00 on day D the
		// result is D+1 05:00, and at 23:00 on day D it is also D+1 05:00.
		DateTime currentTime = gtHelpers.GetCurrentTimeDateTime().ToLocalTime();
		DateTime nextTime = currentTime.Date.AddHours(5).AddDays(1);
		m_LastDressed = nextTime;
	}
	
	private void SetCustomization(string custName, int custIdx)
	{
		// The clothing data is marked dirty even when the index written equals the old one.
		m_ClothingData.markForSave = true;
		// custName is a slot name; its hash is the key in the worn table. An existing entry keeps
		// its colour and only its index changes, while a new entry gets the white default from the
		// index constructor.
		int slotHash = gtHelpers.Hash(custName);
		if(m_PlayerCustomizations.ContainsKey(slotHash))
			m_PlayerCustomizations[slotHash].customizationIndex = custIdx;
		else
			m_PlayerCustomizations.Add(slotHash, new Customization(custIdx, custName));
	}
	
	private void ApplyRedress(string gender)
	{
		//Load in the redress clear var
		//remove all the redress clean slots
		SList slotClear = gtVariableTable.ListManager.GetList(gtHelpers.Hash("redress_data:" + gender + "_redress_clear"));
		// First pass: every slot in the "<gender>_redress_clear" list is reset to index 0.
		for(int i =0 ; i < slotClear.numItems; i ++)
		{
			SetCustomization(slotClear[i], 0);
		}
		
		//Remove all the redress slots with their default indecies
		char[] delimiterChars = { ':' };
		// Second pass: entries of the form "slot:index", e.g. "top:3" sets slot top to index 3. An
		// entry without exactly one colon or with a non-integer index is skipped. This pass runs
		// after the clear pass, so its indices win for any slot in both lists.
		SList slotData = gtVariableTable.ListManager.GetList(gtHelpers.Hash("redress_data:" + gender + "_redress_default"));
		for(int i = 0; i < slotData.numItems; i++)
		{
			string curSlotItem = slotData[i];
			string[] slotCustInfo = curSlotItem.Split(delimiterChars);
			if(slotCustInfo.Length != 2) continue;
			int custIndex = 0;
			if(int.TryParse(slotCustInfo[1], out custIndex) == false) continue;
			SetCustomization(slotCustInfo[0], custIndex);
		}
		//display the morning tab
		Instance.m_showMorningTab = true;
		//re-up the player customizations
		UpdatePlayerCustomizations();
	}
	
	/// <summary>
	/// One-shot PostSceneChange handler: it applies the boy redress, then unregisters itself so it
	/// runs once per RedressPlayer call. The event argument is not read.
	/// </summary>
	public void SetupMaleRedress(gtEvent sceneChangedEvt = null)
	{
		ApplyRedress("boy");
		StarGameManager.Instance.EventHandler.RemoveCallbacks(ESceneTransition_Type.PostSceneChange, SetupMaleRedress);
	}
	
	/// <summary>
	/// Same one-shot pattern as SetupMaleRedress, using the girl redress lists.
	/// </summary>
	public void SetupFemaleRedress(gtEvent sceneChangedEvt = null)
	{
		ApplyRedress("girl");
		StarGameManager.Instance.EventHandler.RemoveCallbacks(ESceneTransition_Type.PostSceneChange, SetupFemaleRedress);
	}
	
	public bool ShouldRedress()
	{
		if(Instance.m_PlayerDataExists == true)
		{
			// Every condition must hold: redress time passed, first-time flow complete,
			// "redress_enabled" non-zero, and the server value "DISABLE_SPIN" not exactly "TRUE"
			// (a case-sensitive comparison). The outer check means these are only evaluated once
			// player data exists.
			bool val = RedressAvailiable() && gtHelpers.isFTUEComplete()  && 
					//There is a var that will let us know if we should display this screen
					gtVariableTable.GetValue(gtHelpers.Hash("redress_enabled")) != 0
						&& StarServerEndpoint.GetServerConfigValue("DISABLE_SPIN") != "TRUE";
			return val;
		}
	
		return false;
	
	}
	
	public void RedressPlayer()
	{
		// Schedules the redress for the next PostSceneChange instead of applying it now, picking
		// the handler by the saved gender.
		if(Instance.m_isBoy == true)
		{
			StarGameManager.Instance.EventHandler.AddCallback(ESceneTransition_Type.PostSceneChange, SetupMaleRedress);
		}
		else
		{
			StarGameManager.Instance.EventHandler.AddCallback(ESceneTransition_Type.PostSceneChange, SetupFemaleRedress);
		}
	}
	
	//This lame function simply exists to let us redress the player based on the state they are in as we transition scenes 
	public static void redressEvent(QuestEventData eventData = null)
	{
		// Finds the component on the game manager's object rather than going through Instance.
		StarPlayerInfo pInfo = StarGameManager.Instance.GetComponent<StarPlayerInfo>();
		pInfo.RedressPlayer();
	}

	//Gift a new customization to the player.
	public static void giftClothing( QuestEventData eventData )
	{
		// Quest event parameters are [slot name, index, colour name]; int.Parse throws on a
		// non-numeric index. There is no ownership check, so the same item can be appended to the
		// list more than once.
		Instance.saveClothingData = true;
		Customization newCust = new Customization();
		newCust.slotName = eventData.eventParams[0];
		newCust.customizationIndex = int.Parse(eventData.eventParams[1]);
		Color newColor = ColorUtil.ConvertColorNameToColor(eventData.eventParams[2]);
		newCust.SetColor(newColor);

		if(Instance.m_OwnedCustomizations.ContainsKey(gtHelpers.Hash(newCust.slotName)))
		{
			Instance.m_OwnedCustomizations[gtHelpers.Hash(newCust.slotName)].Add(newCust);
		}
		else
		{
			Instance.m_OwnedCustomizations.Add(gtHelpers.Hash(newCust.slotName), new List<Customization>());
			Instance.m_OwnedCustomizations[gtHelpers.Hash(newCust.slotName)].Add(newCust);
		}
	}
	
	/// <summary>
	/// Parses an item key of the form "slot:name[:colour]". "hair:bob:red" gives slot hair, name
	/// bob, the index looked up for the current gender, and colour red. "hair:bob" gives the -1
	/// "any colour" sentinel. The result is null for an empty key, fewer than two fields, an empty
	/// slot or name, or a name that resolves to -1. Fields after the third are ignored.
	/// </summary>
	public static Customization CreateCustomizationFromItemKey(string itemKey)
	{
		if(itemKey == null || itemKey == string.Empty) return null;
		
		string[] keyValues = itemKey.Split(':');
		if(keyValues == null || keyValues.Length < 2) return null;
		
		string slotName = keyValues[0];
		if(slotName == string.Empty) return null;
		
		string customizationName = keyValues[1];
		if(customizationName == string.Empty) return null;
		
		string gender = Instance.m_isBoy ? "boy" : "girl";
		int customizationIndex = StarSpineInfo.ConvertCustomizationNameToIndex(gender, slotName, customizationName);
		if(customizationIndex == -1) return null;
		
		Customization customization = new Customization();
		customization.slotName = slotName;
		customization.customizationName = customizationName;
		customization.customizationIndex = customizationIndex;
		
		Color color;
		// colorName is stored only when a colour field is present, so
		// CreateItemKeyFromCustomization can reuse the same name.
		if(keyValues.Length > 2 && keyValues[2] != string.Empty)
		{
			color = ColorUtil.ConvertColorNameToColor(keyValues[2]);
			customization.colorName = keyValues[2];
		}
		else
		{
			// All components -1 means "any colour", matching the sentinel used by ToProtoForm.
			color = new Color(-1.0f, -1.0f, -1.0f);
		}
		customization.SetColor(color);	
		
		return customization;
	}
	
	/// <summary>
	/// Builds the reverse of CreateCustomizationFromItemKey. The name falls back to a lookup by
	/// gender, slot, index and colour, and the result is null if that lookup is empty. A colour
	/// field is added only when none of r, g and b is -1, using colorName or else a name converted
	/// from the colour. Name bob in slot hair with colorName red gives "hair:bob:red".
	/// </summary>
	public static string CreateItemKeyFromCustomization(Customization customization, bool isBoy)
	{
		if(customization == null) return null;
		
		string itemKey = customization.slotName + ":";

		// Called before the -1 check below, because GetColor can overwrite r, g and b from
		// colorName.
		Color color = customization.GetColor();

		string customizationName = customization.customizationName;
		if(string.IsNullOrEmpty(customizationName))
		{
			customizationName = StarSpineInfo.ConvertCustomizationIndexToName((isBoy ? "boy" : "girl"), customization.slotName, customization.customizationIndex, color);
			if(string.IsNullOrEmpty(customizationName)) return null;
		}
		itemKey += customizationName;
		
		if(customization.r != -1.0f && customization.g != -1.0f && customization.b != -1.0f)
		{
			string colorName = customization.colorName;
			if(string.IsNullOrEmpty(colorName))
			{
				colorName = ColorUtil.ConvertColorToColorName(color);
			}
			itemKey += ":" + colorName;
		}
		
		return itemKey;
	}
	
	/// <summary>
	/// Item keys that cannot be parsed are ignored. GiveCustomization then skips items already
	/// owned and marks the clothing data dirty.
	/// </summary>
	public static void giftClothing(string itemKey) //For use with the inventory system.
	{
		Customization customization = CreateCustomizationFromItemKey(itemKey);
		if(customization == null) return;
		Instance.GiveCustomization(customization);
	}
	
	public static ClothingSchema GetClothingInfo(string itemKey)
	{
		if(string.IsNullOrEmpty(itemKey))
		{
			return null;
		}
		
		// Splits at the first colon only, so "hair:bob:red" gives slot "hair" and nameKey
		// "bob:red". The result is null when there is no colon or the colon is the last character.
		int i = itemKey.IndexOf(':');
		if(i == -1 || itemKey.Length == i + 1)
		{
			return null;
		}
		
		string slotName = itemKey.Substring(0, i);
		string nameKey = itemKey.Substring(i + 1);

		return GetClothingInfo(slotName, nameKey);
	}
	
	public static ClothingSchema GetClothingInfo(string slotName, string nameKey)
	{
		// This schema lookup uses "male"/"female", unlike the "boy"/"girl" words used elsewhere.
		// For a girl and slot hair the list name is "female_clothing_hair", searched for a record
		// whose "name" equals nameKey.
		string gender = Instance.m_isBoy ? "male" : "female";
		string clothingSchemaName = gender + "_clothing_" + slotName;
		
		return gtVariableTable.ListManager.GetRecord<ClothingSchema>(clothingSchemaName, "name", nameKey);
	}
	
	//Gift a new color to the player.
	public static void giftColor( QuestEventData eventData )
	{
		// Parameters are [slot name, colour name]. The entry always uses index 0 and goes into the
		// owned colours, appended without a duplicate check.
		Instance.saveClothingData = true;
		Customization newCust = new Customization();
		newCust.slotName = eventData.eventParams[0];
		newCust.customizationIndex = 0;
		Color newColor = ColorUtil.ConvertColorNameToColor(eventData.eventParams[1]);
		newCust.SetColor(newColor);
		
		if(Instance.m_OwnedColors.ContainsKey(gtHelpers.Hash(newCust.slotName)))
		{
			Instance.m_OwnedColors[gtHelpers.Hash(newCust.slotName)].Add(newCust);
		}
		else
		{
			Instance.m_OwnedColors.Add(gtHelpers.Hash(newCust.slotName), new List<Customization>());
			Instance.m_OwnedColors[gtHelpers.Hash(newCust.slotName)].Add(newCust);	
		}
	}

	//make new customization available for purchase
	public static void makeClothingAvailable( QuestEventData eventData )
	{
		// Parameters are [slot name, index, colour name], as in giftClothing, but the entry goes
		// into the purchasable items table.
		Instance.saveClothingData = true;
		Customization newCust = new Customization();
		newCust.slotName = eventData.eventParams[0];
		newCust.customizationIndex = int.Parse(eventData.eventParams[1]);
		Color newColor = ColorUtil.ConvertColorNameToColor(eventData.eventParams[2]);
		newCust.SetColor(newColor);
		
		if(Instance.m_AvailableCustomizations.ContainsKey(gtHelpers.Hash(newCust.slotName)))
		{
			Instance.m_AvailableCustomizations[gtHelpers.Hash(newCust.slotName)].Add(newCust);
		}
		else
		{
			Instance.m_AvailableCustomizations.Add(gtHelpers.Hash(newCust.slotName), new List<Customization>());
			Instance.m_AvailableCustomizations[gtHelpers.Hash(newCust.slotName)].Add(newCust);
		}
	}

	//Make a new color available for purchase
	public static void makeColorAvailable( QuestEventData eventData )
	{
		// Parameters are [slot name, colour name] with index 0, added to the purchasable colours
		// table.
		Instance.saveClothingData = true;
		Customization newCust = new Customization();
		newCust.slotName = eventData.eventParams[0];
		newCust.customizationIndex = 0;
		Color newColor = ColorUtil.ConvertColorNameToColor(eventData.eventParams[1]);
		newCust.SetColor(newColor);
		
		if(Instance.m_AvailableColors.ContainsKey(gtHelpers.Hash(newCust.slotName)))
		{
			Instance.m_AvailableColors[gtHelpers.Hash(newCust.slotName)].Add(newCust);
		}
		else
		{
			Instance.m_AvailableColors.Add(gtHelpers.Hash(newCust.slotName), new List<Customization>());
			Instance.m_AvailableColors[gtHelpers.Hash(newCust.slotName)].Add(newCust);
		}
	}
	
	
	public static void setHomeLocation(QuestEventData eventData)
	{
		// The property's private setter marks the player data dirty.
		Instance.m_HomeLocation = eventData.eventParams[0];
	}
	
	public static StarPlayerInfo Instance
	{
		get
		{
			// A missing singleton is only logged; callers still receive null.
			if(s_PIInstance == null)
			{
				gtLogger.LogWarning("objects", "Singleton never created: PlayerInfo");
			}
			return s_PIInstance;
		}
	}
	
	public void Awake()
	{
		// The first instance wins. A later instance on a different GameObject destroys that whole
		// object at once; a second component on the same object returns without replacing the
		// singleton.
		if(s_PIInstance != null)
		{
			if(s_PIInstance.gameObject != gameObject)
			{
				DestroyImmediate(gameObject);
			}
			return;
		}
		s_PIInstance = this;
	}
	
	public void Setup()
	{
		// Order matters: SetupPlayerInfo loads the player data and its hashes before any stat
		// property is read below, and SetupProjectData must run before SetStartUpStringsAndReqs
		// reads the current song. Outside play mode it stops after resetting the elapsed energy
		// time.
		gtLogger.Log("StarPlayerInfo", "Starting Player info setup");
		m_ElapsedTime = 0;
		if(!Application.isPlaying)
		{
			return;
		}
		
		if(StarGameManager.Instance != null && StarGameManager.Instance.EventHandler != null)
		{
			// Registers OnSceneChange for FadeInComplete; nothing in this file removes it.
			StarGameManager.Instance.EventHandler.AddCallback(ESceneTransition_Type.FadeInComplete, OnSceneChange);
		}
		
		SetupPlayerInfo();
		SetupProjectData();
		SetupClothingData();
		
		// The number of entries in "level_data:levels" serves as the level cap.
		m_MaxLevel = gtVariableTable.ListManager.GetListSize(gtHelpers.Hash("level_data:levels"));
		// Level 0 marks a new player, who gets the first max-energy entry, full energy and level
		// 1. Since the level getter also reads 0 when its hash does not match, such data goes down
		// this path too.
		if(m_CurLevel == 0)
		{
			m_MaxEnergy = Convert.ToInt32(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_data:max_energy"), m_CurLevel));
			m_CurEnergy = m_MaxEnergy;
			m_CurLevel = 1;
		}
		else
		{
			// Level L uses entry L-1, clamped to the last entry: with 10 levels and L = 12 the
			// index is 9.
			m_MaxEnergy = Convert.ToInt32(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_data:max_energy"), Mathf.Min(m_CurLevel - 1, m_MaxLevel - 1)));
		}
		
		gtVariableTable.SetValue("user_created", PlayerPrefs.GetInt("userCreated", 0));
		
		// The XP goal for the next level is entry m_CurLevel. At the level cap it is not set here
		// and keeps its current value.
		if(m_MaxLevel > m_CurLevel)
		{
			m_GoalXP = Convert.ToInt32(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_data:xp_req"), m_CurLevel));
		}
		
		// Uses the same L-1 clamped indexing as max energy.
		m_GoalInsp = Convert.ToInt32(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_data:inspiration_cap"), Mathf.Min(m_CurLevel - 1, m_MaxLevel - 1)));
		
		SetStartUpStringsAndReqs();
		SetPlayerReqAndStrings();
		PlayerSetup = true;
	}
	
	/// <summary>
	/// Runs separately from Setup. It recomputes fans from the current fame and publishes the
	/// network id as "gluid".
	/// </summary>
	public void FinalSetup()
	{
		SetFans();
		gtVariableTable.SetString("gluid", NetworkUserProxy.Instance.ZenmetorId);
	}
	
	public bool PlayerCreated()
	{
		return PlayerSetup;
	}
	
	//Refills energy over time
	private void Update()
	{
		// Regenerates energy. An m_EnergyTime of 0 means idle; otherwise it holds the start time
		// of the unit being earned. Only whole units are granted, and the start moves forward by
		// the time they used, so spare seconds carry over. With 300 per unit and 700 elapsed, 2
		// units are granted, the start moves by 600, and the remaining 100 count toward the next
		// unit.
		if(!PlayerSetup)
		{
			return;
		}
		
		if(m_EnergyTime == 0)
		{
			if(m_CurEnergy < m_MaxEnergy)
			{
				// Timing starts as soon as energy drops below max; the first gain is computed on
				// later frames.
				m_EnergyTime = gtHelpers.GetCurrentTimeSeconds();
			}
		}
		else
		{
			m_ElapsedTime = (uint)(gtHelpers.GetCurrentTimeSeconds() - m_EnergyTime);
			// Strictly greater, so exactly m_TimePerEnergy elapsed grants nothing until a later
			// frame.
			if(m_ElapsedTime > m_TimePerEnergy)
			{
				uint energyGained = m_ElapsedTime / (uint)m_TimePerEnergy;
				if(m_CurEnergy >= m_MaxEnergy)
				{
					m_EnergyTime = 0;
					m_ElapsedTime = 0;
				}
				else if(m_CurEnergy + (int)energyGained <= m_MaxEnergy)
				{
					m_CurEnergy += (int)energyGained;
					if(m_CurEnergy < m_MaxEnergy)
					{
						m_EnergyTime += (uint)((int)energyGained * m_TimePerEnergy);
					}
					else
					{
						m_EnergyTime = 0;
						m_ElapsedTime = 0;
					}
				}
				else
				{
					m_CurEnergy = m_MaxEnergy;
					m_EnergyTime = 0;
					m_ElapsedTime = 0;
				}
			}
		}
	}

	//for calling into the BetaGrant class externally
	public void beta_GiveNeededCurrency(object currencyPackage)
	{
		// Takes object so it can be passed as a generic callback argument; anything that is not a
		// CurrencyGift is ignored. "energy" refills to max whatever the amount, and unknown names
		// change nothing but still hide the dialog.
		if(currencyPackage == null || !(currencyPackage is CurrencyGift)) return;
		
		CurrencyGift cg = (currencyPackage as CurrencyGift);
		
		switch(cg.currencyStr)
		{
			case "cash":		m_Cash += cg.currencyAmt; break;
			case "prem":		m_Prem += cg.currencyAmt; break;
			case "energy":		m_CurEnergy = Instance.m_MaxEnergy; break;
		}
		
		gtStaticComponent<StarDialogManager>.Instance.Hide();
	}
	
	public bool CheckCost(pellaNo.Manager.ChatCostItem costItem)
	{
		// Hashes the cost name so the integer overload can match it against the currency type
		// list.
		return CheckCost(gtHelpers.Hash(costItem.costName), costItem.costValue);
	}
	
	//The False positive means out of currency
	//The True positive means everything is OK!
	public bool CheckCost(int costType, int amount, bool showPopup = true)
	{
		// Maps the hash back to a name by hashing each entry of the game manager's currency types.
		// A hash matching none of them counts as no cost and returns true.
		string costString = string.Empty;
		for(int i = 0; i < StarGameManager.Instance.currencyTypes.Length; i++)
		{
			if(gtHelpers.Hash(StarGameManager.Instance.currencyTypes[i]) == costType)
			{
				costString = StarGameManager.Instance.currencyTypes[i];
				break;
			}
		}
		if(string.IsNullOrEmpty(costString))
		{
			return true;
		}
		
		int playerCurrency = 0;
		// "tut_prem" always passes, "charm_prem" checks premium currency, and any listed name not
		// handled here fails.
		switch(costString)
		{
			case "cash":		playerCurrency = m_Cash; break;
			case "prem":		playerCurrency = m_Prem; break;
			case "tut_prem":	return true;
			case "charm_prem":	playerCurrency = m_Prem; break;
			case "tc":			playerCurrency = m_ThirdCurrency; break;
			case "energy":		playerCurrency = m_CurEnergy; break;
			case "contact":		playerCurrency = m_OpenContacts; break;
			default:			return false;
		}
		
		// A shortfall returns false whether or not a popup is shown. An amount equal to the
		// balance passes: 50 cash against a cost of 50 gives 0 and true, while a cost of 80 gives
		// -30 and false.
		if(playerCurrency - amount < 0 && showPopup == true)
		{
			if(costString == "contact") //if we're checking for contact cost, put up this generic soft currency denied popup instead
			{
				gtStaticComponent<StarDialogManager>.Instance.
				SetupDialogDoubleButton(gtVariableTable.GetString("contacts_full_title"),
		                                gtVariableTable.GetString("contacts_full_body"),
		                                gtVariableTable.GetString("general_cancel"),
		                                gtVariableTable.GetString("general_okay"),
		                                null,
		                                new StarDialogManager.ButtonClicked(ShowContactsWindow),
		                                "nocurrency",	//Needed to match with a popup message
		                                null);
				gtStaticComponent<StarDialogManager>.Instance.Show();
			}
			else
			{
				// A premium shortfall also sends an interstitial ad placement before the
				// out-of-currency dialog opens.
				if(costString == "prem") StarInterstitialAds.SendPlacement_InsufficientFundsHC();
				gtStaticComponent<StarDialogManager>.Instance.SetupDialogOutOfCurrency(new pellaNo.Manager.ChatCostItem(costString, amount), playerCurrency);
			}
			
			return false;
		}
		
		return (playerCurrency - amount >= 0);
	}
	
	public void ShowContactsWindow(object clickedObj)
	{
		// The dialog is hidden only when the HUD object is found by name.
		GameObject gameObj = GameObject.Find("BottomHudObject");
		
		if(gameObj != null)
		{
			StarBottomRightHud bottomRightHud = gameObj.GetComponent<StarBottomRightHud>();
			
			if(bottomRightHud != null)
			{
				bottomRightHud.OnContactsFull();
			}

			gtStaticComponent<StarDialogManager>.Instance.Hide();
		}
	}
	
	public void SpendCost(List<Pair<int, int>> costs, RestPurchase.Purchase purchaseCallback, List<string> itemIDs = null, object callbackData = null, bool havePopUp = false)
	{
		// A null cost list reports success at once without spending. purchaseCallback must be
		// non-null whenever costs is null or itemIDs is empty, because those branches invoke it
		// directly.
		if(costs == null)
		{
			purchaseCallback(true, callbackData);
			return;
		}
		// Each pair is (currency type hash, amount) and is deducted without any balance check, so
		// callers check with CheckCost first. The list is walked from the end.
		for(int i = costs.Count - 1; i >= 0; i--)
		{
			SpendCostHelper(costs[i].First, costs[i].Second);
		}
		if(itemIDs == null || itemIDs.Count == 0)
		{
			purchaseCallback(true, callbackData);
			return;
		}
		
		if(purchaseCallback != null) {purchaseCallback(true, callbackData);}
	}
	
	//This function works for both currency and consumables.
	public void SpendCost(int costType, int amount, RestPurchase.Purchase purchaseCallback, string itemID = "", object callbackData = null, bool havePopUp = false)
	{
		// Deducts before any callback. The energy and "tut_prem" branch invokes purchaseCallback
		// directly, so it must be non-null for those types. In every path that returns, success is
		// reported.
		SpendCostHelper(costType, amount);
		
		if(costType == gtHelpers.Hash("energy") || costType == gtHelpers.Hash("tut_prem"))
		{
			purchaseCallback(true, callbackData);
			return;
		}
		if(purchaseCallback != null) {purchaseCallback(true, callbackData);}
	}
	
	public void SpendCostHelper(int costType, int amount)
	{
		// Uses the same hash-to-name lookup as CheckCost; an unknown type is ignored.
		string costString = string.Empty;
		for(int i = 0; i < StarGameManager.Instance.currencyTypes.Length; i++)
		{
			if(gtHelpers.Hash(StarGameManager.Instance.currencyTypes[i]) == costType)
			{
				costString = StarGameManager.Instance.currencyTypes[i];
				break;
			}
		}
		if(string.IsNullOrEmpty(costString))
		{
			return;
		}
		
		switch(costString)
		{
			// Balances can go below zero here. Only "tut_prem" is clamped: premium 3 minus 5 gives
			// -2, then 0. The three premium variants pass the full amount to the event manager
			// whatever the clamp did.
			case "cash":		m_Cash -= amount; break;
			case "prem":		m_Prem -= amount; if(StarEventManager.Instance != null) { StarEventManager.Instance.OnSpendPrem(amount);} break;
			case "tut_prem":	m_Prem -= amount; m_Prem = Math.Max(m_Prem, 0);  if(StarEventManager.Instance != null) { StarEventManager.Instance.OnSpendPrem(amount);} break;
			case "charm_prem":	m_Prem -= amount; if(StarEventManager.Instance != null) { StarEventManager.Instance.OnSpendPrem(amount);} break;
			case "tc":			m_ThirdCurrency -= amount; break;
			// A save is forced when energy reaches exactly 0.
			case "energy":		m_CurEnergy -= amount; if(m_CurEnergy == 0) { StarGameManager.Instance.DemandSave();} break;
			case "contact":		m_OpenContacts -= amount; break;
		}
	}
	
	public void SetCurrency(int costType, int amount)
	{
		// Overwrites a balance instead of adding to it. Types not handled in the switch, including
		// known ones like "contact", do nothing. "inspiration" takes effect only if it is among
		// the game manager's currency types.
		string costString = string.Empty;
		for(int i = 0; i < StarGameManager.Instance.currencyTypes.Length; i++)
		{
			if(gtHelpers.Hash(StarGameManager.Instance.currencyTypes[i]) == costType)
			{
				costString = StarGameManager.Instance.currencyTypes[i];
				break;
			}
		}
		if(string.IsNullOrEmpty(costString))
		{
			gtLogger.LogWarning("Can't find a matching cost type!");
			return;
		}
		
		switch(costString)
		{
			case "cash":		m_Cash = amount; break;
			// Forces a save before assigning the new premium value.
			case "prem":		StarGameManager.Instance.DemandSave();m_Prem = amount; break;
			case "tc":			m_ThirdCurrency = amount; break;
			case "energy":		m_CurEnergy = amount; break;
			case "inspiration":	m_CurInsp = amount; gtVariableTable.SetValue("inspiration_full", (m_CurInsp >= m_GoalInsp) ? 1 : 0); break;
		}
	}
	
	public void Reward(string RewardType, int RewardValue)
	{
		// Matches the reward name directly as a string, with no hash lookup. Unknown names are
		// ignored.
		switch(RewardType)
		{
		     case "cash":         m_Cash += RewardValue; break;
		     case "prem":         StarGameManager.Instance.DemandSave(); m_Prem += RewardValue; break;
		     case "tc":			  m_ThirdCurrency += RewardValue; break;
		     // Refreshes "inspiration_full" and, once at or over the cap, reports the goal
		     // progress to the quest manager.
		     case "inspiration":  
			 	m_CurInsp += RewardValue; 
				gtVariableTable.SetValue("inspiration_full", (m_CurInsp >= m_GoalInsp) ? 1 : 0); 
				
				if(m_CurInsp >= m_GoalInsp) 
				{
					gtSingleton<QuestDataManager>.Instance.GoalProgressCheck(gtHelpers.Hash("inspiration_full"), gtHelpers.Hash("1"), 0, 0);
				}
				break;
		     // XP goes through AddXP, so a reward can trigger a level-up.
		     case "xp":           AddXP(RewardValue);  break;
		     case "energy":       m_CurEnergy += RewardValue; break;
		     // Credits the value to the project the ProjectManager currently has active.
		     case "project":      gtStaticComponent<ProjectManager>.Instance.RewardCollected(gtStaticComponent<ProjectManager>.Instance.CurrActiveProject, RewardValue); break;
		     case "style":        m_CurStyle += RewardValue; break;
			 case "eventreward":	if(StarEventManager.Instance != null) { StarEventManager.Instance.OnCollectEventReward(RewardValue); } break;
		}
	}

	public void GiveConsumable(StarConsumableManager.ConsumableType consumable, int count)
	{
		// Unknown types change nothing, but the variable table is still updated for the given
		// type.
		switch(consumable)
		{
			case StarConsumableManager.ConsumableType.Date:			m_NumConsumeDate += count; break;
			case StarConsumableManager.ConsumableType.Hangout:		m_NumConsumeHang += count; break;
			case StarConsumableManager.ConsumableType.Professional:	m_NumConsumeProf += count; break;
			case StarConsumableManager.ConsumableType.Promotional:	m_NumConsumePromo += count; break;
		}

		UpdateConsumableCount(consumable);
	}
	
	public void UseConsumable(StarConsumableManager.ConsumableType consumable)
	{
		// Reads the stored count directly from the save data, so a zero or negative count returns
		// without change.
		if(m_PlayerData.saveData.numConsumables[(int)consumable] <= 0)
		{
			return;
		}
	
		switch(consumable)
		{
			case StarConsumableManager.ConsumableType.Date:			m_NumConsumeDate -= 1; break;
			case StarConsumableManager.ConsumableType.Hangout:		m_NumConsumeHang -= 1; break;
			case StarConsumableManager.ConsumableType.Professional:	m_NumConsumeProf -= 1; break;
			case StarConsumableManager.ConsumableType.Promotional:	m_NumConsumePromo -= 1; break;
		}
		
		UpdateConsumableCount(consumable);
	}
	
	public int NumConsumables(StarConsumableManager.ConsumableType cType)
	{
		// Returns the stored count without the hash check that the m_NumConsume* properties apply.
		return m_PlayerData.saveData.numConsumables[(int)cType];
	}

	void AddFans(int newFans)
	{
		// Adds directly; SetFans later overwrites the total with the value computed from fame.
		m_CurFans += newFans;
	}

	void SetFans()
	{
		// Fans are derived entirely from fame through StarUtilities.
		m_CurFans = StarUtilities.GetNumFans(m_CurFame);
	}

	public void AddFame(float newFame)
	{
		// Compares the rank before and after the fame change. Nothing happens once the previous
		// rank is at the list maximum. A jump from rank 2 to 4 with highest rank 3 calls RankUp(4)
		// once, with no separate step for 3.
		int previousRank = StarUtilities.GetPreviousFameRankIndex(m_CurFame);
		m_CurFame += newFame;

		SetFans();
		
		int currentRank = StarUtilities.GetPreviousFameRankIndex(m_CurFame);

		if(previousRank >= StarUtilities.GetListMaxFameRank())
		{
			return;
		}

		if(previousRank < currentRank)
		{
			if(currentRank > m_HighestRankAchieved && currentRank <= StarUtilities.GetMaxFameRankIndex())
			{
				RankUp(currentRank);
			}
		}
	}
	
	public void AddXP(int p_NewXP)
	{
		// XP is ignored at or above the level cap.
		if(m_CurLevel >= m_MaxLevel) return;
		
		// At most one level-up per call; the surplus stays in m_CurXP. With goal 100, XP 90 and
		// +50, the total 140 triggers LevelUp and 40 remains.
		m_CurXP = m_CurXP + p_NewXP;
		if((m_CurXP) >= m_GoalXP)
		{
			LevelUp(m_CurLevel + 1);
		}
	}

	public void RankUp(int p_NewRank)
	{
		// Plays the level-up sound, opens the rank-up dialog, and records the new rank as the
		// highest reached.
		StarSFXManager.TriggerSFX(sfxTriggerEvent.OnLevelUp);
		StarLevelUpDialog.Instance.SetupRankUpDialog(p_NewRank);

		// The analytics event receives the new rank minus one.
		StarAnalyticsEvents.FameUpEvent( p_NewRank - 1 );
		m_HighestRankAchieved = p_NewRank;

	}

	public void LevelUp(int p_NewLvl)
	{
		// Play a sound here.
		StarSFXManager.TriggerSFX(sfxTriggerEvent.OnLevelUp);
		
		// The tables are indexed by the old m_CurLevel before it is updated. This assumes p_NewLvl
		// is m_CurLevel + 1, since level L uses entry L-1.
		m_MaxEnergy = Convert.ToInt32(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_data:max_energy"), m_CurLevel));
	
		// Energy becomes at least the new max. With energy 3 and max 20 it becomes 20, while an
		// over-cap value of 25 is kept.
		m_CurEnergy = Mathf.Max(m_MaxEnergy, m_CurEnergy);
		
		// Carries the surplus XP into the new level.
		m_CurXP -= m_GoalXP;
		
		// The next goal is entry old level + 1, which is the requirement for leaving the new
		// level. At the last level the old goal stays.
		if((m_CurLevel + 1) < m_MaxLevel)
		{
			m_GoalXP = Convert.ToInt32(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_data:xp_req"), m_CurLevel + 1));
		}

		m_GoalInsp = Convert.ToInt32(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_data:inspiration_cap"), Mathf.Min(m_CurLevel, m_MaxLevel - 1)));
		// Grows the contact list by the added-slots entry for the new level, clamped to the last
		// entry.
		StarGameManager.Instance.GetComponent<StarContactManager>().IncreaseContactsListSize(Int32.Parse(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_data:added_contact_slots"), Mathf.Min(m_CurLevel, m_MaxLevel - 1))));
		
		//Set the level up dialog
		StarLevelUpDialog.Instance.SetupLevelUpDialog(m_CurLevel);
		StarAnalyticsEvents.LevelUpEvent(p_NewLvl);
		// The level setter stores the hash, marks the data dirty and unlocks the matching
		// achievement.
		m_CurLevel = p_NewLvl;
		
		gtVariableTable.SetString(gtHelpers.Hash("player_level"), "" + m_CurLevel);
		// Flags new store items and refreshes the store icon when the HUD object exists.
		gtVariableTable.SetValue(gtHelpers.Hash("new_store_items"), 1);

		GameObject bottomRightGO = GameObject.Find("SceneHudCanvas/BottomHudObject");
		if(bottomRightGO != null)
		{
			bottomRightGO.GetComponent<StarBottomRightHud>().UpdateStoreIcon();
		}
	}
	
	//Occurs on level load
	//If the level loaded is not loadscene, then it means we do not need to initialize the playerObject.
	private void OnLevelWasLoaded(int level)
	{
		// Unity calls this after each scene load. The player is placed in every scene except the
		// two loading scenes, and the fame string is published either way.
		if(Application.loadedLevelName != "loadscene" && Application.loadedLevelName != "loadlevel")
		{
			PlacePlayer();
		}
		
		gtVariableTable.SetString(gtHelpers.Hash("current_fame"), "" + m_CurFame);
	}
	
	public void SetGender(bool newGender)
	{
		// The property setter marks the data dirty. Pronoun variables are refreshed only when
		// SetStartUpStringsAndReqs runs.
		m_isBoy = newGender;
		gtVariableTable.SetValue("is_boy", newGender ? 1 : 0);
	}
	
	public void SetName(string firstName, string lastName)
	{
		// Only the first-name setter marks the data dirty; setting both together gets the pair
		// saved.
		m_CharacterFirstName = firstName;
		m_CharacterLastName = lastName;
	}
	
	public void SetOpenContactSlots(int OpenSlots)
	{
		// m_OpenContacts is a plain field, not part of the player save data.
		m_OpenContacts = OpenSlots;
	}
	
	public bool IsLocationOutside(string sceneName = null)
	{
		// With no argument it checks the current location's scene.
		if(sceneName == null)
		{
			sceneName = gtGameManager.currentLocation.SceneName;
		}
		// A scene counts as outside when its name appears in the "travel_screen:name" list.
		SList locations = gtVariableTable.ListManager.GetList(gtHelpers.Hash("travel_screen:name"));
		for(int i = 0; i < locations.numItems; i++)
		{
			if(sceneName == locations[i])
			{
				return true;
			}
		}
		return false;
	}
	
	private void PlacePlayer()
	{
		// Publishes "is_outside", then picks a marker in priority order: platform-specific
		// audition, generic audition, working-stage genre, previous location, and finally the
		// default. The default marker outside switches the camera to MIDDLE_LEFT. If the prefab or
		// every marker is missing, it returns with m_CurrentMarker left null.
		bool outsideLocation = IsLocationOutside();
		
		if(outsideLocation == true)
		{
			gtVariableTable.SetValue("is_outside", 1);
		}
		else
		{
			gtVariableTable.SetValue("is_outside", 0);
		}
		
		string prefabActorName;
		
		if(m_isBoy == true)
		{
			prefabActorName = "npc_boy";
		}
		else
		{
			prefabActorName = "npc_girl";
		}
		
		StarNPCPrefabManager.NPCPrefab player = StarGameManager.Instance.GetComponent<StarNPCPrefabManager>().GetNPCPrefab(prefabActorName);
		
		if(player == null)
		{
			return;
		}
		
		SceneCamera.Alignments alignment = SceneCamera.Alignments.PLAYER;
		// Cleared first so a failed search leaves no marker from the previous scene.
		m_CurrentMarker = null;
		GameObject[] markerList = GameObject.FindGameObjectsWithTag("PlayerMarker");
		
		if( gtStaticComponent<ProjectManager>.Instance.CurrActiveProject != null )
		{
			if( gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.basicData.stage == (int)pellaNo.GameSystems.EProjectStage.Audition )
			{
				m_CurrentMarker = FindPlayerMarker("player_marker_" + gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.projectDef.platform + "_audition", markerList);
				
				if(m_CurrentMarker == null)
				{
					m_CurrentMarker = FindPlayerMarker("player_marker_audition", markerList);
				}
			}
		}
		
		// check for project
		if(gtStaticComponent<ProjectManager>.Instance.CurrActiveProject != null )
		{
			// A Working-stage project chooses a "player_marker_<genre>" marker, replacing any
			// marker found above.
			if(gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.basicData.stage == (int)pellaNo.GameSystems.EProjectStage.Working)
			{
				m_CurrentMarker = FindPlayerMarker("player_marker_" + gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.projectDef.genre, markerList);
			} 
		}

		if(m_CurrentMarker == null)
		{
			m_CurrentMarker = FindPlayerMarker("player_marker_" + StarGameManager.Instance.GetPreviousLocation(), markerList);
		}
		
		if(m_CurrentMarker == null)
		{
			m_CurrentMarker = FindPlayerMarker("player_marker_default", markerList);
			
			
			if(m_CurrentMarker != null)
			{
				if(outsideLocation == true)
				{
					alignment = SceneCamera.Alignments.MIDDLE_LEFT;
				}
			}
		}
		if(m_CurrentMarker == null)
		{
			return;
		}
		
		SceneCamera.Instance.startingAlignment = alignment;
		
		// Turns the marker into the player NPC using the gender prefab's data; Start is invoked
		// directly here, before the spine lookup below.
		StarNPCComponent npcComp = m_CurrentMarker.AddComponent<StarNPCComponent>();
		npcComp.NPCUniqueId = prefabActorName;
		npcComp.DisplayPrefab = player.prefab;
		npcComp.NPC_Name = player.name;
		npcComp.NPC_FameAmount = player.fameRank;
		npcComp.Start();
		
		// The spine comes from the marker's first child, and its animation is set to Idle.
		StarSpineComponent playerSpineComponent = m_CurrentMarker.transform.GetChild(0).GetComponent<StarSpineComponent>();
		playerSpineComponent.SetAnimationType("Idle");
		
		// A StarCustomizationOverride on the marker gets the worn-clothing table; otherwise the
		// standard update applies it.
		StarCustomizationOverride overrideCust = m_CurrentMarker.GetComponent<StarCustomizationOverride>();
		if(overrideCust == null)
		{
			UpdatePlayerCustomizations();
		}
		else
		{
			overrideCust.OverrideCustomizations(playerSpineComponent, m_ClothingData.m_PlayerCustomizations);
		}
	}
	
	private GameObject FindPlayerMarker(string markerName, GameObject[] markerList)
	{
		// Returns the first marker whose name matches exactly, or null.
		for(int i = 0; i < markerList.Count(); ++i)
		{
			if(markerList[i].name == markerName)
			{
				return markerList[i];
			}
		}
		
		return null;
	}
	
	public bool IsPlayerMarker(GameObject marker)
	{
		// object.ReferenceEquals skips Unity's overloaded ==, so a destroyed marker still matches
		// its stored reference, and a null argument matches when no marker is set.
		if( object.ReferenceEquals(marker, m_CurrentMarker) )
		{
			return true;
		}
		
		return false;
	}
	
	public void ReplacePlayer()
	{
	}
	
	public void OnSceneChange(gtEvent fadeOutEvt = null)
	{
		// Runs on every FadeInComplete after Setup has finished. It updates the quest lines, then
		// inspiration state, may start a song quest, picks a random song for the text variables,
		// and refreshes player strings and open chat windows.
		if(PlayerSetup == false) return;
		
		CheckForValidQuest();
	
		gtVariableTable.SetValue("inspiration_full", (m_CurInsp >= m_GoalInsp) ? 1 : 0);
		
		if(m_CurInsp >= m_GoalInsp) 
		{
			gtSingleton<QuestDataManager>.Instance.GoalProgressCheck(gtHelpers.Hash("inspiration_full"), gtHelpers.Hash("1"), 0, 0);
		}

		// A new song quest starts only when inspiration is full and neither a song loop nor its
		// start flag is active.
		if(m_CurInsp >= m_GoalInsp && gtVariableTable.GetValue("song_loop_active") == 0 && gtVariableTable.GetValue("song_loop_start") == 0)
		{
			StartSongQuest();
		}
	
		
		if(m_SongInfo.Count > 0)
		{
			
			// The upper bound of Random.Range with ints is exclusive, so every stored song can be
			// chosen.
			int rand = UnityEngine.Random.Range(0, m_SongInfo.Count);
			gtVariableTable.SetString(gtHelpers.Hash("random_song_title"), m_SongInfo[rand].m_SongName);
			gtVariableTable.SetString(gtHelpers.Hash("random_song_genre1"), m_SongInfo[rand].m_SongDescription1);
			gtVariableTable.SetString(gtHelpers.Hash("random_song_genre2"), m_SongInfo[rand].m_SongDescription2);
		}
		SetPlayerReqAndStrings();
		gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();	//Windows that are open for whatever reason need to have their text updated.
	}

	private void UpdateConsumableCount(StarConsumableManager.ConsumableType consumeType)
	{
		// Pushes the single type's count into its matching "consumable_count_*" variable; other
		// types are ignored.
		switch(consumeType)
		{
			case StarConsumableManager.ConsumableType.Date:			gtVariableTable.SetValue("consumable_count_date", m_NumConsumeDate);break;
			case StarConsumableManager.ConsumableType.Hangout:		gtVariableTable.SetValue("consumable_count_hangout", m_NumConsumeHang);break;
			case StarConsumableManager.ConsumableType.Professional:	gtVariableTable.SetValue("consumable_count_prof", m_NumConsumeProf);break;
			case StarConsumableManager.ConsumableType.Promotional:	gtVariableTable.SetValue("consumable_count_promo", m_NumConsumePromo);break;
		}
	}
	
	private void UpdateConsumableCounts()
	{
		// Pushes all four consumable counts at once.
		gtVariableTable.SetValue("consumable_count_hangout", m_NumConsumeHang);
		gtVariableTable.SetValue("consumable_count_date", m_NumConsumeDate);
		gtVariableTable.SetValue("consumable_count_prof", m_NumConsumeProf);
		gtVariableTable.SetValue("consumable_count_promo", m_NumConsumePromo);
	}
	
	public void SetPlayerReqAndStrings()
	{
		//Reqs to be used in dialog/quest/scene system.
		gtVariableTable.SetString(gtHelpers.Hash("player_level"), "" + m_CurLevel);
		gtVariableTable.SetString(gtHelpers.Hash("player_fans"), "" + m_CurFans);
		gtVariableTable.SetString(gtHelpers.Hash("avatar_first_name"), m_CharacterFirstName);
		gtVariableTable.SetString(gtHelpers.Hash("avatar_last_name"), m_CharacterLastName);
		gtVariableTable.SetString(gtHelpers.Hash("avatar_name"), m_CharacterFirstName + " " + m_CharacterLastName);
		gtVariableTable.SetValue("inspiration_full", (m_CurInsp >= m_GoalInsp) ? 1 : 0);
		gtVariableTable.SetValue("amt_cash", m_Cash);
		gtVariableTable.SetValue("cur_level", m_CurLevel);
		gtVariableTable.SetValue("fan_count", m_CurFans);
		gtVariableTable.SetValue("fame_value", (int)m_CurFame);
		gtVariableTable.SetValue("style", m_CurStyle);
		UpdateConsumableCounts();
	}
	
	//Following are string vars that are hooked into each other and will update accordingly.
	public void SetStartUpStringsAndReqs()
	{
		// Each pronoun variable is copied from the boy or girl string entry, so text using "%he%"
		// and the like follows the saved gender. The current song's variables are then restored.
		gtVariableTable.SetValue("is_boy", m_isBoy ? 1 : 0);
		
		gtVariableTable.SetString("He", m_isBoy ? 	gtVariableTable.GetString("player_string_he_up") :		gtVariableTable.GetString("player_string_she_up"));
		gtVariableTable.SetString("he", m_isBoy ? 	gtVariableTable.GetString("player_string_he") : 		gtVariableTable.GetString("player_string_she"));
		gtVariableTable.SetString("His", m_isBoy ? 	gtVariableTable.GetString("player_string_his_up") : 	gtVariableTable.GetString("player_string_hers_up"));
		gtVariableTable.SetString("his", m_isBoy ? 	gtVariableTable.GetString("player_string_his") : 		gtVariableTable.GetString("player_string_hers"));
		gtVariableTable.SetString("Her", m_isBoy ? 	gtVariableTable.GetString("player_string_his_up") : 	gtVariableTable.GetString("player_string_her_up"));
		gtVariableTable.SetString("her", m_isBoy ? 	gtVariableTable.GetString("player_string_his") : 		gtVariableTable.GetString("player_string_her"));
		gtVariableTable.SetString("Him", m_isBoy ? 	gtVariableTable.GetString("player_string_him_up") : 	gtVariableTable.GetString("player_string_her_up"));
		gtVariableTable.SetString("him", m_isBoy ? 	gtVariableTable.GetString("player_string_him") : 		gtVariableTable.GetString("player_string_her"));
		
		if(GetCurrentSong() != null)
		{
			GetCurrentSong().SetSongVars();
		}
	}

	//created/encrypted class vars go here
	public StarPlayerInfo()
	{
	}
	
	/// <summary>
	/// Assigned by the first Awake; Instance reads it.
	/// </summary>
	protected static StarPlayerInfo s_PIInstance = null;
	
	/// <summary>
	/// Null until SetupPlayerInfo. Most properties below dereference it directly.
	/// </summary>
	private PlayerSaveData m_PlayerData;
	
	public int m_CurFans;
	
	public int m_AlistPos;
	
	//public accessors

	public Vector3 GetPlayerPosition()
	{
		// Vector3.zero stands in for the position when no marker is placed.
		if(m_CurrentMarker == null)
		{
			return Vector3.zero;
		}
		return m_CurrentMarker.transform.position;
	}
	
	//0 = invalid
	//1 = right
	//-1 = left
	public int GetPlayerDirection()
	{
		if(m_CurrentMarker == null || m_CurrentMarker.transform.localScale.x == 0)
		{
			return 0;
		}
		return m_CurrentMarker.transform.localScale.x > 0 ? 1 : -1;
	}

	public void SetHintText(string p_Hint)
	{
		// The setter is private to this class, marks the data dirty, and stores the text in the
		// save data.
		m_TipBarText = p_Hint;
	}
	
	public DateTime GetHuntAndPeckCooldown(string objectName)
	{
		// The key is the hash of the scene name and object name joined with no separator, so "ab"
		// + "c" and "a" + "bc" share a key. Without an entry it returns DateTime.MinValue.
		int objectHash = gtHelpers.Hash(gtGameManager.currentLocation.SceneName + objectName);
		if(m_PlayerData.m_HuntAndPecks.Contains(objectHash))
		{
			return m_PlayerData.m_HuntAndPecks[objectHash];
		}
		return DateTime.MinValue;
	}
	
	/// <summary>
	/// Records the current time for this object in this scene; the data is not marked dirty here.
	/// </summary>
	public void SetHuntAndPeckCooldown(string objectName)
	{
		int objectHash = gtHelpers.Hash(gtGameManager.currentLocation.SceneName + objectName);
		if(m_PlayerData.m_HuntAndPecks.Contains(objectHash))
		{
			m_PlayerData.m_HuntAndPecks[objectHash] = gtHelpers.GetCurrentTimeDateTime();
		}
		else
		{
			m_PlayerData.m_HuntAndPecks.Add(objectHash, gtHelpers.GetCurrentTimeDateTime());
		}
	}
	
	public List<string> LocalFriendPlayerZenmetorIDs
	{
		get
		{
			// Returns the live saved list, or null before player data exists.
			if(m_PlayerData != null)
			{
				return m_PlayerData.m_LocalFriendPlayerIds;
			}
			return null;
		}
	}
	
	public void AddLocalFriendPlayerId(string friendZenmetorID)
	{
		// Ignores null or empty ids and ids already present, and forces a save only when an id is
		// added.
		if(string.IsNullOrEmpty(friendZenmetorID))
		{
			return;
		}
		if(!m_PlayerData.m_LocalFriendPlayerIds.Contains(friendZenmetorID))
		{
			m_PlayerData.m_LocalFriendPlayerIds.Add(friendZenmetorID);
			StarGameManager.Instance.DemandSave();
		}
	}
	
	public void BlockPlayerId(string id)
	{
		// Adds the id once; it is persisted with the next save of the player data.
		if(!m_PlayerData.m_BlockedPlayerIds.Contains(id))
		{
			m_PlayerData.m_BlockedPlayerIds.Add(id);
		}
	}
	
	public void RemoveFriend(string id)
	{
		// List.Remove drops only the first match, and a save is forced only if something was
		// removed.
		if(m_PlayerData.m_LocalFriendPlayerIds.Remove(id))
		{
			StarGameManager.Instance.DemandSave();
		}
	}
	
	public bool IsBlockedPlayerId(string id)
	{
		return m_PlayerData.m_BlockedPlayerIds.Contains(id);
	}
	
	public bool IsFriendPlayerId(string id)
	{
		return m_PlayerData.m_LocalFriendPlayerIds.Contains(id);
	}
	
	public void RemoveTweet(int p_Index)
	{
		// An index outside the list makes RemoveAt throw.
		Instance.m_Tweeters.RemoveAt(p_Index);
	}
	
	public void QueueTweeter(StarHudTweeter.TweeterInfo tweeter)
	{
		Instance.m_Tweeters.Add(tweeter);
	}
	
	public void setError()
	{
		// Only logs; the value passed to a read-only setter is discarded.
		gtLogger.LogError("writing to read only playerinfo variable");
	}
	
	//public setters/getters (primarily intended to be reimplmented to make saves harder to hack - marks changes to dirty)
	public string m_CharacterFirstName 
	{	
		get{return m_PlayerData.saveData.firstName;}
		set{m_PlayerData.markForSave = true; m_PlayerData.saveData.firstName = value;}
	}
	public string m_CharacterLastName
	{
		get{return m_PlayerData.saveData.lastName;}
		// This setter does not mark the data dirty; SetName relies on the first-name setter for
		// that.
		set{m_PlayerData.saveData.lastName = value;}
	}
	public bool m_isBoy 
	{
		get{return m_PlayerData.saveData.isBoy;}
		// The setter marks the player data dirty.
		set{m_PlayerData.markForSave = true; m_PlayerData.saveData.isBoy = value;}
	}
	
	#region CurrentLevel
	/// <summary>
	/// Each hashed stat keeps gtHelpers.Hash of the decimal text of its bitwise complement: level 5
	/// gives ~5 = -6 and Hash("-6"). The getter recomputes this from the stored value and returns 0
	/// on a mismatch, so any write to saveData.curLevel outside this setter or SetupHashValues
	/// reads back as 0.
	/// </summary>
	private int m_CurLevelSecurityHash = 0;
	public int m_CurLevel {
		get {
			if(m_CurLevelSecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.curLevel).ToString()))
			{
				return 0;
			}
			return m_PlayerData.saveData.curLevel; 
		}
		// Private, so only this class changes the level; each assignment also unlocks the level
		// achievement for the new value.
		private set {
			m_CurLevelSecurityHash = gtHelpers.Hash((~value).ToString()); 
			m_PlayerData.saveData.curLevel = value; 
			m_PlayerData.markForSave = true; 
			ASocialManager.Instance.UnlockLevelAchievement(value);
		}
	}
	
	/// <summary>
	/// Count of level entries, set in Setup; not saved.
	/// </summary>
	public int m_MaxLevel = 0;
	#endregion
	
	#region CurrentXP
	private int m_CurXPSecurityHash = 0;
	/// <summary>
	/// Same complement-hash check as the level. Setup and SetupHashValues must run before XP is
	/// read.
	/// </summary>
	public int m_CurXP {
		get {
			if(m_CurXPSecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.curXP).ToString()))
			{
				return 0;
			}
			return m_PlayerData.saveData.curXP; 
		}
		private set {
			m_CurXPSecurityHash = gtHelpers.Hash((~value).ToString()); 
			m_PlayerData.saveData.curXP = value; 
			m_PlayerData.markForSave = true; 
		}
	}
	
	#endregion
	
	#region HighestRankAchieved
	public int m_HighestRankAchievedSecurityHash = 0;
	/// <summary>
	/// Highest rank reached, compared against the current rank in AddFame; RankUp updates it.
	/// </summary>
	public int m_HighestRankAchieved {
		get {
			if(m_HighestRankAchievedSecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.highestRankAchieved).ToString()))
			{
				return 0;
			}
			return m_PlayerData.saveData.highestRankAchieved; 
		}
		private set {
			m_HighestRankAchievedSecurityHash = gtHelpers.Hash((~value).ToString()); 
			m_PlayerData.saveData.highestRankAchieved = value; 
			m_PlayerData.markForSave = true; 
		}
	}
	
	/// <summary>
	/// XP needed to leave the current level. It is not saved; Setup and LevelUp recompute it.
	/// </summary>
	public int m_GoalXP = 0;
	#endregion
	
	#region CurrentFame
	private int m_CurFameSecurityHash = 0;
	/// <summary>
	/// Returns 0 before player data or its save message exists. The hash covers fame times 10
	/// truncated to an int, so it checks tenths only: 12.34 and 12.37 both give 123, hashed as
	/// "-124".
	/// </summary>
	public float m_CurFame {
		get {
			if(m_PlayerData == null)
			{
				return 0;
			}
			if(m_PlayerData.saveData == null)
			{
				return 0;
			}
			if(m_CurFameSecurityHash != gtHelpers.Hash((~((int)(m_PlayerData.saveData.curFame * 10.0f))).ToString()))
			{
				return 0;
			}
			return m_PlayerData.saveData.curFame; 
		}
		// Also updates the fans progress with the fan count derived from the new value.
		private set {
			m_CurFameSecurityHash = gtHelpers.Hash((~((int)(value * 10.0f))).ToString()); 
			m_PlayerData.saveData.curFame = value; 
			m_PlayerData.markForSave = true;
			
			ASocialManager.Instance.UpdateFansProgress(StarUtilities.GetNumFans(value));
		}
	}
	#endregion
	
	#region CurrentCash
	private int m_CurCashSecurityHash = 0;
	/// <summary>
	/// Cash, premium, third currency, energy, inspiration and style all use the same
	/// complement-hash pattern with private setters.
	/// </summary>
	public int m_Cash {
		get {
			if(m_CurCashSecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.cash).ToString()))
			{
				return 0;
			}
			return m_PlayerData.saveData.cash; 
		}
		private set {
			m_CurCashSecurityHash = gtHelpers.Hash((~value).ToString()); 
			m_PlayerData.saveData.cash = value; 
			m_PlayerData.markForSave = true; 
		}
	}
	#endregion
	
	#region CurrentPrem
	private int m_PremSecurityHash = 0;
	public int m_Prem {
		get {
			if(m_PremSecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.prem).ToString()))
			{
				return 0;
			}
			return m_PlayerData.saveData.prem; 
		}
		private set {
			m_PremSecurityHash = gtHelpers.Hash((~value).ToString()); 
			m_PlayerData.saveData.prem = value; 
			m_PlayerData.markForSave = true; 
		}
	}
	#endregion
	
	#region CurrentThirdCurrency
	private int m_ThirdCurrencySecurityHash = 0;
	public int m_ThirdCurrency {
		get {
			if(m_ThirdCurrencySecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.thirdCurrency).ToString()))
			{
				return 0;
			}
			return m_PlayerData.saveData.thirdCurrency; 
		}
		private set {
			m_ThirdCurrencySecurityHash = gtHelpers.Hash((~value).ToString()); 
			m_PlayerData.saveData.thirdCurrency = value; 
			m_PlayerData.markForSave = true; 
		}
	}
	#endregion
	
	#region CurrentEnegery
	private int m_CurEnergySecurityHash = 0;
	public int m_CurEnergy {
		get {
			if(m_CurEnergySecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.curEnergy).ToString()))
			{
				return 0;
			}
			return m_PlayerData.saveData.curEnergy; 
		}
		private set {
			m_CurEnergySecurityHash = gtHelpers.Hash((~value).ToString()); 
			m_PlayerData.saveData.curEnergy = value; 
			m_PlayerData.markForSave = true; 
		}
	}
	
	/// <summary>
	/// Not saved; Setup and LevelUp set it from level data.
	/// </summary>
	public int m_MaxEnergy;
	/// <summary>
	/// Amount of time per regenerated unit, in the units returned by
	/// gtHelpers.GetCurrentTimeSeconds.
	/// </summary>
	public int m_TimePerEnergy = 300;
	#endregion
	
	#region CurrentContactSlots
	/// <summary>
	/// Not hashed and not in the player save data; SetOpenContactSlots sets it and a "contact" cost
	/// reduces it.
	/// </summary>
	private int m_OpenContacts;
	#endregion
	#region CurrentInspiration
	private int m_CurInspSecurityHash = 0;
	public int m_CurInsp {
		get {
			// Returns 0 before player data exists; otherwise it uses the same hash check as the
			// other stats.
			if(m_PlayerData == null)
			{
				return 0;
			}
			if(m_CurInspSecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.curInsp).ToString()))
			{
				return 0;
			}
			return m_PlayerData.saveData.curInsp; 
		}
		private set {
			m_CurInspSecurityHash = gtHelpers.Hash((~value).ToString()); 
			m_PlayerData.saveData.curInsp = value; 
			m_PlayerData.markForSave = true;			
		}
	}
	
	public int m_GoalInsp = 0;
	#endregion
	#region CurrentStyle
	private int m_CurStyleSecurityHash = 0;
	public int m_CurStyle {
		get {
			if(m_CurStyleSecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.curStyle).ToString()))
			{
				return 0;
			}
			return m_PlayerData.saveData.curStyle; 
		}
		private set {
			m_CurStyleSecurityHash = gtHelpers.Hash((~value).ToString()); 
			m_PlayerData.saveData.curStyle = value; 
			m_PlayerData.markForSave = true; 
		}
	}
	#endregion
	
	/// <summary>
	/// Runtime only; Setup resets it to 0.
	/// </summary>
	public uint m_ElapsedTime {
		get; set;
	}
	
	/// <summary>
	/// Saved but not hashed. 0 means no regeneration is in progress; any other value is the start
	/// of the unit being earned.
	/// </summary>
	public ulong m_EnergyTime {
		get {return m_PlayerData.saveData.energyTime; }
		set {m_PlayerData.saveData.energyTime = value; m_PlayerData.markForSave = true; }
	}
	
	public int m_TimesMonetized {
		get {return m_PlayerData.saveData.timesMonetized; }
		set {m_PlayerData.saveData.timesMonetized = value; m_PlayerData.markForSave = true;	}
	}
	
	public int m_TotalRevenue {
		get {return m_PlayerData.saveData.totalRevenue; }
		set {m_PlayerData.saveData.totalRevenue = value; m_PlayerData.markForSave = true; }
	}
	public float m_GameTime {
		get {return m_PlayerData.saveData.gameTime; }
		set {m_PlayerData.saveData.gameTime = value; m_PlayerData.markForSave = true;}
	}
	public int m_RealFriends {
		get {return m_PlayerData.saveData.realFriends; }
		set {m_PlayerData.saveData.realFriends = value; m_PlayerData.markForSave = true;}
	}
	
	public int m_TodosClomplete {
		get {return m_PlayerData.saveData.todosClomplete; }
		set {m_PlayerData.saveData.todosClomplete = value; m_PlayerData.markForSave = true; }
	}
	
	public int m_ProjectsComplete {
		get {return m_PlayerData.saveData.projectsComplete; }
		set {m_PlayerData.saveData.projectsComplete = value; m_PlayerData.markForSave = true; }
	}
	public bool m_showLevelUpDialog {
		get {return m_PlayerData.saveData.showLevelUpDialog; }
		set {m_PlayerData.saveData.showLevelUpDialog = value; m_PlayerData.markForSave = true; }
	}
	
	public bool m_showRankUpDialog {
		get {return m_PlayerData.saveData.showRankUpDialog; }
		set {m_PlayerData.saveData.showRankUpDialog = value; m_PlayerData.markForSave = true; }
	}
	
	public bool m_showNameEntryDialog {
		get {return m_PlayerData.saveData.showNameEntryDialog; }
		set {m_PlayerData.saveData.showNameEntryDialog = value; m_PlayerData.markForSave = true; }
	}
	
	public bool m_showMorningTab {
		get {return m_PlayerData.saveData.showMorningTab; }
		set {m_PlayerData.saveData.showMorningTab = value; m_PlayerData.markForSave = true; }
	}

	public bool m_sendPushNotifications
	{
		get { return m_PlayerData.saveData.sendPushNotifications; }
		set {m_PlayerData.saveData.sendPushNotifications = value; m_PlayerData.markForSave = true; }
	}

	/// <summary>
	/// False before SetupPlayerInfo or when the serializer was missing. ShouldRedress checks it
	/// before reading anything else.
	/// </summary>
	public bool m_PlayerDataExists {
		get { if(m_PlayerData == null) 
				return false; 
			return true;}
		set{setError();}
	}

	#region CurrentHangoutConsumeables
	private int m_NumConsumeHangSecurityHash = 0;
	/// <summary>
	/// The consumable counts index numConsumables by the enum value; the PlayerSaveData constructor
	/// sizes that list to ConsumableType.Count.
	/// </summary>
	public int m_NumConsumeHang {
		get {
			if(m_NumConsumeHangSecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.numConsumables[(int)(int)StarConsumableManager.ConsumableType.Hangout]).ToString()))
			{
				return 0;
			}
			return m_PlayerData.saveData.numConsumables[(int)(int)StarConsumableManager.ConsumableType.Hangout]; 
		}
		private set {
			m_NumConsumeHangSecurityHash = gtHelpers.Hash((~value).ToString()); 
			m_PlayerData.saveData.numConsumables[(int)StarConsumableManager.ConsumableType.Hangout] = value; 
			m_PlayerData.markForSave = true; 
		}
	}
	#endregion
	#region CurrentDateConsumeables
	private int m_NumConsumeDateSecurityHash = 0;
	public int m_NumConsumeDate {
		get {
			if(m_NumConsumeDateSecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.numConsumables[(int)StarConsumableManager.ConsumableType.Date]).ToString()))
			{
				return 0;
			}
			return m_PlayerData.saveData.numConsumables[(int)StarConsumableManager.ConsumableType.Date]; 
		}
		private set {
			m_NumConsumeDateSecurityHash = gtHelpers.Hash((~value).ToString()); 
			m_PlayerData.saveData.numConsumables[(int)StarConsumableManager.ConsumableType.Date] = value; 
			m_PlayerData.markForSave = true; 
		}
	}
	#endregion
	#region CurrentProfessionalConsumeables
	private int m_NumConsumeProfSecurityHash = 0;
	public int m_NumConsumeProf {
		get {
			if(m_NumConsumeProfSecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.numConsumables[(int)StarConsumableManager.ConsumableType.Professional]).ToString()))
			{
				return 0;
			}
			return m_PlayerData.saveData.numConsumables[(int)StarConsumableManager.ConsumableType.Professional]; 
		}
		private set {
			m_NumConsumeProfSecurityHash = gtHelpers.Hash((~value).ToString()); 
			m_PlayerData.saveData.numConsumables[(int)StarConsumableManager.ConsumableType.Professional] = value; 
			m_PlayerData.markForSave = true; 
		}
	}
	#endregion
	#region CurrentPromotionalConsumeables
	private int m_NumConsumePromoSecurityHash = 0;
	public int m_NumConsumePromo {
		get {
			if(m_NumConsumePromoSecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.numConsumables[(int)StarConsumableManager.ConsumableType.Promotional]).ToString()))
			{
				return 0;
			}
			return m_PlayerData.saveData.numConsumables[(int)StarConsumableManager.ConsumableType.Promotional]; 
		}
		private set {
			m_NumConsumePromoSecurityHash = gtHelpers.Hash((~value).ToString()); 
			m_PlayerData.saveData.numConsumables[(int)StarConsumableManager.ConsumableType.Promotional] = value; 
			m_PlayerData.markForSave = true; 
		}
	}
	#endregion
	/// <summary>
	/// Defaults to "house_estrella" in the PlayerSaveData constructor; setHomeLocation changes it.
	/// </summary>
	public string m_HomeLocation
	{
		//In our first revision, this is the default value run at the start of the game
		//if we have variable home locations, this will be a simple matter of using PlayerInfo instead of a hard value.
		get {return m_PlayerData.saveData.homeLocation;}
		private set {m_PlayerData.markForSave = true; m_PlayerData.saveData.homeLocation = value;}
	}
	public string m_TipBarText
	{
		get{return m_PlayerData.saveData.tipBarText;}
		private set{m_PlayerData.markForSave = true; m_PlayerData.saveData.tipBarText = value;}
	}
	
	
	//Full Wrappers (These are the same as the above, but don't use simple values)
	public List<StarHudTweeter.TweeterInfo> m_Tweeters
	{
		// Live list; PlayerSaveData.Save converts it with ToProtoForm each time.
		get{return m_PlayerData.m_Tweeters;}
		private set {m_PlayerData.markForSave = true; m_PlayerData.m_Tweeters = value;}
	}
	
	/// <summary>
	/// Album saves copied into the proto's album data on every save.
	/// </summary>
	public List<PlayerSave.AlbumSave> m_Albums
	{
		get{return m_PlayerData.m_AlbumCovers;}
		private set {m_PlayerData.markForSave = true; m_PlayerData.m_AlbumCovers = value;}
	}

	public PlayerSave.WeekendEvents m_WeekendEvents 
	{ 
		// Never null: the PlayerSaveData property creates the message on first use.
		get{ return m_PlayerData.m_WeekendEvents;} 
		}

	public PlayerSave.OneTimeSales m_OneTimeSales
	{ 
		get{ return m_PlayerData.m_OneTimeSales;} 
		}

	public string m_GuildId
	{
			// Stored on the network user proxy, not in this object's save data.
			get {return NetworkUserProxy.Instance.GuildId;}
			set {NetworkUserProxy.Instance.GuildId = value;}
	}
	
	public PlayerSave.GuildData GuildData { get { return m_PlayerData.m_GuildData; } }
	
	public string m_GuildName {
		get { return m_PlayerData.m_GuildData.guildName; }
		set { m_PlayerData.m_GuildData.guildName = value; }
	}

	public string m_GuildDesc {
		get { return m_PlayerData.m_GuildData.guildDesc; }
		set { m_PlayerData.m_GuildData.guildDesc = value; }
	}
	
	public List<PlayerSave.GiftToSend> m_GiftsToSend {
		// Returns null instead of throwing before player data exists.
		get { return m_PlayerData != null && m_PlayerData.saveData != null ? m_PlayerData.saveData.giftsToSend : null; }
	}
	
	public List<string> m_Unfriends {
		get { return m_PlayerData != null && m_PlayerData.saveData != null ? m_PlayerData.saveData.unfriends : null; }
	}
	
	void SetupHashValues()
	{
		// Recomputes every stat hash from the values just loaded, including any server values Load
		// copied in, so the getters return them instead of 0. m_PlayerData must be assigned first.
		m_CurLevelSecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.curLevel).ToString()); 
		m_HighestRankAchievedSecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.highestRankAchieved).ToString()); 
		m_CurXPSecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.curXP).ToString()); 
		m_CurFameSecurityHash = gtHelpers.Hash((~((int)(m_PlayerData.saveData.curFame * 10.0f))).ToString()); 
		m_CurCashSecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.cash).ToString()); 
		m_PremSecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.prem).ToString()); 
		m_CurEnergySecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.curEnergy).ToString()); 
		m_CurInspSecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.curInsp).ToString()); 
		m_CurStyleSecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.curStyle).ToString()); 
		m_ThirdCurrencySecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.thirdCurrency).ToString()); 
		m_NumConsumeHangSecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.numConsumables[(int)StarConsumableManager.ConsumableType.Hangout]).ToString()); 
		m_NumConsumeDateSecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.numConsumables[(int)StarConsumableManager.ConsumableType.Date]).ToString()); 
		m_NumConsumeProfSecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.numConsumables[(int)StarConsumableManager.ConsumableType.Professional]).ToString()); 
		m_NumConsumePromoSecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.numConsumables[(int)StarConsumableManager.ConsumableType.Promotional]).ToString());
	}
	
	//Write our save data based on the defined playerData class.
	public void SetupPlayerInfo()
	{
		// Creates fresh player data and hands it to the serializer; the hashes are then rebuilt
		// from whatever it holds.
		if(StarProtoBufSerialization.Exists())
		{
			m_PlayerData = new PlayerSaveData();
			StarProtoBufSerialization.Instance.RegisterAndLoadSaveData("SPID", "STAR_PLAYER_INFO_DATA", m_PlayerData);		
		}
		
		SetupHashValues();
	}
	
	//Defining this as a class lets us sort out the logic for what to save to disk.
	//no matter what gets saved, this class is saved in it's entirety.
	//This is the class to revision if you need to save new information.
	private class PlayerSaveData : StarSaveManager.ProtoSave
	{
		/// <summary>
		/// The protobuf message holding the hashed stats and flags. The collections below are kept
		/// as runtime types and copied in or out on save and load.
		/// </summary>
		public PlayerSave.PlayerGameData saveData = new PlayerSave.PlayerGameData();
		/// <summary>
		/// Times stored by hashed scene-and-object key and saved as ticks.
		/// </summary>
		public gtHashTable<DateTime> m_HuntAndPecks = new gtHashTable<DateTime>();
		public List<string> m_BlockedPlayerIds = new List<string>();
		public List<string> m_LocalFriendPlayerIds = new List<string>();
		public List<StarHudTweeter.TweeterInfo> m_Tweeters = new List<StarHudTweeter.TweeterInfo>();
		public List<PlayerSave.AlbumSave> m_AlbumCovers = new List<PlayerSave.AlbumSave>();
		
		public PlayerSave.WeekendEvents m_WeekendEvents {
			get { 
				// Creating the message on first access means callers never get null.
				if(saveData.weekendEvents == null) {
					saveData.weekendEvents = new PlayerSave.WeekendEvents();
				}
				return saveData.weekendEvents;
			}
		}
		
		public PlayerSave.OneTimeSales m_OneTimeSales {
			get { 
				if(saveData.oneTimeSales == null) {
					saveData.oneTimeSales = new PlayerSave.OneTimeSales();
				}
				return saveData.oneTimeSales;
			}
		}
		
		
		public PlayerSave.GuildData m_GuildData {
			get {
				if(saveData.guildData == null) {
					saveData.guildData = new PlayerSave.GuildData();
				}
				return saveData.guildData;
			}
		}
		
		//Default Values
		public PlayerSaveData() : base()
		{
			// Defaults for a new player. Level 0 here is what makes Setup treat the player as new.
			saveData.cash			= 0;
			saveData.curEnergy 		= 0;
			saveData.curFame		= 0;
			saveData.curInsp 		= 0;
			saveData.curLevel		= 0;
			saveData.curStyle		= 0;
			saveData.curXP			= 0;
			saveData.energyTime 	= 0;
			saveData.firstName 		= string.Empty;
			saveData.gameTime		= 0;
			saveData.highestRankAchieved = 0;
			saveData.homeLocation 	= "house_estrella";
			saveData.lastName 		= string.Empty;
			saveData.isBoy			= false;
			saveData.prem			= 0;
			saveData.projectsComplete = 0;
			saveData.realFriends 	= 0;
			saveData.showLevelUpDialog  = false;
			saveData.showMorningTab = false;
			saveData.showNameEntryDialog = false;
			saveData.showRankUpDialog = false;
			saveData.thirdCurrency = 0;
			saveData.timesMonetized = 0;
			saveData.tipBarText	  = string.Empty;
			saveData.todosClomplete = 0;
			saveData.totalRevenue = 0;

			// One zero per consumable type, so indexing by (int)ConsumableType stays within the
			// list.
			for(int i = 0; i < (int)StarConsumableManager.ConsumableType.Count; i++)
			{
				saveData.numConsumables.Add(0);
			}
		}
		
		public override void Save(ref System.IO.MemoryStream m)
		{
			// Each repeated field is cleared and refilled from its runtime collection before
			// serializing, so the message holds only current entries.
			saveData.tweeters.Clear();
			for(int i = 0; i < m_Tweeters.Count; i++)
			{
				saveData.tweeters.Add(m_Tweeters[i].ToProtoForm());
			}
			saveData.huntAndPecks.Clear();
			foreach(int key in m_HuntAndPecks.Keys)
			{
				PlayerSave.IntLongPair pair = new PlayerSave.IntLongPair();
				pair.key = key;
				pair.value = m_HuntAndPecks[key].Ticks;
				saveData.huntAndPecks.Add(pair);
			}
			saveData.blockedPlayerIDs.Clear();
			saveData.blockedPlayerIDs.AddRange(m_BlockedPlayerIds);
			saveData.friendZenmetorIDs.Clear();
			saveData.friendZenmetorIDs.AddRange(m_LocalFriendPlayerIds);
			saveData.savedAlbumData.Clear();
			saveData.savedAlbumData.AddRange(m_AlbumCovers);

			// Serialize via protoBuf here //
			StarProtoBufSerialization.PlayerSerializer.Serialize(m, saveData);
			base.Save(ref m);
		}
	
		public override void Load(System.IO.MemoryStream m)
		{
			// Deserialize via protoBuf here //
			saveData = (PlayerSave.PlayerGameData)StarProtoBufSerialization.PlayerSerializer.Deserialize(m, saveData, typeof(PlayerSave.PlayerGameData));
			// Rebuilds the runtime collections by appending to the lists the constructor created.
			for(int i = 0; i < saveData.tweeters.Count; i++)
			{
				m_Tweeters.Add(new StarHudTweeter.TweeterInfo(saveData.tweeters[i]));
			}
			for(int i = 0; i < saveData.huntAndPecks.Count; i++)
			{
				m_HuntAndPecks.Add(saveData.huntAndPecks[i].key, new DateTime(saveData.huntAndPecks[i].value));
			}
			m_BlockedPlayerIds.AddRange(saveData.blockedPlayerIDs);
			m_LocalFriendPlayerIds.AddRange(saveData.friendZenmetorIDs);
			m_AlbumCovers.AddRange(saveData.savedAlbumData);
			//if the server copy of the user is newer than the last web save, take its values.
			long lastWebSave = long.Parse(PlayerPrefs.GetString("lastWebSave_string", "0"));
			// When the server copy is newer, its currencies, level, XP, fame, style and third
			// currency replace the loaded values.
			if(NetworkManager.Instance.userInfo.m_User.dateLastUpdated > lastWebSave)
			{
				saveData.cash = (int)NetworkManager.Instance.userInfo.m_User.softCurrency;
				saveData.prem = (int)NetworkManager.Instance.userInfo.m_User.hardCurrency;
				saveData.curLevel = NetworkManager.Instance.userInfo.m_User.level;
				saveData.curXP = (int)NetworkManager.Instance.userInfo.m_User.xp;
				// Server fame is divided by 100: 1234 becomes 12.34.
				saveData.curFame = (float)NetworkManager.Instance.userInfo.m_User.fame/100.0f;
				saveData.curStyle = NetworkManager.Instance.userInfo.m_User.style;
				saveData.thirdCurrency = (int)NetworkManager.Instance.userInfo.m_User.thirdCurrency;
				
				//if the user has both names on the server in the format that we need
				if(NetworkManager.Instance.userInfo.m_User.username.Contains(":"))
				{
					// Names are replaced only when the username has a colon: "Ann:Lee" gives "Ann"
					// and "Lee", and fields after a second colon are ignored.
					saveData.firstName = NetworkManager.Instance.userInfo.m_User.username.Split(':')[0];
					saveData.lastName = NetworkManager.Instance.userInfo.m_User.username.Split(':')[1];
				}

			}

			if(saveData.weekendEvents == null)
			{
				saveData.weekendEvents = new PlayerSave.WeekendEvents();
			}
		}
	}
	
	/// <summary>
	/// One promotional step of a song. SongInfo keeps a queue of these in m_ProjectCycle.
	/// </summary>
	public class PromoProject
	{
		public float m_Weight = 0;
		public string m_Type = string.Empty;
		public string m_LocationName = string.Empty;
		public string m_Role = string.Empty;
		public string m_ProjectName;
		
		public PromoProject()
		{
		}
		
		/// <summary>
		/// Copies every proto field across, including a possibly null project name.
		/// </summary>
		public PromoProject(PlayerSave.PromoProject pp)
		{
			m_Type = pp.type;
			m_LocationName = pp.locationName;
			m_Role = pp.role;
			m_Weight = pp.weight;
			m_ProjectName = pp.projectName;
		}
		
		/// <summary>
		/// An explicit name wins; otherwise type and location are joined with "_", e.g. "radio" and
		/// "studio" give "radio_studio".
		/// </summary>
		public string getProjectName()
		{
			if(m_ProjectName != null)
			{
				return m_ProjectName;
			}
			return m_Type + "_" + m_LocationName;
		}
		public void setProjectName(string p_ProjectName)
		{
			m_ProjectName = p_ProjectName;
		}
		
		public PlayerSave.PromoProject ToProtoBuf()
		{
			return new PlayerSave.PromoProject
			{
				type = m_Type,
				locationName = m_LocationName,
				role = m_Role,
				weight = m_Weight,
				projectName = m_ProjectName
			};
		}
	}
	
	public class SongInfo
	{
		#region NumberProperties
		
		/// <summary>
		/// Sales recorded on the client; ForceClientSideProjectSales and the proto constructor are
		/// the only writers.
		/// </summary>
		public int ClientSideProjectSales { get; private set; } //This is displayed at the beginning of the game
		/// <summary>
		/// Set from the server's final album score and from vote messages.
		/// </summary>
		public long ServerSideVoterSales { get; set; } //This is displayed once song is released.
		public long TotalSales { get { return ClientSideProjectSales + ServerSideVoterSales; } }
		
		#endregion
		
		#region StringProperties
		
		public string m_SongName = string.Empty;
		public string m_SongDescription1 = string.Empty;
		public string m_SongDescription2 = string.Empty;
		/// <summary>
		/// Both descriptions joined by a space; sent as the album genre.
		/// </summary>
		public string Genre { get { return m_SongDescription1 + " " + m_SongDescription2; } }
		
		#endregion
		
		#region boolProperties
		
		public bool m_IsGeneric = false;
		public bool m_IsFinished = false;
		
		#endregion
		
		#region OtherProperties
		
		/// <summary>
		/// Queue of promo steps; index 0 is the current one.
		/// </summary>
		public List<PromoProject> m_ProjectCycle = new List<PromoProject>();
		public int m_BracketWeight = 0;
		
		public string m_AlbumID = string.Empty;
		public string m_BracketKey = string.Empty;
		public string m_GlobalKey = string.Empty;
		
		#endregion
		
		public SongInfo()
		{
			m_SongName = string.Empty;
			m_SongDescription1 = string.Empty;
			m_SongDescription2 = string.Empty;
			m_BracketWeight = 0;
			m_AlbumID = string.Empty;
			m_BracketKey = string.Empty;
			m_GlobalKey = string.Empty;
		}
		
		/// <summary>
		/// Rebuilds a song from its proto, including each promo step in order.
		/// </summary>
		public SongInfo(PlayerSave.SongInfo si)
		{
			m_SongName = si.songName;
			m_SongDescription1 = si.songDescription1;
			m_SongDescription2 = si.songDescription2;
			ClientSideProjectSales = si.songSales;
			ServerSideVoterSales = si.serverSideVoterSales;
			m_IsGeneric = si.isGeneric;
			m_IsFinished = si.isFinished;
			for(int i = 0; i < si.projectCycle.Count; i++)
			{
				m_ProjectCycle.Add(new PromoProject(si.projectCycle[i]));
			}
			m_AlbumID = si.albumID;
			m_BracketWeight = si.bracketWeight;
			m_BracketKey = si.bracketKey;
			m_GlobalKey = si.globalKey;
		}
		
		public string GetProjectName()
		{
			// Each Get* helper reads the head of the cycle, returning empty text or 0 when the
			// cycle is empty.
			if(m_ProjectCycle == null || m_ProjectCycle.Count() == 0)
			{
				return string.Empty;
			}
			return m_ProjectCycle[0].getProjectName();
		}
		
		public string GetProjectRole()
		{
			if(m_ProjectCycle == null || m_ProjectCycle.Count() == 0)
			{
				return string.Empty;
			}
			return m_ProjectCycle[0].m_Role;
		}
		public string GetProjectLocation()
		{
			if(m_ProjectCycle == null || m_ProjectCycle.Count() == 0)
			{
				return string.Empty;
			}
			return m_ProjectCycle[0].m_LocationName;
		}
		public float GetProjectWeight()
		{
			if(m_ProjectCycle == null || m_ProjectCycle.Count() == 0)
			{
				return 0.0f;
			}
			return m_ProjectCycle[0].m_Weight;
		}
		public string GetProjectType()
		{
			if(m_ProjectCycle == null || m_ProjectCycle.Count() == 0)
			{
				return string.Empty;
			}
			return m_ProjectCycle[0].m_Type;
		}
		public void PopProject()
		{
			// Advances the cycle by dropping the head; an empty cycle is left as it is.
			if(m_ProjectCycle.Count == 0) 
			{
				return;
			}
			m_ProjectCycle.RemoveAt(0);
		}
		
		public void SetSongInfo(string p_SongName, string p_SongDescript, string p_SongGenre)
		{
			m_SongName = p_SongName;
			m_SongDescription1 = p_SongDescript;
			m_SongDescription2 = p_SongGenre;
			// Publishes the new name and descriptions right away.
			SetSongVars();
		}
		
		public void SetSongVars()
		{
			// The "current_*" variables are written only while the song is unfinished; the
			// "recent_*" ones always are.
			if(m_IsFinished == false)
			{
				gtVariableTable.SetString("current_song_title", m_SongName);
				gtVariableTable.SetString("current_song_genre1", m_SongDescription1);
				gtVariableTable.SetString("current_song_genre2", m_SongDescription2);
				gtVariableTable.SetValue("current_song_bracketWeight", m_BracketWeight);
			}
			gtVariableTable.SetString("recent_song_title", m_SongName);
			gtVariableTable.SetString("recent_song_genre1", m_SongDescription1);
			gtVariableTable.SetString("recent_song_genre2", m_SongDescription2);
			gtVariableTable.SetValue("recent_song_bracketWeight", m_BracketWeight);
		}
		
		public void FinishSongLoop()
		{
			// Marks the song finished, resets the song-loop flags, copies the song into the recent
			// and previous variables, and removes the current ones.
			m_IsFinished = true;
			gtVariableTable.SetValue("song_generic", 0);
			gtVariableTable.SetValue("recording_started", 0);
			gtVariableTable.SetValue("song_loop_active", 0);
			gtVariableTable.SetValue("song_loop_finish", 0);
			gtVariableTable.SetValue("song_next_promo", 0);
			gtVariableTable.SetString("recent_song_title", m_SongName);
			gtVariableTable.SetString("recent_song_genre1", m_SongDescription1);
			gtVariableTable.SetString("recent_song_genre2", m_SongDescription2);
			gtVariableTable.SetValue("recent_song_bracketWeight", m_BracketWeight);
			gtVariableTable.RemoveString("current_song_title");
			gtVariableTable.RemoveString("current_song_genre1");
			gtVariableTable.RemoveString("current_song_genre2");
			gtVariableTable.RemoveString("current_song_bracketWeight");
			gtVariableTable.SetValue("needinspiration_call", 0);
			gtVariableTable.SetString("previous_song_title", m_SongName);
		}
		
		private PromoProject GetPromoProject(string p_QuestName)
		{
			PromoProject easeCall = new PromoProject();
			// Expects a quest name of the form "type_role:weight": "radio_interview:0.5" gives
			// type "radio", role "project_interview" and weight 0.5. Empty pieces are dropped
			// before indexing.
			string tempType = p_QuestName.Split(new char[]{':'}, System.StringSplitOptions.RemoveEmptyEntries)[0];
			string tempSongType = tempType.Split(new char[]{'_'}, System.StringSplitOptions.RemoveEmptyEntries)[0];
			easeCall.m_Type = tempSongType;
			string songProjectFinalPartProject = tempType.Split(new char[]{'_'}, System.StringSplitOptions.RemoveEmptyEntries)[1];
			easeCall.m_Role = "project_" + songProjectFinalPartProject;
			string songProjectWeight = p_QuestName.Split(new char[]{':'}, System.StringSplitOptions.RemoveEmptyEntries)[1];
			easeCall.m_Weight = float.Parse(songProjectWeight, System.Globalization.CultureInfo.InvariantCulture);
			
			// A location is eligible when the entry at the same index in the "_reqs" list passes
			// its requirement check.
			int maxLocations = gtVariableTable.ListManager.GetListSize("promo_locations:" + tempSongType);
			List<string> validLocations = new List<string>();
			for(int i = 0; i < maxLocations; i++)
			{
				//Grab the current region and reqs to query if its valid or not
				string itemReqs = gtVariableTable.ListManager.GetItemAtIndex("promo_locations:" + tempSongType + "_reqs", i);
				
				if(StarQuestEventHandler.CheckRequirements(itemReqs))
				{
					validLocations.Add(gtVariableTable.ListManager.GetItemAtIndex("promo_locations:" + tempSongType, i));
				}
			}
			
			//Pick a random thing from the valid locations list above
			string ourRand = validLocations[UnityEngine.Random.Range(0, validLocations.Count)];
			// Picks uniformly among the eligible locations; at least one must pass, or indexing
			// the empty list throws.
			easeCall.m_LocationName = ourRand;
			return easeCall;
		}
		
		public void AddPromo(PromoProject p_Project)
		{
			// Appends to the end of the cycle, behind any steps not yet popped.
			m_ProjectCycle.Add(p_Project);
		}
		
		public void ForceClientSideProjectSales(int sales)
		{
			// Returns at once when the value is unchanged, so no server call is made.
			if(ClientSideProjectSales == sales) return;
			ClientSideProjectSales = sales;
			
			// Upserts the album on the server. The request runs as a coroutine on the game
			// manager, so ServerSideVoterSales changes later, when the reply arrives.
			AppProtos.Album currentAlbum = new AppProtos.Album();
			currentAlbum.id = m_AlbumID;
			currentAlbum.songName = m_SongName;
			currentAlbum.genre = Genre;
			currentAlbum.authorId = NetworkUserProxy.Instance.ZenmetorId;
			currentAlbum.projectSales = ClientSideProjectSales;
			currentAlbum.globalKey = m_GlobalKey;
			currentAlbum.bracketKey = m_BracketKey;
			currentAlbum.guildName = NetworkUserProxy.Instance.GuildId;
			RestUpsertAlbums updateAlbumRestData = new RestUpsertAlbums(
				currentAlbum,
				delegate(RestUpsertAlbums success)
				{
					if(success != null && success.PayloadReply != null)
					{
						if(success.PayloadReply.albums != null && success.PayloadReply.albums.Count > 0)
						{
							AppProtos.Album fetchedAlbum = success.PayloadReply.albums[0];
							// The reply's final score is taken only when the first album's vote
							// counter is above -1.
							if(fetchedAlbum.finalVoteCounter > -1)
							{
								ServerSideVoterSales = (long)fetchedAlbum.finalScore;
							}
						}
					}
					
				},
				null
				);
			StarGameManager.Instance.StartCoroutine( NetworkManager.Instance.RestCall( updateAlbumRestData ) );
		}
		
		public void UpdateClientSideProjectSales(CompletedProject p_Project, int newSales)
		{
			// Each completed project adds its sales once: existing 100 plus 40 calls
			// ForceClientSideProjectSales(140), and later calls for the same project do nothing.
			if(p_Project.m_AlreadyGaveSales == false)
			{
				p_Project.m_AlreadyGaveSales = true;
				ForceClientSideProjectSales(newSales + ClientSideProjectSales);
			}
		}
		
		public PlayerSave.SongInfo ToProtoForm()
		{
			PlayerSave.SongInfo newSongInfo = new PlayerSave.SongInfo();
			newSongInfo.songName = m_SongName;
			newSongInfo.songDescription1 = m_SongDescription1;
			newSongInfo.songDescription2 = m_SongDescription2;
			newSongInfo.songSales = this.ClientSideProjectSales;
			newSongInfo.serverSideVoterSales = this.ServerSideVoterSales;
			newSongInfo.isGeneric = m_IsGeneric;
			newSongInfo.isFinished = m_IsFinished;
			for(int i = 0; i < m_ProjectCycle.Count; i++)
			{
				newSongInfo.projectCycle.Add(m_ProjectCycle[i].ToProtoBuf());
			}
			newSongInfo.albumID = m_AlbumID;
			newSongInfo.bracketWeight = m_BracketWeight;
			newSongInfo.bracketKey = m_BracketKey;
			newSongInfo.globalKey = m_GlobalKey;
			return newSongInfo;
		}
	}
	
	/// <summary>
	/// Payload that beta_GiveNeededCurrency accepts: a currency name and an amount.
	/// </summary>
	private class CurrencyGift
	{
		public string currencyStr;
		public int currencyAmt;
		
		public CurrencyGift(string currencyName, int amount)
		{
			currencyStr = currencyName;
			currencyAmt = amount;
		}
	}
	
	//InvitedGuest is a wrapper class for GUEST map objects used in the project system that need to persist
	//across sessions.  Storing this information as a class lets us save/load it to disk.
	public class InvitedGuest
	{
		/// <summary>
		/// A guest tied to a project by projectId. The default constructor uses -1 for the location
		/// and project.
		/// </summary>
		public string entityName;
		public int location;
		public string anchor;
		public int projectId;
		public bool hasTalked;
		
		public InvitedGuest()
		{
			entityName = string.Empty;
			location = -1;
			anchor = string.Empty;
			projectId = -1;
			hasTalked = false;
		}
		
		public InvitedGuest(string entity_name, int loc, string anchor_name, int project_id)
		{
			entityName = entity_name;
			location = loc;
			anchor = anchor_name;
			projectId = project_id;
			hasTalked = false;
		}
		
		public InvitedGuest(PlayerSave.InvitedGuest ig)
		{
			entityName = ig.entityName;
			location = ig.location;
			anchor = ig.anchor;
			projectId = ig.projectId;
			hasTalked = ig.hasTalked;
		}
		
		public PlayerSave.InvitedGuest ToProtoForm()
		{
			return new PlayerSave.InvitedGuest
			{
				entityName = entityName,
				location = location,
				anchor = anchor,
				projectId = projectId,
				hasTalked = hasTalked
			};
		}
	}
	
	//Project Information
	//this is used to store performance data once the project has been completed.
	//this gets loaded on a startup reload
	public class CompletedProject
	{
		/// <summary>
		/// Results of a finished project, kept in the completed and m_ProjectReview lists and
		/// converted to and from proto form.
		/// </summary>
		public string m_ProjectDefName = string.Empty;
		public string m_ProjectTweetInstant = string.Empty;
		public string m_ProjectTweetDelay = string.Empty;
		public int m_ProjectUniqueID = 0;
		public float m_ProjectRating = 0.0f;
		public int m_ProjectSongID = -1; //set to -1 (a number for a song that can not exist. If it shows up as a songID of -1 somehow in information. then there is an error
		public int m_energyUsed;
		public bool m_AlreadyGaveSales;
		public float m_ProjectSongWeight = -1; //set to -1 (-1 to 1) so this can be checked if an error happens. it will available if a project used generic.
		public List<string> m_ProjectGuests = new List<string>();
		public StarConsumableManager.ConsumableType m_UsedConsumable;
		public float m_RelationshipBonus;
		public DateTime m_ReviewTime = new DateTime();
		
		public CompletedProject(string p_ProjectDefName, string p_ProjectTweetInstant, string p_ProjectTweetDelay, 
		                        int p_ProjectUniqueID, float p_ProjectRating, StarConsumableManager.ConsumableType p_UsedConsumable,
		                        float p_RelationshipBonus, int p_EnergyUsed)
		{
			m_ProjectDefName = p_ProjectDefName;
			m_ProjectTweetInstant = p_ProjectTweetInstant;
			m_ProjectTweetDelay = p_ProjectTweetDelay;
			m_ProjectUniqueID = p_ProjectUniqueID;
			m_ProjectRating = p_ProjectRating;
			m_UsedConsumable = p_UsedConsumable;
			m_RelationshipBonus = p_RelationshipBonus;
			m_energyUsed = p_EnergyUsed;
		}
		
		public CompletedProject(PlayerSave.CompletedProject cp)
		{
			m_ProjectDefName = cp.projectDefName;
			m_ProjectTweetInstant = cp.projectTweetInstant;
			m_ProjectTweetDelay = cp.projectTweetDelay;
			m_ProjectUniqueID = cp.projectUniqueID;
			m_ProjectRating = cp.projectRating;
			m_ProjectSongID = cp.projectSongID;
			m_energyUsed = cp.energyUsed;
			m_ProjectSongWeight = cp.projectSongWeight;
			for(int i = 0; i < cp.projectGuests.Count; i++)
			{
				m_ProjectGuests.Add(cp.projectGuests[i]);
			}
			m_UsedConsumable = (StarConsumableManager.ConsumableType)cp.usedConsumable;
			m_RelationshipBonus = cp.relationshipBonus;
			m_ReviewTime = new DateTime(cp.reviewTime);
		}
		
		public void AddFromGuestsList()
		{
			// Replaces the guest names with those of the player's guests whose projectId equals
			// this project's unique id.
			List<InvitedGuest> invitedGuestsList = new List<InvitedGuest>( StarPlayerInfo.Instance.m_Guests);
			List<string> projectGuests = new List<string>();
			for(int i = 0; i < invitedGuestsList.Count; i++)
			{
				if(m_ProjectUniqueID == invitedGuestsList[i].projectId)
				{
					projectGuests.Add( invitedGuestsList[i].entityName);
				}
			} 
			m_ProjectGuests = projectGuests;
		}
		
		public void CopyGuestList(List<string> p_guestNameList)
		{
			// Keeps its own copy, so later changes to the caller's list do not reach this project.
			m_ProjectGuests = new List<string> (p_guestNameList);
		}
		
		public List<StarNPCManager.NPCDefinition> GetGuestsDef()
		{
			StarNPCManager npcMan = StarGameManager.Instance.GetComponent<StarNPCManager>();
			List<StarNPCManager.NPCDefinition> returnGuestsDef = new List<StarNPCManager.NPCDefinition>();
			for(int i = 0; i < m_ProjectGuests.Count; i++)
			{
				// Only names containing "npc_specific_" count. The digits after the prefix index
				// the NPC list, so "npc_specific_12" gives npcList[12]; a non-numeric suffix makes
				// int.Parse throw.
				if(m_ProjectGuests[i].Contains("npc_specific_"))
				{
					int findID = int.Parse(m_ProjectGuests[i].Substring("npc_specific_".Length));
					returnGuestsDef.Add(npcMan.npcList[findID]);
				}
			}
			return returnGuestsDef;
		}
		
		public PlayerSave.CompletedProject ToProtoForm()
		{
			PlayerSave.CompletedProject proto = new PlayerSave.CompletedProject();
			proto.projectDefName = m_ProjectDefName;
			proto.projectTweetInstant = m_ProjectTweetInstant;
			proto.projectTweetDelay = m_ProjectTweetDelay;
			proto.projectUniqueID = m_ProjectUniqueID;
			proto.projectRating = m_ProjectRating;
			proto.projectSongID = m_ProjectSongID;
			proto.energyUsed = m_energyUsed;
			proto.projectSongWeight = m_ProjectSongWeight;
			for(int i = 0; i < m_ProjectGuests.Count; i++)
			{
				proto.projectGuests.Add(m_ProjectGuests[i]);
			}
			proto.usedConsumable = (int) m_UsedConsumable;
			proto.relationshipBonus = m_RelationshipBonus;
			proto.reviewTime = m_ReviewTime.Ticks;
			return proto;
		}
	} //End of CompletedProject class definition
	
	//this class is used to setup player save data for project and nothing else.
	//if a value is needed that can be stored here that is project-related, the class needs to be revisioned.
	private class PlayerProjectData : StarSaveManager.ProtoSave
	{
		/// <summary>
		/// Guests, finished projects, songs, vote messages and bracket data that are saved
		/// together.
		/// </summary>
		public List<InvitedGuest> m_Guests = new List<InvitedGuest>();
		public List<CompletedProject> m_CompletedProjects = new List<CompletedProject>();
		public List<CompletedProject> m_ProjectReview = new List<CompletedProject>();
		public List<SongInfo> m_SongInfo = new List<SongInfo>();
		public int m_BracketWeight = 0;
		/// <summary>
		/// Vote messages grouped by album id. Save flattens them into one list, and Load groups
		/// them again by each message's albumID.
		/// </summary>
		public Dictionary<String, List<SongVoteReceivedMessageSaveData>> m_SongVoteReceivedMessageSaveData = new Dictionary<string, List<SongVoteReceivedMessageSaveData>>();
		public List<SongFinishedBracketChangeMessageSaveData> m_SongFinishedBracketChangeMessages = new List<SongFinishedBracketChangeMessageSaveData>();
		
		private PlayerSave.PlayerProjectData saveData = new PlayerSave.PlayerProjectData();
		
		public PlayerProjectData() : base()
		{
			
		}
		
		/// <summary>
		/// Clears each repeated field and refills it from the runtime lists before serializing.
		/// </summary>
		public override void Save(ref System.IO.MemoryStream m)
		{
			saveData.guests.Clear();
			for(int i = 0; i < m_Guests.Count; i++)
			{
				saveData.guests.Add(m_Guests[i].ToProtoForm());
			}
			saveData.completedProjectsWindows.Clear();
			for(int i = 0; i < m_CompletedProjects.Count; i++)
			{
				saveData.completedProjectsWindows.Add(m_CompletedProjects[i].ToProtoForm());
			}
			saveData.completedProjectsReviews.Clear();
			for(int i = 0; i < m_ProjectReview.Count; i++)
			{
				saveData.completedProjectsReviews.Add(m_ProjectReview[i].ToProtoForm());
			}
			saveData.songs.Clear();
			for(int i = 0; i < m_SongInfo.Count; i++)
			{
				saveData.songs.Add(m_SongInfo[i].ToProtoForm());
			}
			saveData.songVoteReceivedMessages.Clear();
			foreach(List<SongVoteReceivedMessageSaveData> songVoteReceivedMessages in m_SongVoteReceivedMessageSaveData.Values)
			{
				foreach(SongVoteReceivedMessageSaveData message in songVoteReceivedMessages)
				{
					saveData.songVoteReceivedMessages.Add(message.ToProtoForm());
				}
			}
			saveData.songFinishedBracketChangeMessages.Clear();
			foreach(SongFinishedBracketChangeMessageSaveData message in m_SongFinishedBracketChangeMessages)
			{
				saveData.songFinishedBracketChangeMessages.Add(message.ToProtoForm());
			}
			saveData.bracketWeight = m_BracketWeight;
			
			// Serialize via protoBuf here //
			StarProtoBufSerialization.PlayerSerializer.Serialize(m, saveData);
			base.Save(ref m);
		}
	
		/// <summary>
		/// Rebuilds the runtime collections from the deserialized message, creating an album's vote
		/// list the first time that album appears.
		/// </summary>
		public override void Load(System.IO.MemoryStream m)
		{
			// Deserialize via protoBuf here //
			saveData = (PlayerSave.PlayerProjectData)StarProtoBufSerialization.PlayerSerializer.Deserialize(m, saveData, typeof(PlayerSave.PlayerProjectData));
			for(int i = 0; i < saveData.guests.Count; i++)
			{
				m_Guests.Add(new InvitedGuest(saveData.guests[i]));
			}
			for(int i = 0; i < saveData.completedProjectsWindows.Count; i++)
			{
				m_CompletedProjects.Add(new CompletedProject(saveData.completedProjectsWindows[i]));
			}
			for(int i = 0; i < saveData.completedProjectsReviews.Count; i++)
			{
				m_ProjectReview.Add(new CompletedProject(saveData.completedProjectsReviews[i]));
			}
			for(int i = 0; i < saveData.songs.Count; i++)
			{
				m_SongInfo.Add(new SongInfo(saveData.songs[i]));
			}
			for(int i = 0; i < saveData.songVoteReceivedMessages.Count; i++)
			{
				PlayerSave.SongVoteReceivedMessage savedMessage = saveData.songVoteReceivedMessages[i];
				string albumID = savedMessage.albumID;
				if(!m_SongVoteReceivedMessageSaveData.ContainsKey(albumID))
				{
					m_SongVoteReceivedMessageSaveData.Add(albumID, new List<SongVoteReceivedMessageSaveData>());
				}
				List<SongVoteReceivedMessageSaveData> votes = m_SongVoteReceivedMessageSaveData[albumID];
				votes.Add(new SongVoteReceivedMessageSaveData(savedMessage));
			}
			for(int i = 0; i < saveData.songFinishedBracketChangeMessages.Count; i++)
			{
				m_SongFinishedBracketChangeMessages.Add(new SongFinishedBracketChangeMessageSaveData(saveData.songFinishedBracketChangeMessages[i]));
			}
			m_BracketWeight = saveData.bracketWeight;
		}
	}	//End of PlayerProjectData class definition
	
	/// <summary>
	/// Static, so it is shared by every instance and by the static quest handlers, which mark it
	/// dirty directly.
	/// </summary>
	private static PlayerProjectData m_PlayerProjectData;
	
	//Interface Getters/Setters (Do not encrypt/secure these DIRECTLY, save data copies of these values for security)
	public List<CompletedProject> m_CompletedProjects
	{
		// Pass-through to the project data. These list setters replace the list without marking it
		// dirty.
		get{return m_PlayerProjectData.m_CompletedProjects;}
		set{m_PlayerProjectData.m_CompletedProjects = value;}
	}
	
	public List<CompletedProject> m_ProjectReview
	{
		get{return m_PlayerProjectData.m_ProjectReview;}
		set{m_PlayerProjectData.m_ProjectReview = value;}
	}
	
	public int m_BracketWeight
	{
		get{return m_PlayerProjectData.m_BracketWeight;}
		// Unlike the list setters, this setter marks the project data dirty.
		set{m_PlayerProjectData.m_BracketWeight = value;  m_PlayerProjectData.markForSave = true;}
	}
	
	public List<SongInfo> m_SongInfo 
	{ 
		get{return m_PlayerProjectData.m_SongInfo;} 
		set{setError();}	
	}
	public List<InvitedGuest> m_Guests
	{
		get{return m_PlayerProjectData.m_Guests;}
		set{m_PlayerProjectData.m_Guests = value;}
	}
	
	public Dictionary<String, List<SongVoteReceivedMessageSaveData>> SongVoteReceivedMessageDictionary
	{
		get{return m_PlayerProjectData.m_SongVoteReceivedMessageSaveData;}
		set{setError();} 
	}
	
	public List<SongFinishedBracketChangeMessageSaveData> SongFinishedBracketChangeMessages
	{
		get{return m_PlayerProjectData.m_SongFinishedBracketChangeMessages;}
		set{setError();} 
	}
	
	public SongVoteReceivedMessageSaveData LatestVoteReceivedMessage(string albumID)
	{
		List<SongVoteReceivedMessageSaveData> voteList;
		// Returns the message with the latest DateCreated, skipping nulls. A tie keeps the first
		// one found. Null when the album has no list or only nulls.
		if(SongVoteReceivedMessageDictionary.TryGetValue(albumID, out voteList))
		{
			SongVoteReceivedMessageSaveData currentLatestMessage = null;
			foreach(SongVoteReceivedMessageSaveData message in voteList)
			{
				if(message == null)
				{
					continue;
				}
				if(currentLatestMessage == null || currentLatestMessage.DateCreated < message.DateCreated)
				{
					currentLatestMessage = message;
				}
			}
			return currentLatestMessage;
		}
		return null;
	}
	
	public SongVoteReceivedMessageSaveData PreviousVoteReceivedMessage(SongVoteReceivedMessageSaveData currentMessage)
	{
		List<SongVoteReceivedMessageSaveData> voteList;
		// Returns the newest message created strictly before currentMessage; messages with the
		// same timestamp are excluded.
		if(SongVoteReceivedMessageDictionary.TryGetValue(currentMessage.AlbumID, out voteList))
		{
			SongVoteReceivedMessageSaveData previousMessage = null;
			foreach(SongVoteReceivedMessageSaveData message in voteList)
			{
				if(message == null) 
				{
					continue;
				}
				
				if(message.DateCreated >= currentMessage.DateCreated) 
				{
					continue;
				}
				if(previousMessage == null || previousMessage.DateCreated < message.DateCreated)
				{
					previousMessage = message;
				}
			}
			return previousMessage;
		}
		return null;
	}
	
	public void CreateVoteReceivedMessage(string albumID, int currentVotes, long currentServerSalesFromVotes, bool songExpired)
	{
		SongVoteReceivedMessageSaveData latestVoteMessage = LatestVoteReceivedMessage(albumID);
		
		// The change is measured against the latest stored message, so the first message records
		// the full count. With latest 10 and current 15 the change is +5.
		int votesChange = currentVotes;
		if(latestVoteMessage != null)
		{
			votesChange = currentVotes - latestVoteMessage.CurrentVotes;
		}
		
		List<SongVoteReceivedMessageSaveData> newMessageList;
		if(!SongVoteReceivedMessageDictionary.TryGetValue(albumID, out newMessageList))
		{
			SongVoteReceivedMessageDictionary.Add(albumID, new List<SongVoteReceivedMessageSaveData>());
		}
		
		SongVoteReceivedMessageSaveData newMessage = new SongVoteReceivedMessageSaveData(albumID, currentVotes, votesChange, currentServerSalesFromVotes, songExpired);
		SongVoteReceivedMessageDictionary[albumID].Add(newMessage);
		
		// Also copies the vote sales into the matching local song, which the game manager's player
		// finds by album id.
		StarPlayerInfo.SongInfo albumLocalInfo = StarGameManager.Instance.m_Player.FindSongByAlbumID(albumID);
		if(albumLocalInfo != null)
		{
			albumLocalInfo.ServerSideVoterSales = currentServerSalesFromVotes;
		}
	}
	
	public void CreateAlbumFinishedBracketChangeMessage(string albumID, int finalBracketRank, int finalGlobalRank, int bracketSongCount)
	{
		SongFinishedBracketChangeMessageSaveData newMessage = new SongFinishedBracketChangeMessageSaveData(albumID, finalBracketRank, finalGlobalRank, bracketSongCount);
		SongFinishedBracketChangeMessages.Add(newMessage);
		// Promotion raises and demotion lowers the bracket weight by one through the property,
		// which marks the data dirty; other change types leave it.
		switch(newMessage.BracketChange)
		{
		case SongFinishedBracketChangeMessageSaveData.BracketChangeType.Promotion:
			StarPlayerInfo.Instance.m_BracketWeight++;
			break;
		case SongFinishedBracketChangeMessageSaveData.BracketChangeType.Demotion:
			StarPlayerInfo.Instance.m_BracketWeight--;
			break;
		}
	}
	
	public bool TryGetSongFinishedMessageData(string albumID, out SongFinishedBracketChangeMessageSaveData message)
	{
		// Finds the first message for the album; the return value says whether one exists.
		message = SongFinishedBracketChangeMessages.Find(x => x.AlbumID == albumID);
		return message != null;
	}
	
	public List<string> AllAlbumServerIDs()
	{
		// Album ids in song order, including empty ones for songs without an album.
		return m_SongInfo.Select(x => x.m_AlbumID).ToList();
	}
	
	public string FindAlbumName(string albumID)
	{
		// Name of the first song with this album id, or an empty string.
		foreach(SongInfo song in m_SongInfo)
		{
			if(song.m_AlbumID == albumID)
			{
				return song.m_SongName;
			}
		}
		return string.Empty;
	}
	
	//Call this at startup from player info in order to hook into the proper save system slot
	private void SetupProjectData()
	{
		// Registers the project save data, then restores the current song's text variables.
		if(StarProtoBufSerialization.Exists())
		{
			m_PlayerProjectData = new PlayerProjectData();
			StarProtoBufSerialization.Instance.RegisterAndLoadSaveData("PPID", "STAR_PLAYER_PROJECT_DATA", m_PlayerProjectData);
		}
		if(GetCurrentSong() != null)
		{
			GetCurrentSong().SetSongVars();
		}
	}
	
	public void RemoveGuests(int uniqueID)
	{
		m_PlayerProjectData.markForSave = true;
		// Works on a copy and then swaps it in, so a list obtained earlier through m_Guests keeps
		// its old contents.
		List<InvitedGuest> newGuestList = new List<InvitedGuest>(m_PlayerProjectData.m_Guests);
		
		for(int i = 0; i < newGuestList.Count; i++)
		{
			if(uniqueID == newGuestList[i].projectId)
			{
				newGuestList.RemoveAt(i);
				// Stepping back after RemoveAt keeps the element that moved into this slot from
				// being skipped.
				i--;
			}
		}
		
		m_PlayerProjectData.m_Guests = newGuestList;
	}
	public void RemoveGuest(string name, int id)
	{
		// Same copy-and-swap removal, matching both entity name and project id.
		m_PlayerProjectData.markForSave = true;
		List<InvitedGuest> newGuestList = new List<InvitedGuest>(m_PlayerProjectData.m_Guests);
		for(int i = 0; i < newGuestList.Count; i++)
		{
			if(newGuestList[i].entityName == name && id == newGuestList[i].projectId)
			{
				newGuestList.RemoveAt(i);
				i--;
			}
		}
		
		m_PlayerProjectData.m_Guests = newGuestList;
	}
	
	//Guest Related Actions
	public void AddGuest(InvitedGuest newGuest)
	{
		// Appends without a duplicate check; IsAlreadyGuest tests for one.
		m_PlayerProjectData.markForSave = true;
		m_PlayerProjectData.m_Guests.Add(newGuest);
	}
	
	public bool IsAlreadyGuest(string name, int id)
	{
		// True when a guest with this name and project id exists.
		for(int i = 0; i < m_Guests.Count; i++)
		{
			if(m_PlayerProjectData.m_Guests[i].entityName == name && id == m_PlayerProjectData.m_Guests[i].projectId)
			{
				return true;
			}
		}
		return false;
	}
	
	public List<StarNPCManager.NPCDefinition> GetInvitedGuests(int p_ProjectID)
	{
		// Same "npc_specific_<number>" parsing as CompletedProject.GetGuestsDef, limited to guests
		// of the given project.
		StarNPCManager npcMan = StarGameManager.Instance.GetComponent<StarNPCManager>();
		List<StarNPCManager.NPCDefinition> playerGuests = new List<StarNPCManager.NPCDefinition>();
		for(int i = 0; i < m_Guests.Count; i++)
		{
			if(m_Guests[i].projectId == p_ProjectID && m_Guests[i].entityName.Contains("npc_specific_"))
			{
				int findID = int.Parse(Instance.m_Guests[i].entityName.Substring("npc_specific_".Length));
				playerGuests.Add(npcMan.npcList[findID]);
			}
		}
		return playerGuests;
	}
	
	//Add a new song to our set of known songs
	public void AddNewSong() 
	{
		// Appends an empty song. StartSongQuest is the entry point that also sets the loop flags
		// and saves.
		m_PlayerProjectData.markForSave = true;
		SongInfo temporarySong = new SongInfo();
		m_PlayerProjectData.m_SongInfo.Add(temporarySong);
	}
	
	//Return the latest song entered
	public SongInfo GetCurrentSong()
	{
		// The newest song is the last in the list; null when there are none.
		if(m_PlayerProjectData.m_SongInfo.Count > 0)
		{
			return m_PlayerProjectData.m_SongInfo.Last();
		}
		
		return null; 
	}
	
	public SongInfo GetSongByNum(int p_SongID)
	{
		// A negative id passes this check and makes the indexer throw, so ids must be
		// non-negative.
		if(m_PlayerProjectData.m_SongInfo.Count > p_SongID)
		{
			return m_PlayerProjectData.m_SongInfo[p_SongID]; 
		}
		
		return null;
	}
	
	public SongInfo FindSongByAlbumID(string albumID) {
		foreach(SongInfo song in m_SongInfo) {
			if(song.m_AlbumID == albumID) {
				return song;
			}
		}
		return null;
	}
	
	public int GetSongCount()
	{
		// Returns 0 before the project data exists instead of throwing.
		if(m_PlayerProjectData != null)
		{
			return m_PlayerProjectData.m_SongInfo.Count; 
		}
		
		return 0;
	}
	
	//Tells our own player object to add a new song - use this instead of AddNewSong
	public void StartSongQuest()
	{ 
		// Sets the start flag, adds the song and forces a save before choosing a quest. The
		// procedural promo runs only when no song quest starts.
		gtVariableTable.SetValue("song_loop_start", 1);
		AddNewSong();
		StarGameManager.Instance.DemandSave();
		
		if(CheckForValidSongQuest())
		{
			return;
		}
		
		StarGameManager.Instance.GetComponent<StarEvergreenManager>().StartProceduralPromo();
	}
	
	bool CheckForValidSongQuest()
	{
		int maxQuestLines = gtVariableTable.ListManager.GetListSize("song_quests:quest_var_name");
		// Walks the song quests in order and skips those whose variable is already set. The first
		// unset one decides: if its requirements pass, its variable is set and the result is true;
		// otherwise the result is false. With A set, B unset and failing, and C, the result is
		// false.
		for(int j = 0; j < maxQuestLines; j++)
		{
			string endReq = gtVariableTable.ListManager.GetItemAtIndex("song_quests:quest_var_name", j);
			
			if(gtVariableTable.GetValue(endReq) != 0)
			{
				continue;
			}
			
			string curReq = gtVariableTable.ListManager.GetItemAtIndex("song_quests:reqs", j);
			if(StarQuestEventHandler.CheckRequirements(curReq) == true)
			{
				gtVariableTable.SetValue(endReq, 1);
				return true;
			}
			else
			{
				return false;
			}
		}
		
		return false;
	}
	
	public void AddCompletedProject(pellaNo.GameSystems.ProjectInstance p_ProjectInstance)
	{
		// Guest names are copied from m_Guests at this moment through AddFromGuestsList.
		m_PlayerProjectData.markForSave = true;
		CompletedProject newCompletedProject = new CompletedProject(p_ProjectInstance.projectDef.name,
		                                                            p_ProjectInstance.basicData.instantTweeterListInfo,
		                                                            p_ProjectInstance.basicData.delayTweeterListInfo, 
		                                                            p_ProjectInstance.basicData.uniqueId,
		                                                            p_ProjectInstance.basicData.performanceRating,
		                                                            p_ProjectInstance.usedConsumable,
		                                                            p_ProjectInstance.relationshipBonus,
		                                                            p_ProjectInstance.basicData.energyUsed);
		newCompletedProject.AddFromGuestsList();
		m_CompletedProjects.Add(newCompletedProject);
	}
	
	public void PopCompletedProject()
	{
		// Drops the oldest completed project; with none it returns but the data is still marked
		// dirty.
		m_PlayerProjectData.markForSave = true;
		if(m_CompletedProjects.Count == 0)
		{
			return;
		}
		
		m_PlayerProjectData.m_CompletedProjects.RemoveAt(0);
	}
	
	public void AddProjectReview(CompletedProject t_CompleteProject)
	{
		m_PlayerProjectData.markForSave = true;
		m_PlayerProjectData.m_ProjectReview.Add(t_CompleteProject);
	}
	
	public void PopProjectReview()
	{
		m_PlayerProjectData.markForSave = true;
		// RemoveAt(0) throws on an empty list, so callers must first check that m_ProjectReview
		// has an entry.
		m_PlayerProjectData.m_ProjectReview.RemoveAt(0);
	}
	
	//MARK: Static functions for projects and songs
	public static void songLoopStart(QuestEventData eventData)
	{
		// Moves the song loop from "starting" to "active".
		gtVariableTable.SetValue("song_loop_active", 1);
		gtVariableTable.SetValue("song_loop_start", 0);
	}
	
	public static void songRecordingStart(QuestEventData eventData)
	{
		// Needs a current song. A promo step is added only with at least two parameters and a
		// non-generic song: parameter 0 is the project name, and parameter 1 is the weight, parsed
		// with the invariant culture.
		m_PlayerProjectData.markForSave = true;
		StarPlayerInfo.SongInfo currentSong = Instance.GetCurrentSong();
		if(eventData.eventParams.Count > 1 && currentSong.m_IsGeneric == false)
		{
			StarPlayerInfo.PromoProject newPromoProject = new StarPlayerInfo.PromoProject();
			newPromoProject.setProjectName(eventData.eventParams[0]);
			newPromoProject.m_Weight = float.Parse(eventData.eventParams[1], System.Globalization.CultureInfo.InvariantCulture);
			currentSong.AddPromo(newPromoProject);	
		}
	}
	
	public static void songPromoStart(QuestEventData eventData)
	{
		m_PlayerProjectData.markForSave = true;
		// Clears "song_next_promo", then adds a promo step under the same rules as
		// songRecordingStart.
		gtVariableTable.SetValue("song_next_promo", 0);
		StarPlayerInfo.SongInfo currentSong = Instance.GetCurrentSong();
		if(eventData.eventParams.Count > 1 && currentSong.m_IsGeneric == false)
		{
			StarPlayerInfo.PromoProject newPromoProject = new StarPlayerInfo.PromoProject();
			newPromoProject.setProjectName(eventData.eventParams[0]);
			newPromoProject.m_Weight = float.Parse(eventData.eventParams[1], System.Globalization.CultureInfo.InvariantCulture);
			currentSong.AddPromo(newPromoProject);	
		}
	}
	
	public static void songLoopFinish(QuestEventData eventData)
	{	
		// Needs a current song; FinishSongLoop marks it finished.
		Instance.GetCurrentSong().FinishSongLoop();
	}
	
	public static void advanceProceduralPromo(QuestEventData eventData)
	{
		StarGameManager.Instance.GetComponent<StarEvergreenManager>().AdvanceProceduralPromo();
	}
	
	public static void songLoopChatVars(QuestEventData eventData)
	{
		// Needs a current song. The location name comes from the scene of the song's current promo
		// step, and the type from the "%project_chat_<type>%" text.
		StarPlayerInfo.SongInfo currentSong = Instance.GetCurrentSong();
		gtVariableTable.SetString("evgn_pro_location", gtGameManager.GetLocationDataFromSceneName(currentSong.GetProjectLocation()).LocationName);
		gtVariableTable.SetString("evgn_pro_type", gtVariableTable.FillInString("%project_chat_" + currentSong.GetProjectType() + "%"));
	}
	
	public static void songReviewPopup(QuestEventData eventData)
	{
		// Raises "display_review_count" by one each time the event fires.
		int currentDisplayCount = gtVariableTable.GetValue("display_review_count");
		gtVariableTable.SetValue("display_review_count", currentDisplayCount + 1);
	}
	
	//Quest line reward function
	void CheckForValidQuest()
	{
		//the outer loop runs off each quest stream defined in the list
		int maxQuestLines = gtVariableTable.ListManager.GetListSize("quest_lines:branches");
		// Each branch from "quest_lines:branches" is walked entry by entry, with the matching
		// "_reqs" list giving each entry's requirement.
		for(int i = 0; i < maxQuestLines; i++)
		{
			string branch = gtVariableTable.ListManager.GetItemAtIndex("quest_lines:branches", i);
			//the inner loop runs off each entry in those quest stream lists
			int maxQuestsBranch = gtVariableTable.ListManager.GetListSize("quest_lines:" + branch);
			for(int j = 0; j < maxQuestsBranch; j++)
			{
				string endReq = gtVariableTable.ListManager.GetItemAtIndex("quest_lines:" + branch, j); 
				//Grab the next requirement
				string curReq = gtVariableTable.ListManager.GetItemAtIndex("quest_lines:" + branch + "_reqs", j);

				// An entry that is set but not done means the branch has an active quest, so the
				// walk stops. Entries marked done are passed over.
				if(((gtVariableTable.GetValue(endReq) != 0) && (gtVariableTable.GetValue(endReq + "_done")) == 0))
				{
					//Pass this entire stream. There is an active quest for the quest stream already.
					break;
				}
				else if(gtVariableTable.GetValue(endReq) == 0 && (gtVariableTable.GetValue(endReq + "_done")) == 0)
				{ 
					//Make this check based on player info's set of info.
					if(StarQuestEventHandler.CheckRequirements(curReq) == true)
					{
						//Great, we've met the requirements to expand the questtree further.
						gtVariableTable.SetValue(endReq, 1);
						// An entry that is neither set nor done stops the walk either way, after
						// being started if its requirements pass. This starts at most one quest
						// per branch per call: with q1 set and done and q2 unset and passing, q2
						// is set.
						break;
					}
					else
					{
						break;
						//Not, so pass this entire stream, we can't have anything queue up.
					}
				}
			} //End of inner loop running off the quests in each particular stream.
		}
	}
}
