using UnityEngine;
using System.Collections.Generic;
using System.IO;
using pellaNo;

using PlayerSave;
using Vector2 = UnityEngine.Vector2;

#if UNITY_EDITOR
using UnityEditor;
#endif

public class StarContactManager : MonoBehaviour {
	public bool debugMode = false;
	readonly static int k_initialRelationshipValue = 5;
	readonly static string saveVersion = "v0.2";
	public int contactsListSize {
		get { return m_contactsListSize; }
	}
	public int numberOfContacts {
		get { return m_numberOfContacts; }
	}
	
	public class ContactDefinition {
		public ContactDefinition() {
			Def.broken = false;
			Def.isRomantic = false;
			Def.npcIndex = -1;
			Def.relationshipValue = 0;
			Def.availableTime = 0;
		}

		public PlayerSave.ContactDefinition Def = new PlayerSave.ContactDefinition();

		public int npcIndex {
			get { return Def.npcIndex; }
			set { Def.npcIndex = value; }
		}
		public enum ContactType : int {
			None,
			Professional,
			Romantic
		}
		public ContactType type {
			get {
				if (npcIndex == -1) {
					return ContactType.None;
				} else if (Def.isRomantic) {
					return ContactType.Romantic;
				} else {
					return ContactType.Professional;
				}
			}
			set { 
				if (value == ContactType.Romantic) {
					Def.isRomantic = true; 
				} else {
					Def.isRomantic = false; 
				}
			}
		}
		public int relationshipValue {
			get { return Def.relationshipValue; }
			set {
				Def.relationshipValue = value; 
				StarContactManager.markForSave = true;
			}
		}
		public bool broken {
			get { return Def.broken; }
			set {
				Def.broken = value;
				StarContactManager.markForSave = true;
			}
		}
		public uint availableTime {
			get { return Def.availableTime; }
			set { Def.availableTime = value; }
		}

		public int GetRelationshipLevelIndex() {
			int numLevels = gtVariableTable.ListManager.GetListSize(gtHelpers.Hash("relationships:level"));
			string professionalOrRomantic = string.Empty;
			if (type == StarContactManager.ContactDefinition.ContactType.Professional) {
				professionalOrRomantic = "relationships:professional";
			} else if (type == StarContactManager.ContactDefinition.ContactType.Romantic) {
				professionalOrRomantic = "relationships:romantic";
			}

			int returnLevel = 0;
			for (int i=0; i<numLevels-1; i++) {
				if (relationshipValue >= System.Int32.Parse(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(professionalOrRomantic), i))) {
					returnLevel = i;
				} else {
					break;
				}
			}

			return (returnLevel + 1);
		}
	}

	public List<ContactDefinition> contactsList = new List<ContactDefinition>();
	public List<ContactDefinition> deletedContacts = new List<ContactDefinition>();

	private int m_contactsListSize = 5;
	private int m_numberOfContacts;
	private int boughtContactSlots;
	[UnityEngine.HideInInspector] public static bool markForSave;

	private static string savePath;
	
	// Use this for initialization
	void Start () {
		debugMode = false;
	}
	
	public void PopulateContactsList() {
		savePath = StarGameManager.Instance.persistentDataPath+"/NPC/ContactList.npcs";

		if (pellaNo.Manager.gtGameManager.wipeSave) {
			System.IO.File.Delete(savePath);
		}
		// For player testing, faster loop
		if (debugMode) {
			m_contactsListSize = 500;
			debug_FillContactsList();
		}
		else if (System.IO.File.Exists(savePath)) {
			LoadContactsList(savePath);
		}

		FillContactsList();
		UpdateContactsCurrency();
	}

	public string debug_getContactCount() {
		string contactsCount = "numContacts:" + m_numberOfContacts.ToString() + ", contactsListSize:" + m_contactsListSize.ToString() + ", boughtSlots:" + boughtContactSlots.ToString();
		return contactsCount;
	}

	public void debug_FillContactsList() {
		for (int i=0; i<m_contactsListSize; i++) {
			if (m_numberOfContacts == m_contactsListSize) {
				break;
			}
			contactsList.Add(new ContactDefinition());
			if (i < 20) {
				m_numberOfContacts++;
				contactsList[i].npcIndex = UnityEngine.Random.Range(0, StarGameManager.Instance.GetComponent<StarNPCManager>().npcList.Count);
				contactsList[i].relationshipValue = UnityEngine.Random.Range(0, 23001);
				contactsList[i].broken = false;
				contactsList[i].type = (ContactDefinition.ContactType)UnityEngine.Random.Range((int)ContactDefinition.ContactType.Professional, (int)ContactDefinition.ContactType.Romantic+1);
			} else {
				contactsList[i].npcIndex = -1;
				contactsList[i].relationshipValue = -1;
				contactsList[i].broken = false;
				contactsList[i].type = ContactDefinition.ContactType.None;
			}
			// Make sure NPC 0 is in the first slot
			if (i == 0) {
				contactsList[i].npcIndex = 0;
				contactsList[i].type = ContactDefinition.ContactType.Professional;
			}
		}
		UpdateContactsCurrency();
	}
	
	void SaveContactsList(string fileName) {
		StarGameManager.Instance.GetComponent<StarNPCManager>().dirtyNPC = true;

		PlayerSave.ContactsLists contactsLists = new PlayerSave.ContactsLists();

		contactsLists.boughtContactSlots = boughtContactSlots;
		contactsLists.contactsListSize = m_contactsListSize;
		contactsLists.contactCount = m_numberOfContacts;
		contactsLists.currentContacts.Capacity = contactsList.Count;
		for (int i=0; i < contactsList.Count; i++) {
			contactsLists.currentContacts.Add(contactsList[i].Def);
		}
		contactsLists.deletedContacts.Capacity = contactsList.Count;
		for (int i=0; i < deletedContacts.Count; i++) {
			contactsLists.deletedContacts.Add(deletedContacts[i].Def);
		}

		byte [] data = null;
		StarProtoBufSerialization.WriteDataArray(contactsLists, ref data);

		System.IO.File.WriteAllBytes(fileName, data);
	}
	
	void LoadContactsList(string fileName) {
		if (!System.IO.File.Exists(fileName)) {
			return;
		}

		// open the file
		byte [] loadBuf = System.IO.File.ReadAllBytes(fileName);

		object deserializeObj = StarProtoBufSerialization.LoadDataArray(ref loadBuf, typeof(PlayerSave.ContactsLists));

		PlayerSave.ContactsLists contactsLists = (PlayerSave.ContactsLists)deserializeObj;
		
		boughtContactSlots = contactsLists.boughtContactSlots;
		m_contactsListSize = contactsLists.contactsListSize;
		m_numberOfContacts = 0;
		contactsList.Capacity = contactsLists.currentContacts.Count;
		for (int i=0; i < contactsLists.currentContacts.Count; i++) {
			contactsList.Add(new ContactDefinition());
			contactsList[i].Def = contactsLists.currentContacts[i];
			if (contactsList[i].Def.npcIndex != -1) {
				m_numberOfContacts++;
			}
		}

		deletedContacts.Capacity = contactsLists.deletedContacts.Count;
		for (int i=0; i < contactsLists.deletedContacts.Count; i++) {
			deletedContacts.Add(new ContactDefinition());
			deletedContacts[i].Def = contactsLists.deletedContacts[i];
		}
	}
	
	void FillContactsList () {
		while (contactsList.Count < m_contactsListSize) {
			contactsList.Add(new ContactDefinition());
			contactsList[contactsList.Count-1].npcIndex = -1;
			contactsList[contactsList.Count-1].type = ContactDefinition.ContactType.None;
			contactsList[contactsList.Count-1].broken = false;
			contactsList[contactsList.Count-1].relationshipValue = -1;
		}
	}
	
	public bool ContactListFull () {
		if (m_numberOfContacts < m_contactsListSize) {
			return false;
		}
		return true;
	}

	public bool ContactListEmpty() {
		if (m_numberOfContacts <= 0) {
			return true;
		}
		return false;
	}
	
	public bool AddContact(int npcIndex, int contactType, bool generateReward) {
		if (!ContactListFull()) {
			if (IsContact (npcIndex)) {
				return false;
			}
			//Remove NPC from deleted list if it's in it to prevent duplicates
			int deletedIndex = FindDeletedContactIndex(npcIndex);
			if (deletedIndex != -1) {
				deletedContacts.RemoveAt (deletedIndex);
			}
			if (contactsList[m_numberOfContacts].npcIndex == -1) {
				contactsList[m_numberOfContacts].npcIndex = npcIndex;
				contactsList[m_numberOfContacts].type = (ContactDefinition.ContactType) contactType;
				contactsList[m_numberOfContacts].broken = false;
				if (npcIndex != 0) {
					contactsList[m_numberOfContacts].relationshipValue = 1;
				} else {
					contactsList[m_numberOfContacts].relationshipValue = System.Int32.Parse(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("relationships:professional"), 2));
				}
				StarGameManager.Instance.GetComponent<StarNPCManager>().npcList[npcIndex].modifiedDefinition = true;
				if (generateReward) {
					if (StarSFXManager.Exists()) {
						StarSFXManager.TriggerSFX(sfxTriggerEvent.OnAddContact, ((ContactDefinition.ContactType)contactType).ToString());
					}
					if (pellaNo.Objects.gtStaticComponent<pellaNo.Manager.gtRewardManager>.Exists()) {
						pellaNo.Objects.gtStaticComponent<pellaNo.Manager.gtRewardManager>.Instance.GenerateReward((Vector2)Camera.main.ScreenToWorldPoint(new Vector2(Screen.width/2f, Screen.height/2f)), gtHelpers.Hash ("relationship"), k_initialRelationshipValue, npcIndex);
					}
				}
				m_numberOfContacts++;
				UpdateContactsCurrency();
				SaveContactsList(savePath);
				return true;
			}
		}
		return false;
	}	

	private void UpdateContactsCurrency() {
		StarPlayerInfo.Instance.SetOpenContactSlots(m_contactsListSize - m_numberOfContacts);
		gtVariableTable.SetValue("is_contacts_list_full", ContactListFull() ? 1 : 0);
	}
	
	public void DeleteContact(int contactIndex) {
		contactsList[contactIndex].broken = true;
		deletedContacts.Add(contactsList[contactIndex]);
		contactsList.RemoveAt(contactIndex);
		FillContactsList();

		m_numberOfContacts--;
		UpdateContactsCurrency();

		SaveContactsList(savePath);
	}
	
	public bool RestoreDeletedContact (int npcIndex) {
		if (!ContactListFull ()) {
			if (IsContact (npcIndex)) {
				return false;
			}
			int deletedIndex = FindDeletedContactIndex(npcIndex);
			ContactDefinition def = null;
			if (deletedIndex != -1) {
				def = deletedContacts[deletedIndex];
				deletedContacts.RemoveAt (deletedIndex);
			} else {
				return false;
			}
			contactsList[m_numberOfContacts].npcIndex = npcIndex;
			contactsList[m_numberOfContacts].type = def.type;
			contactsList[m_numberOfContacts].broken = false;
			contactsList[m_numberOfContacts].relationshipValue = def.relationshipValue;
			m_numberOfContacts++;
			UpdateContactsCurrency();
			SaveContactsList(savePath);
			return true;
		}
		return false;
	}
	
	public bool IsContact (int npcIndex) {
		int numOfContacts = contactsList.Count;
		for (int i=0; i<numOfContacts; i++) {
			if (contactsList[i].npcIndex == npcIndex) {
				return true;
			}
		}
		return false;
	}
	
	public ContactDefinition FindContact (int npcIndex) {
		int numOfContacts = contactsList.Count;
		for (int i=0; i<numOfContacts; i++) {
			if (contactsList[i].npcIndex == npcIndex) {
				return contactsList[i];
			}
		}
		return null;
	}

	public int FindContactIndex(int npcIndex) {
		int numOfContacts = contactsList.Count;
		for (int i=0; i<numOfContacts; i++) {
			if (contactsList[i].npcIndex == npcIndex) {
				return i;
			}
		}
		return -1;
	}
	
	public bool IsDeletedContact(int npcIndex) {
		int numOfContacts = deletedContacts.Count;
		for (int i=0; i<numOfContacts; i++) {
			if (deletedContacts[i].npcIndex == npcIndex) {
				return true;
			}
		}
		return false;
	}
	
	public ContactDefinition FindDeletedContact(int npcIndex) {
		int numOfContacts = deletedContacts.Count;
		for (int i=0; i<numOfContacts; i++) {
			if (deletedContacts[i].npcIndex == npcIndex) {
				return deletedContacts[i];
			}
		}
		return null;
	}
	
	public int FindDeletedContactIndex(int npcIndex) {
		int numOfContacts = deletedContacts.Count;
		for (int i=0; i<numOfContacts; i++) {
			if (deletedContacts[i].npcIndex == npcIndex) {
				return i;
			}
		}
		return -1;
	}
	
	public bool IsAnyContact (int npcIndex) {
		bool isContact = IsContact (npcIndex);
		bool isDeletedContact = IsDeletedContact (npcIndex);
		return (isContact || isDeletedContact);
	}

	public ContactDefinition FindAnyContact(int npcIndex) {
		ContactDefinition contactDef = FindContact (npcIndex);
		ContactDefinition deletedContactDef = FindDeletedContact (npcIndex);
		if (contactDef != null) {
			return contactDef;
		}
		return deletedContactDef;
	}

	public int GetBoughtContactSlots() {
		return boughtContactSlots;
	}

	public void IncreaseContactsListSize(int amount, bool spent = false) {
		m_contactsListSize+=amount;
		if (spent) {
			boughtContactSlots+=amount;
		}
		FillContactsList();
		UpdateContactsCurrency();
		SaveContactsList(savePath);
	}

	public int TimeUntilContactIsAvailable(int contactIndex) {
		if(contactsList[contactIndex].npcIndex == 0)
			return 0;
		int nowTime = (int) gtHelpers.GetCurrentTimeSeconds ();
		return System.Math.Max((int)((long)contactsList[contactIndex].availableTime - nowTime), 0);
	}

	public void MakeContactAvailable(int contactIndex) {
		int nowTime = (int) gtHelpers.GetCurrentTimeSeconds ();
		contactsList[contactIndex].availableTime = (uint)nowTime;
		SaveContactsList(savePath);
	}

	public void MakeContactUnavailable(int contactIndex) {
		int nowTime = (int) gtHelpers.GetCurrentTimeSeconds ();
		contactsList[contactIndex].availableTime = (uint)(nowTime + System.Int32.Parse(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("unavailable_timer:unavailable_timer"), 0)));
		SaveContactsList(savePath);
	}

	public List<ContactDefinition> GetContactsOfType(ContactDefinition.ContactType type) {
		List<ContactDefinition> listWithType = new List<ContactDefinition>();
		foreach (ContactDefinition c in contactsList) { 
			if (c.type == type)
				listWithType.Add(c);
		}
		return listWithType;
	}

	public int NumContactsOfType(ContactDefinition.ContactType type) {
		int count = 0;;
		foreach (ContactDefinition c in contactsList) {
			if (c.type == type)
				count ++;
		}
		return count;
	}

	void Update() {
		if (markForSave) { 
			SaveContactsList(savePath);
			markForSave = false;
		}
	}

#region Quest Scripted Event calls
	public static void addContact(pellaNo.Manager. QuestEventData eventData) {
		StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
		contactManager.AddContact(gtVariableTable.GetValue(eventData.eventParams[0]), System.Int32.Parse(eventData.eventParams[1]), true);
	}
	public static void addContactSilent(pellaNo.Manager. QuestEventData eventData) {
		StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
		contactManager.AddContact(gtVariableTable.GetValue(eventData.eventParams[0]), System.Int32.Parse(eventData.eventParams[1]), false);
	}
	public static void addContactForced(pellaNo.Manager. QuestEventData eventData) {
		StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
		if (contactManager.ContactListFull()) {
			contactManager.IncreaseContactsListSize(1);
		}
		contactManager.AddContact(gtVariableTable.GetValue(eventData.eventParams[0]), System.Int32.Parse(eventData.eventParams[1]), false);
	}
	public static void addContactByIndexForced(pellaNo.Manager. QuestEventData eventData) {
		StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
		if (contactManager.ContactListFull()) {
			contactManager.IncreaseContactsListSize(1);
		}
		contactManager.AddContact(System.Int32.Parse(eventData.eventParams[0]), System.Int32.Parse(eventData.eventParams[1]), false);
	}
	public static void manageContacts(pellaNo.Manager. QuestEventData eventData) {
		GameObject.Find("SceneHudCanvas/BottomHudObject").GetComponent<StarBottomRightHud>().OnContactsButtonClicked(1);
	}
	public static void breakupRelationship(pellaNo.Manager. QuestEventData eventData) {
		StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
		ContactDefinition contactDef = contactManager.FindContact(gtVariableTable.GetValue(eventData.eventParams[0]));
		if (contactDef != null) {
			contactDef.broken = true;
		}
	}
	public static void restoreRelationship(pellaNo.Manager. QuestEventData eventData) {
		StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
		ContactDefinition contactDef = contactManager.FindContact(gtVariableTable.GetValue(eventData.eventParams[0]));
		if (contactDef != null) {
			contactDef.broken = false;
		}
	}
	public static void restoreDeletedRelationship(pellaNo.Manager. QuestEventData eventData) {
		StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
		int npcIndex = gtVariableTable.GetValue(eventData.eventParams[0]);
		ContactDefinition contactDef = contactManager.FindContact(npcIndex);
		if (contactDef != null) {
			contactDef.broken = false;
		} else {
			contactManager.RestoreDeletedContact (npcIndex);
		}
	}
	
	#endregion
}
