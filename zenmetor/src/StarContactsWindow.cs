/*
 * Drives a scrolling contacts panel with three tabs (NPC contacts, friends and inbox messages) and
 * a side display window that previews the selected row's avatar and offers gift, call, hurry,
 * delete and buy-slot actions. Opening runs CreateContactsWindow, then ChangeTabs, then
 * CreateContactsList, which clears the rows and sets createList. Update then fills the list across
 * frames: NPCs four at a time, friends and messages once per opening. It also hides rows scrolled
 * far out of view. Rows are children of contactsList stacked by AddEntry, and selection, deletion
 * and purchases all find rows by child index, so entryNumber and child order must stay in step.
 * Closing is ChangeTabs(None), which shrinks the window to zero scale.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using pellaNo;
using pellaNo.Serialization;
using pellaNo.Collections;
using System.Collections.Generic;
using pellaNo.Manager;
using pellaNo.UI;
using pellaNo.Objects;
using pellaNo.GameSystems;
using pellaNo.Social;

public class StarContactsWindow : gtUIObject
{
    /// <summary>
    /// Number of NPC rows Update adds per frame. With 10 contacts the ranges are 0-4, 4-8, then
    /// 8-12 clamped to 10, so the list fills over three frames.
    /// </summary>
    private const int chunkSize = 4;

    /// <summary>
    /// Row prefabs cloned by AddEntry. The empty and increase prefabs mark free contact slots and
    /// the buy-a-slot row, and they are only added in the None and Gift contexts.
    /// </summary>
    public StarHudContactsListEntry npcContactPrefab;
    public StarHudContactsFacebookListEntry facebookFriendContactPrefab;
    public StarHudInboxMessageListEntry inboxMessagePrefab;
    public StarHudContactsListEntry emptyContactPrefab;
    public StarHudContactsListEntry increaseContactPrefab;

    /// <summary>
    /// contactsList holds the row children and is moved for scrolling. contactsListMask carries the
    /// ScrollRect. displayWindow's children are addressed by index elsewhere: 0 is the avatar
    /// holder, 2 is toggled by the gift branches, 3 holds the unavailable timer and 4 is toggled by
    /// the delete and invite checks.
    /// </summary>
    public GameObject contactsList;
    public GameObject contactsListMask;
    public GameObject displayWindow;
    public GameObject defaultFacebookMessage;
    public GameObject deleteContactPopup;
    public GameObject confirmAddContactPopup;
    public GameObject failedAddContactPopup;

    /// <summary>
    /// Tab i is matched to TabType value i + 1, so the order must be NPCs, Friends, Messages.
    /// titles runs in parallel as localisation keys.
    /// </summary>
    public List<StarHudListTab> tabs;
    public Sprite selectedBorder;
    public Sprite unselectedBorder;

    /// <summary>
    /// The numeric values matter: ChangeTabs and CreateContactsWindow take the tab as an int and
    /// compare it with list positions.
    /// </summary>
    public enum TabType
    {
        None = 0,
        NPCs = 1,
        Friends = 2,
        Messages = 3
    }

    /// <summary>
    /// Chosen by the caller of CreateContactsWindow. None and Gift show every contact plus the
    /// empty and buy-slot rows. The call contexts drop contacts rejected by ExcludeContact and
    /// change which buttons the display window shows.
    /// </summary>
    public enum Context
    {
        None = 0,
        Gift = 1, 
        CallProject = 2,
        CallDate = 3,
        CallParty = 4
    }

    private Context context;
    public Text titleText;
    public Text rankingText;
    public string[] titles;

    private RectTransform contactsListRectTransform;

    /// <summary>
    /// None means the window is closed. CreateContactsList only rebuilds when the requested tab
    /// differs from this.
    /// </summary>
    private TabType currentTabType = TabType.None;
    /// <summary>
    /// Child index of the selected row, or -1 when nothing is selected. SetSelectedEntry is the one
    /// place that should change it, so the old row gets unselected.
    /// </summary>
    int selectedEntry = -1;
    /// <summary>
    /// Count of rows placed by AddEntry. It sets each new row's vertical slot and the content
    /// height, and deletions decrement it.
    /// </summary>
    private int numberOfEntries = 0;

    public GameObject noFriendsGroup;
    private readonly Color unselectedColor = new Color(0.101960786f, 0.101960786f, 0.101960786f, 1.0f);
    private readonly Color selectedColor = new Color(0.2f, 0.2f, 0.2f, 1.0f);
    public GameObject noInboxMessagesGroup;
    /// <summary>
    /// Reset to zero when a Facebook friend list arrives.
    /// </summary>
    private int facebookFriendFetchFailedCount = 0;
    /// <summary>
    /// Handle of the running avatar loader, kept so a newer selection can stop the old one before
    /// starting another.
    /// </summary>
    private Coroutine facebookFriendAvatarCoroutine;
    public FriendCodeEntryWindow friendCodeEntryWindow;
    public StarBottomRightHud bottomRightHUD;
    /// <summary>
    /// Anchor object name copied into guests created by OnCallContactClicked. The non-date path
    /// looks it up with GameObject.Find. ClearEntries empties it, so SetAnchor has to be called
    /// after the window opens.
    /// </summary>
    string anchor;

    /// <summary>
    /// Resets the list to an empty, unscrolled state before a tab is built or the window closes.
    /// Deselecting comes first because SetSelectedEntry reads the old row by child index, which
    /// must still exist.
    /// </summary>
    public void ClearEntries()
    {
        SetSelectedEntry(-1);
        // Unity's Destroy is deferred to the end of the frame, so childCount does not drop while
        // this loop runs and every child is reached.
        for ( int i = 0; i < contactsListRectTransform.childCount; i += 1 )
        {
            UnityEngine.Object.Destroy( contactsListRectTransform.GetChild( i ).gameObject );
        }

        // The per-tab load flags are cleared so Update will fetch friends and messages again the
        // next time their tab opens.
        numberOfEntries = 0;
        gotInboxMessages = 0;
        gotFriends = 0;

        defaultFacebookMessage.SetActive(false);

        listCreationIndex = 0;

        // Scrolling is turned off and the content snapped to the top. CreateContactsList turns it
        // back on once a real tab is set.
        contactsListMask.GetComponent<ScrollRect>().enabled = false;
        contactsListMask.GetComponent<ScrollRect>().velocity = new Vector2( 0, 0 );
        contactsListRectTransform.anchoredPosition = new Vector2( contactsListRectTransform.anchoredPosition.x, 0 );

        // Hides every display window child except the last two.
        for ( int i = 0; i < displayWindow.transform.childCount - 2; ++i )
        {
            displayWindow.transform.GetChild( i ).gameObject.SetActive( false );
        }


        anchor = string.Empty;
    }

    /// <summary>
    /// Opens the window on a tab, or acts as a toggle: asking again for the tab already shown
    /// closes it through ChangeTabs(0). Only a transition from closed to open closes other input
    /// windows. Every non-toggle call registers Close with the back-key stack.
    /// </summary>
    public void CreateContactsWindow(Context newContext, int type = (int)TabType.NPCs)
    {
        context = newContext;

        if(currentTabType == (TabType)type)
        {
            ChangeTabs(0);
        }
        else
        {
            if(currentTabType == TabType.None && type != (int)TabType.None)
            {
                GetComponent<StarInputHandlerWindow>().CloseOtherWindows();
            }

            ChangeTabs(type);

            BackKeyManager.Instance.AddToStack(gameObject, Close);
        }
    }

    /// <summary>
    /// The friend-code window is closed first so it does not outlive the panel. The inbox flag is
    /// cleared so messages load fresh next time, and the back-key entry pushed by
    /// CreateContactsWindow is removed.
    /// </summary>
    public void Close()
    {
        if (friendCodeEntryWindow != null)
        {
            this.friendCodeEntryWindow.CloseFriendEntryWindow();
        }
        gotInboxMessages = 0;
        ChangeTabs((int)TabType.None);
        BackKeyManager.Instance.RemoveFromStack(this.gameObject);
    }

    /// <summary>
    /// The empty-state groups are hidden before the list is rebuilt, so only the new tab's loader
    /// can show them again. A type of 0 matches no tab, so every tab is unselected and the title
    /// keeps its old text.
    /// </summary>
    public void ChangeTabs(int type)
    {
        Safe.SetActive( this.noInboxMessagesGroup, false );
        Safe.SetActive( this.noFriendsGroup, false );

        // Example: type 2 (Friends) selects tabs[1] with titles[1] and unselects tabs[0] and
        // tabs[2].
        for (int i = 0; i < tabs.Count; ++i)
        {
            if (type == (i + 1))
            {
                titleText.text = titles[i].GetString();
                tabs[i].SelectTab(true);
            }
            else
            {
                tabs[i].UnselectTab(true);
            }
        }

        CreateContactsList((TabType)type);
    }

    /// <summary>
    /// createList is the work queue read by Update. It equals the tab still being filled and
    /// becomes None once NPC chunking ends. gotFriends and gotInboxMessages are 0/1 flags so those
    /// tabs load once per opening. listCreationIndex is the next NPC position to add.
    /// </summary>
    TabType createList = TabType.None;
    int gotFriends = 0;
    int gotInboxMessages = 0;
    private int listCreationIndex;

    /// <summary>
    /// Does nothing when the tab is unchanged, so repeated clicks do not rebuild or reload.
    /// </summary>
    void CreateContactsList(TabType type)
    {
        if(currentTabType == type)
        {
            return;
        }

        // The HUD camera flag is raised when opening from closed and lowered again below if the
        // new tab is None.
        if(currentTabType == TabType.None)
        {
            SceneCamera.Instance.isHudCamera = true;
        }

        ClearEntries();

        currentTabType = type;


        if (currentTabType == TabType.None)
        {
            SceneCamera.Instance.isHudCamera = false;
            // Closing is done by zero scale, not by deactivation, so Update keeps running on this
            // component.
            rectTransform.localScale = new Vector3(0, 0, 0);
        }
        else
            rectTransform.localScale = new Vector3(1, 1, 1);

        // Handing the type to createList makes Update start filling the list on the next frame
        // rather than now.
        createList = type;

        if (currentTabType != TabType.None)
        {
            contactsListMask.GetComponent<ScrollRect>().enabled = true;
            contactsListMask.GetComponent<ScrollRect>().velocity = new Vector2(0, 0);
            contactsListRectTransform.anchoredPosition = new Vector2(contactsListRectTransform.anchoredPosition.x, 0);
        }
    }

    /// <summary>
    /// Adds the contacts at sorted positions begin to end - 1. Update calls it repeatedly while
    /// createList is NPCs. The manager's list is copied and re-sorted on every chunk, so each chunk
    /// indexes the same ordering as long as the contacts do not change between frames.
    /// </summary>
    void AddNPCContacts(int begin, int end)
    {
        StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
        List<StarContactManager.ContactDefinition> fansList = new List<StarContactManager.ContactDefinition>(contactManager.contactsList);

        // CompareFans puts entries whose npcIndex is -1 last and orders the rest by fans, highest
        // first.
        fansList.Sort(CompareFans);

        // Reaching the end clamps the range and clears createList, which stops further chunks and
        // lets the buy-slot row be appended below.
        if (end >= fansList.Count)
        {
            end = fansList.Count;
            createList = TabType.None;
        }

        for (int i = begin; i < end; ++i)
        {
            // A None-type contact is an unused slot. It shows as an empty row only in the None and
            // Gift contexts and is skipped otherwise.
            if (fansList[i].type == StarContactManager.ContactDefinition.ContactType.None)
            {
                if (context == Context.None || context == Context.Gift)
                    AddEmptyContact();
                continue;
            }

            if (fansList[i].type != StarContactManager.ContactDefinition.ContactType.None)
            {
                // Exclusion applies only in the call contexts. When gifting or just browsing,
                // every filled contact is listed.
                if (ExcludeContact(fansList[i]) && context != Context.Gift && context != Context.None)
                    continue;

                StarHudContactsListEntry newEntry = AddNPCContact(fansList[i]);

                // The first NPC row added becomes the selection and fills the display window with
                // its preview.
                if (selectedEntry == -1)
                {
                    SetSelectedEntry(0);
                    // Display the character preview on the first entry
                    ShowDisplayWindowNPC(0);
                }
            }
        }

        if (end == fansList.Count)
        {
            if (context == Context.None || context == Context.Gift)
                AddIncreaseContact();
        }

        // Advances the window by one chunk. Example: begin 4 becomes 8 for the next frame, unless
        // creation finished, in which case the index resets to 0.
        begin += chunkSize;
        
        if (createList != TabType.None)
            listCreationIndex = begin;
        else
            listCreationIndex = 0;
    }

    /// <summary>
    /// Returns true when a contact should not be offered for a call. That happens when a guest
    /// named "npc_specific_" plus the contact's npcIndex already exists (e.g. "npc_specific_12" for
    /// npcIndex 12), or, in CallProject, when the NPC's profession is in neither the project
    /// platform's allowed list nor the "allowed_professions:any" list.
    /// </summary>
    bool ExcludeContact(StarContactManager.ContactDefinition contact)
    {
        for (int i = 0; i < StarPlayerInfo.Instance.m_Guests.Count; ++i)
        {
            if (StarPlayerInfo.Instance.m_Guests[i].entityName.Contains("npc_specific"))
            {
                if (StarPlayerInfo.Instance.m_Guests[i].entityName.Substring("npc_specific_".Length) == contact.npcIndex.ToString())
                    return true;
            }
        }

        if (this.context == Context.CallProject)
        {
            StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();
            ProjectInstance project = gtStaticComponent<ProjectManager>.Instance.CurrActiveProject;
            // Without an active project the profession rule is skipped and the contact is kept.
            if ( project == null ) return false ;

            // Platform-specific professions are checked first. The list may be missing, hence the
            // null check. A match anywhere keeps the contact.
            SList allowedList = pellaNo.gtVariableTable.ListManager.GetList ( gtHelpers.Hash( "allowed_professions:" + project.projectDef.platform ) );
            if ( allowedList != null )
            {
                for ( int i = 0; i < allowedList.numItems; ++i )
                {
                    if ( allowedList[ i ] == npcManager.npcList[ contact.npcIndex ].GetProfession() ) return false ;
                }
            }
            allowedList = pellaNo.gtVariableTable.ListManager.GetList ( gtHelpers.Hash( "allowed_professions:any" ) );
            for ( int i = 0; i < allowedList.numItems; ++i )
            {
                if ( allowedList[ i ] == npcManager.npcList[ contact.npcIndex ].GetProfession() ) return false ;
            }
            return true ;
        }

        return false;
    }

    /// <summary>
    /// Builds the friends tab. When Facebook is logged in, rows arrive later through
    /// OnFetchedFacebookFriends. Otherwise one row is added per local friend ID, skipping IDs
    /// already present as rows, and the clothing and base-info lookups that the avatar preview and
    /// gift button wait on are started.
    /// </summary>
    void AddFriendContacts()
    {
        if (ASocialManager.Instance.IsFacebookLoggedIn())
        {
            ASocialManager.Instance.GetFriendsWithApp(OnFetchedFacebookFriends);
        }
        else
        {
            for (int zenmetorIndex = 0; zenmetorIndex < StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs.Count; ++zenmetorIndex)
            {
                string zenmetorID = StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs[zenmetorIndex];
                
                bool found = false;
                for (int i = 0; i < contactsListRectTransform.childCount; ++i)
                {
                    StarHudContactsFacebookListEntry fbFriend = contactsListRectTransform.GetChild(i).gameObject.GetComponent<StarHudContactsFacebookListEntry>();
                    if (fbFriend.ZenmetorID == zenmetorID)
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    StarHudContactsFacebookListEntry newEntry = AddEntry<StarHudContactsFacebookListEntry>(facebookFriendContactPrefab);
                    newEntry.InitLocalFriend( zenmetorID, this.numberOfEntries - 1 );
                    newEntry.AddCallback( ETouchEvent_Type.Click, OnEntryClicked, newEntry );

                    // The first local friend is selected on creation, which starts its avatar
                    // preview.
                    if (zenmetorIndex == 0)
                        OnEntryClicked(newEntry);
                }
            }

            bool haveLocFriends = StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs.Count > 0;
            if(!haveLocFriends)
            {
                Safe.SetActive(noFriendsGroup, true);
            }

            StarClothingFindCurrentProcess.FindCurrentClothing(StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs);
            StarFindUserBaseInfoProcess.FindUserBaseInfo(StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs);
        }
    }

    /// <summary>
    /// Guarded by the flag so the per-frame call in Update only loads the inbox once per tab
    /// opening.
    /// </summary>
    void AddMessages()
    {
        if (gotInboxMessages == 0)
        {
            FetchInboxMessages();
        }
    }

    /// <summary>
    /// Clones a row prefab, starts it at once, parents it to the list and places it in the next
    /// vertical slot. Row n (counting from 1) sits at y = -(n - 1) * height, and the content grows
    /// to n * height. Example: with 80-unit rows the third row lands at -160 and the content
    /// becomes 240 tall.
    /// </summary>
    T AddEntry<T>(T prefab)
        where T : gtUIObject
    {
        T entry = UnityEngine.Object.Instantiate(prefab)as T ;
        entry.Start();

        entry.rectTransform.SetParent(contactsListRectTransform);
        entry.rectTransform.anchoredPosition = Vector2.zero;

        ++numberOfEntries;

        if (numberOfEntries > 0)
            entry.rectTransform.anchoredPosition = new Vector2(0, -1 * (numberOfEntries - 1) * entry.rectTransform.sizeDelta.y);

        contactsListRectTransform.sizeDelta = new Vector2(contactsListRectTransform.sizeDelta.x, numberOfEntries * entry.rectTransform.sizeDelta.y);

        entry.rectTransform.localScale = new Vector2(1, 1);

        return entry;
    }

    /// <summary>
    /// Fills an NPC row from the NPC manager. It records the row's child position (entryNumber),
    /// its index in the manager's contacts list (contactListNumber) and how long until the contact
    /// is free again (unavailableSeconds). The other handlers read these fields rather than the
    /// sorted order.
    /// </summary>
    StarHudContactsListEntry AddNPCContact(StarContactManager.ContactDefinition contact)
    {
        StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();

        StarHudContactsListEntry newEntry = AddEntry<StarHudContactsListEntry>( npcContactPrefab );

        StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();

        int npcIndex = contact.npcIndex;

        newEntry.SetName(npcManager.npcList[npcIndex].GetFullName());
        newEntry.SetProfession(npcManager.npcList[npcIndex].GetProfession());
        newEntry.SetFans(npcManager.npcList[npcIndex].GetFansString(false));
        newEntry.SetStyle(npcManager.npcList[npcIndex].style);
        newEntry.entryNumber = numberOfEntries - 1;
        newEntry.contactListNumber = contactManager.FindContactIndex(contact.npcIndex);
        newEntry.unavailableSeconds = contactManager.TimeUntilContactIsAvailable(newEntry.contactListNumber);
        newEntry.AddCallback(ETouchEvent_Type.Click, OnEntryClicked, newEntry);

        newEntry.SetRelationshipValue(contact);

        newEntry.npcIndex = npcIndex;
        return newEntry;
    }

    StarHudContactsListEntry AddEmptyContact()
    {
        StarHudContactsListEntry newEntry = AddEntry<StarHudContactsListEntry>( emptyContactPrefab );
        return newEntry;
    }

    /// <summary>
    /// Inserts an empty slot just above the buy-slot row, which must be the last child. That row is
    /// detached, the empty row is added at slot numberOfEntries - 2, and the buy-slot row is
    /// reattached and moved to the last slot with its price text refreshed. Example: five contacts
    /// plus buy row gives 7 entries after the add, with the empty row at -5h and the buy row at
    /// -6h.
    /// </summary>
    void AddEmptyToEnd()
    {
        Transform amountIncrease = contactsListRectTransform.GetChild( contactsListRectTransform.childCount - 1 );
        amountIncrease.SetParent(null);

        StarHudContactsListEntry newEntry = AddEmptyContact();
        newEntry.rectTransform.anchoredPosition = new Vector2(0, -1 * (numberOfEntries - 2) * newEntry.rectTransform.sizeDelta.y);

        amountIncrease.SetParent(contactsListRectTransform);
        // The price label is reached by fixed child indices inside the buy-slot row prefab, so
        // those indices must match the prefab.
        amountIncrease.transform.GetChild(5).GetChild(1).GetComponent<Text>().text = "" + GetCostToAddContactSlot().costValue;
        
        contactsListRectTransform.GetChild(contactsListRectTransform.childCount - 1).GetComponent<StarHudContactsListEntry>().rectTransform.anchoredPosition = new Vector2(0, -1 * (numberOfEntries - 1) * newEntry.rectTransform.sizeDelta.y);
    }

    /// <summary>
    /// Appends the buy-slot row showing the current slot price. Clicking it goes through
    /// OnAddContactSlotClicked.
    /// </summary>
    StarHudContactsListEntry AddIncreaseContact()
    {
        StarHudContactsListEntry newEntry = AddEntry<StarHudContactsListEntry>( increaseContactPrefab );
        newEntry.addContactSlotPriceText.SetText(GetCostToAddContactSlot().costValue + " " + "general_get".GetStringWithFailedLoc());
        newEntry.AddCallback(ETouchEvent_Type.Click, OnAddContactSlotClicked, newEntry);
        return newEntry;
    }

    /// <summary>
    /// Splits friends into Facebook friends and local friends whose Zenmetor ID maps to no Facebook
    /// friend. Local rows are added at once. Each Facebook friend gets a coroutine that adds its
    /// row after ID lookup finishes. The empty-state group appears only when both sets are empty.
    /// </summary>
    void OnFetchedFacebookFriends(List<gtFacebook.SFacebookUser> facebookFriends)
    {
        this.facebookFriendFetchFailedCount = 0;
        List<string> localFriends = new List<string>();

        foreach (string friendZenmetorID in StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs)
        {
            bool found = facebookFriends.Exists(x => StarFindIDProcess.GetZenmetorID(x.userID) == friendZenmetorID);
            if (found)
                continue;
            
            localFriends.Add(friendZenmetorID);
        }

        bool haveFacebookFriends = facebookFriends.Count > 0;
        bool haveLocFriends = localFriends.Count > 0;

        if(!haveLocFriends && !haveFacebookFriends)
        {
            Safe.SetActive(noFriendsGroup, true);
        }

        // The empty-state decision above is still made when no friend prefab is assigned, but no
        // rows are built.
        if (facebookFriendContactPrefab == null)
            return;
        
        for (int i = 0; i < localFriends.Count; ++i)
        {
            string friendZenmetorID = localFriends[i];

            bool found = facebookFriends.Exists(x => x.userID == friendZenmetorID);
            if(found)
            {
                continue;
            }
            StarHudContactsFacebookListEntry newEntry = AddEntry<StarHudContactsFacebookListEntry>( facebookFriendContactPrefab );
            newEntry.InitLocalFriend( friendZenmetorID, this.numberOfEntries - 1 );

            newEntry.AddCallback( ETouchEvent_Type.Click, OnEntryClicked, newEntry );

            // Selects the first local friend right away, starting its preview.
            if (i == 0)
                OnEntryClicked(newEntry);
        }

        foreach ( gtFacebook.SFacebookUser fbFriend in facebookFriends )
        {
            StartCoroutine(WaitForFacebookFriendZenmetorDataSyncAndThenAddFriendContact(fbFriend.userID, fbFriend.name));
        }

    }

    /// <summary>
    /// Waits a frame at a time until the Facebook-to-Zenmetor ID lookup reports Done. Friends with
    /// no Zenmetor ID get no row. A row that ends up as the only child is selected automatically,
    /// so a list of only Facebook friends still opens with a preview.
    /// </summary>
    System.Collections.IEnumerator WaitForFacebookFriendZenmetorDataSyncAndThenAddFriendContact(string facebookUserID, string realName)
    {
        while (StarFindIDProcess.ProcessStatus != StarFindIDProcess.Status.Done)
        {
            yield return null;
        }
        string zenmetorID = StarFindIDProcess.GetZenmetorID(facebookUserID);

        if (string.IsNullOrEmpty(zenmetorID))
            yield break;

        StarHudContactsFacebookListEntry newFacebookEntry = AddEntry<StarHudContactsFacebookListEntry>(facebookFriendContactPrefab);
        newFacebookEntry.InitFacebookFriend( facebookUserID, realName, this.numberOfEntries - 1 );
        newFacebookEntry.AddCallback( ETouchEvent_Type.Click, OnEntryClicked, newFacebookEntry );

        if(this.contactsListRectTransform.childCount == 1)
        {
            OnEntryClicked(newFacebookEntry);
        }
    }

    /// <summary>
    /// Adds one inbox row. scrollListIndex is its position among messages and is decremented by
    /// DeleteContact as rows above it are removed.
    /// </summary>
    void AddMessage(InboxMessage webMsg, int scrollListIndex)
    {

        if (this.inboxMessagePrefab == null)
            return;
        StarHudInboxMessageListEntry newEntry = AddEntry<StarHudInboxMessageListEntry>(inboxMessagePrefab);
        newEntry.Init(webMsg, scrollListIndex);
        newEntry.AddCallback( ETouchEvent_Type.Click, OnEntryClicked, newEntry );
    }

    public void SetAnchor(string newAnchor)
    {
        anchor = newAnchor;
    }

    /// <summary>
    /// After the manager deletes a contact, its list indices can shift. This re-derives each NPC
    /// row's contactListNumber from its npcIndex so the call, gift and hurry handlers look up the
    /// right entry.
    /// </summary>
    void RefreshContactListNumbers()
    {
        if(currentTabType == TabType.NPCs)
        {
            StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
            for(int i = 0; i < contactsListRectTransform.childCount; i++)
            {
                StarHudContactsListEntry contactNumber = contactsListRectTransform.GetChild(i).GetComponent<StarHudContactsListEntry>();
                contactNumber.contactListNumber = contactManager.FindContactIndex(contactNumber.npcIndex);
            }
        }
    }

    /// <summary>
    /// Click callback. The row itself was registered as the event's user data. The timing profile
    /// started here is stopped in the overload below.
    /// </summary>
    void OnEntryClicked(gtEvent e)
    {
        StarProfileManager.StartProfile("ContactsWindowSetSelectedEntry", "time to SetSelectedEntry");

        StarHudContactsListEntry hudContactData = (StarHudContactsListEntry)e.UserData;

        OnEntryClicked(hudContactData);
    }

    /// <summary>
    /// Selects the row by its stored entryNumber, then shows either the friend preview or the NPC
    /// preview depending on the row's concrete type.
    /// </summary>
    void OnEntryClicked(StarHudContactsListEntry hudContactData)
    {
        int newSelectedEntry = hudContactData.entryNumber;
        SetSelectedEntry(newSelectedEntry);
        StarProfileManager.StopProfile("ContactsWindowSetSelectedEntry");

        StarProfileManager.StartProfile("ContactsWindowShowDisplayWindow", "time to ShowDisplayWindow");
        if (hudContactData is StarHudContactsFacebookListEntry)
        {
            ShowDisplayWindowFacebookFriend((StarHudContactsFacebookListEntry)hudContactData);
        }
        else
        {
            ShowDisplayWindowNPC(newSelectedEntry);
        }
        StarProfileManager.StopProfile("ContactsWindowShowDisplayWindow");
    }

    /// <summary>
    /// Asks for confirmation. Only the yes button reaches DeleteContact, for the currently selected
    /// row.
    /// </summary>
    public void OnDeleteContactClicked()
    {
        gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton ( "delete_contact_title".GetString(), "delete_contact_body".GetString(), "general_no".GetString(), "general_yes".GetString(), OnCancelDeleteContactClicked, OnConfirmDeleteContactClicked ) ;
        gtStaticComponent<StarDialogManager>.Instance.Show();
    }

    public void OnConfirmDeleteContactClicked(object unused)
    {
        DeleteContact(selectedEntry);
        gtStaticComponent<StarDialogManager>.Instance.Hide();
    }

    public void OnCancelDeleteContactClicked(object unused)
    {
        gtStaticComponent<StarDialogManager>.Instance.Hide();
    }

    /// <summary>
    /// Removes the row at child index index. NPC contacts are deleted from the manager at once and
    /// replaced by an empty slot, so the slot count stays the same. Friends are removed only after
    /// the server confirms, and isDeletingFriend blocks a second request while one is pending.
    /// Messages are only removed from the list here. Every path ends by deselecting and renumbering
    /// contacts.
    /// </summary>
    public void DeleteContact(int index)
    {
        if(currentTabType == TabType.NPCs)
        {
            StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
            
            // The manager index comes from the row, because rows are sorted by fans and child
            // order does not match the manager's order.
            int contactListIndex = contactsListRectTransform.GetChild(index).GetComponent<StarHudContactsListEntry>().contactListNumber;

            contactManager.DeleteContact(contactListIndex);
            
            UnityEngine.Object.Destroy(contactsListRectTransform.GetChild(index).gameObject);
            numberOfEntries--;

            for (int i = index; i < contactsListRectTransform.childCount - 1; i++)
            {
                RectTransform rt = contactsListRectTransform.GetChild(i).GetComponent<RectTransform>();
                rt.anchoredPosition = new Vector2(0, -1 * (i - 1) * rt.sizeDelta.y);
                rt.gameObject.GetComponent<StarHudContactsListEntry>().entryNumber--;
            }

            AddEmptyToEnd();
        }
        else if (currentTabType == TabType.Friends)
        {
            if(!isDeletingFriend)
            {
                isDeletingFriend = true;
                StarHudContactsFacebookListEntry entry = contactsListRectTransform.GetChild(index).GetComponent<StarHudContactsFacebookListEntry>();
                if ( entry != null && !string.IsNullOrEmpty( entry.ZenmetorID ) )
                {
                    // Sends a delete-friend notice. The success callback updates local friend data
                    // and the list. The failure callback only reports the error and clears the
                    // pending flag.
                    StarNoticeProcess.NotificationFriendInvite( entry.ZenmetorID,  AppProtos.SourceType.DELETE_REQUEST, delegate(RestNotice restNotice) 
                        {
                            isDeletingFriend = false;
                            StarPlayerInfo.Instance.RemoveFriend( entry.ZenmetorID );
                            gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog ( "general_removefriend_done_title".GetString(), "general_removefriend_done_body_success".GetString() ) ;
                            gtStaticComponent<StarDialogManager>.Instance.Show();

                            //try and update UI manually
                            UnityEngine.Object.Destroy(contactsListRectTransform.GetChild(index).gameObject);
                            numberOfEntries--;

                            // Rows after the removed one move up a slot. Example: removing index 1
                            // puts child 2 at y = -1 * height and lowers its entryNumber from 2 to
                            // 1.
                            for (int i = index + 1; i < contactsListRectTransform.childCount; i++)
                            {
                                Transform curObject = contactsListRectTransform.GetChild(i);
                                RectTransform rt = curObject.GetComponent<RectTransform>();
                                rt.anchoredPosition = new Vector2(0, -1 * (i - 1) * rt.sizeDelta.y);
                                curObject.GetComponent<StarHudContactsListEntry>().entryNumber--;
                            }
                            // The selection is dropped here too, because this callback runs after
                            // the rest of DeleteContact has already returned.
                            selectedEntry = -1;
                        }, 
                        delegate(AppProtos.Error error) 
                        {
                            isDeletingFriend = false;
                            gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog ( "general_removefriend_done_title".GetString(), "general_removefriend_done_body_fail".GetString() ) ;
                            gtStaticComponent<StarDialogManager>.Instance.Show();
                        }, 
                        true );
                }
            }
        }
        else if (currentTabType == TabType.Messages)
        {
            UnityEngine.Object.Destroy(contactsListRectTransform.GetChild(index).gameObject);
            numberOfEntries--;

            for (int i = index + 1; i < contactsListRectTransform.childCount; i++)
            {
                Transform curObject = contactsListRectTransform.GetChild(i);
                RectTransform rt = curObject.GetComponent<RectTransform>();
                rt.anchoredPosition = new Vector2(0, -1 * (i - 1) * rt.sizeDelta.y);
                StarHudInboxMessageListEntry inboxScript = curObject.GetComponent<StarHudInboxMessageListEntry>();
                inboxScript.scrollListIndex--;
            }

            // The empty-inbox group is shown based on the inbox data, not on the row count.
            if (NetworkManager.Instance.userInfo.userInbox.Count == 0)
            {
                Safe.SetActive(noInboxMessagesGroup, true);
            }
        }

        // Refreshes the notification badges on the bottom-right HUD, which may reflect the removed
        // inbox item or contact.
        if (bottomRightHUD != null)
            bottomRightHUD.UpdateNotifications();

        this.SetSelectedEntry(-1);
        RefreshContactListNumbers();
    }

    /// <summary>
    /// Opens the store for the selected contact unless gifting is banned. For a friend it returns
    /// quietly until clothing and base info have loaded, the same checks Update uses to show the
    /// gift button. Outside the NPC and friend tabs the store opens without a target.
    /// </summary>
    public void OnGiftContactClicked()
    {
        if(StarGameManager.Instance.giftBan)
        {
            gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty,string.Format("%temporary_ban_string%".FillInString(), "%general_gift%".FillInString()),"%general_okay%".FillInString());
            gtStaticComponent<StarDialogManager>.Instance.Show();
        }
        else
        {
            if (currentTabType == TabType.NPCs || currentTabType == TabType.Friends)
            {
                GameObject contactObject = contactsListRectTransform.GetChild(selectedEntry).gameObject;

                if (currentTabType == TabType.NPCs)
                {
                    StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
                    // The NPC index comes from the manager entry that the row points at, not from
                    // the row's own npcIndex field.
                    int npcIndex = contactManager.contactsList[contactObject.GetComponent<StarHudContactsListEntry>().contactListNumber].npcIndex;

                    StarGameManager.Instance.m_storeType = StarGameManager.EStoreType.NPC;
                    StarGameManager.Instance.m_storeCharacterIndex = npcIndex;

                }
                else
                {
                    StarHudContactsFacebookListEntry entry = contactObject.GetComponent<StarHudContactsFacebookListEntry>();

                    if (!StarClothingFindCurrentProcess.HaveClothes(entry.ZenmetorID))
                        return;

                    if (!StarClothingFindCurrentProcess.HaveAllClothes(entry.ZenmetorID))
                        return;

                    if ( StarFindUserBaseInfoProcess.GetUserBaseInfo( entry.ZenmetorID ) == null ) return;
                    
                    StarGameManager.Instance.m_storeType = StarGameManager.EStoreType.Friend;
                    StarGameManager.Instance.m_storeFriendZenmetorId = entry.ZenmetorID;
                }
            }

            gtGameManager.StartSceneTransition( "store" );
        }
    }
    
    /// <summary>
    /// Invites the selected NPC. In CallDate a project is chosen by contact type: date for
    /// Romantic, hangout for Professional, and any other type returns without doing anything. The
    /// project is created, begun and set as next. Other contexts put the contact on cooldown
    /// instead. In both cases a guest entry is then recorded, and ExcludeContact later reads it to
    /// hide this NPC from further calls.
    /// </summary>
    public void OnCallContactClicked()
    {
        ProjectInstance newProject = null;

        StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
        GameObject contactObject = contactsListRectTransform.GetChild(selectedEntry).gameObject;

        if (context == Context.CallDate)
        {
            SProjectDef projectDef;
            if ( contactManager.contactsList[ contactObject.GetComponent<StarHudContactsListEntry>().contactListNumber ].type == StarContactManager.ContactDefinition.ContactType.Romantic )
            {
                projectDef = gtStaticComponent<ProjectManager>.Instance.GetProjectDefByName ( gtHelpers.Hash( "date_" + Application.loadedLevelName ) ) ;
            }
            else if ( contactManager.contactsList[ contactObject.GetComponent<StarHudContactsListEntry>().contactListNumber ].type == StarContactManager.ContactDefinition.ContactType.Professional )
            {
                projectDef = gtStaticComponent<ProjectManager>.Instance.GetProjectDefByName ( gtHelpers.Hash( "hangout_" + Application.loadedLevelName ) ) ;
            }
            else
            {
                return ;
            }
            
            newProject = gtStaticComponent<ProjectManager>.Instance.CreateProjectInstance ( projectDef, null, 0.0f ) ;
            gtStaticComponent<ProjectManager>.Instance.BeginProject ( newProject ) ;
            gtStaticComponent<ProjectManager>.Instance.SetNextProjectID ( newProject.projectDef.nameHash ) ;
        }
        else
        {
            contactManager.MakeContactUnavailable(contactObject.GetComponent<StarHudContactsListEntry>().contactListNumber);
        }

        int npcId = contactManager.contactsList[contactObject.GetComponent<StarHudContactsListEntry>().contactListNumber].npcIndex;
        
        StarPlayerInfo.InvitedGuest guest = new StarPlayerInfo.InvitedGuest();
        guest.entityName = "npc_specific_" + npcId;
        guest.location = gtHelpers.Hash( Application.loadedLevelName );
        guest.anchor = anchor;

        // Non-date calls attach the guest to the project that is already active.
        if (newProject == null)
        {
            guest.projectId = gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.basicData.uniqueId;
        }
        else
        {
            guest.projectId = newProject.basicData.uniqueId;
        }

        StarPlayerInfo.Instance.AddGuest(guest);

        // The window closes before the scene reloads (date) or before the anchor's invite button
        // is refreshed.
        ChangeTabs((int)TabType.None);

        if (context == Context.CallDate)
        {
            gtGameManager.StartSceneTransition(Application.loadedLevelName);
        }
        else
        {
            GameObject anchorObject = GameObject.Find(guest.anchor);
            anchorObject.transform.GetChild(0).GetComponent<StarProjectInviteButton>().Initialize();
            gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();
        }
    }

    /// <summary>
    /// Computes the premium cost to end the selected contact's cooldown from two parallel config
    /// lists. Full tiers are paid while the remaining seconds cover a tier's time, and the first
    /// partial tier is charged in proportion, then the loop stops. With times 3600, 7200, costs 5,
    /// 8 and 5400 s left: the first tier adds 5 and leaves 1800, then 1800/7200 * 8 adds 2, so the
    /// total is 7. Time beyond every tier adds nothing more.
    /// </summary>
    public void OnHurryContactClicked()
    {
        SList times = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash("rush_costs:contacts_times"));
        SList costs = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash("rush_costs:contacts_costs"));

        float cost = 0;

        StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
        GameObject contactObject = contactsListRectTransform.GetChild(selectedEntry).gameObject;
        int time = contactObject.GetComponent<StarHudContactsListEntry>().unavailableSeconds;

        for (int i = 0; i < times.numItems; ++i)
        {
            if (time >= int.Parse(times[i]))
            {
                cost = cost + float.Parse(costs[i], System.Globalization.CultureInfo.InvariantCulture);
                time = time - int.Parse(times[i]);
            }
            else
            {
                cost = cost + (((float)time / (float)int.Parse(times[i])) * int.Parse(costs[i]));
                break;
            }
        }

        // The dialog shows and charges a whole number, so the partial-tier fraction is floored.
        cost = Mathf.Floor(cost);
        
        int npcIndex = contactManager.contactsList[contactObject.GetComponent<StarHudContactsListEntry>().contactListNumber].npcIndex;

        StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();

        "contacts_rush_title".SetString(npcManager.npcList[npcIndex].GetFullName());
        "contacts_rush_cost".SetString(cost.ToString());
        // The floored cost travels as the dialog's data and comes back to AcceptDialog as its
        // argument.
        gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton("general_contact_rush_title".GetString(), "%general_contact_rush_body%".FillInString(), "general_cancel".GetString(), "general_okay".GetString(), CloseDialog, AcceptDialog, (int)cost);
        gtStaticComponent<StarDialogManager>.Instance.Show();
    }

    /// <summary>
    /// Spends the rush cost only if the player can afford it. The dialog hides either way. The
    /// contact becomes available only in the purchase callback, once the spend reports success.
    /// </summary>
    public void AcceptDialog(object data)
    {
        if (StarPlayerInfo.Instance.CheckCost(gtHelpers.Hash("prem"), (int)data))
        {
            StarPlayerInfo.Instance.SpendCost(gtHelpers.Hash("prem"), (int)data, onPurchaseRushCallback, "prem" + data.ToString());

            StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
            GameObject contactObject = contactsListRectTransform.GetChild(selectedEntry).gameObject;
            int npcId = contactManager.contactsList[contactObject.GetComponent<StarHudContactsListEntry>().contactListNumber].npcIndex;
            StarAnalyticsEvents.SinkEvent("prem", "rush_npc", "rush_npc", "npc_" + npcId, (int)data, "self");
        }
        gtStaticComponent<StarDialogManager>.Instance.Hide();
    }

    /// <summary>
    /// Ends the cooldown, re-reads the remaining time into the row and redraws the preview, which
    /// switches the timer back to the call button. It relies on selectedEntry still being the row
    /// that was rushed.
    /// </summary>
    void onPurchaseRushCallback(bool successful, object callbackData)
    {
        if (successful)
        {
            StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
            GameObject contactObject = contactsListRectTransform.GetChild(selectedEntry).gameObject;
            contactManager.MakeContactAvailable(contactObject.GetComponent<StarHudContactsListEntry>().contactListNumber);
            contactObject.GetComponent<StarHudContactsListEntry>().unavailableSeconds = contactManager.TimeUntilContactIsAvailable(contactObject.GetComponent<StarHudContactsListEntry>().contactListNumber);
            this.ShowDisplayWindowNPC(selectedEntry);
        }
    }

    public void CloseDialog(object data)
    {
        gtStaticComponent<StarDialogManager>.Instance.Hide();
    }

    public void OnGamecenterSigninClicked()
    {
    }

    public void OnFacebookSigninClicked()
    {
    }

    public void OnInviteFriendsClicked()
    {
        if (this.friendCodeEntryWindow != null)
        {
            this.friendCodeEntryWindow.OpenFriendEntryWindow();
        }
    }

    /// <summary>
    /// Picks the price of the next slot from the config list by how many slots were already bought,
    /// clamped to the last price. Example: with 3 prices and 5 slots bought the index is 2, so
    /// every slot past the list costs the last price.
    /// </summary>
    ChatCostItem GetCostToAddContactSlot()
    {
        int slotCostListSize = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash("contact_slot_costs:costs")).numItems;

        int bought = Mathf.Min(slotCostListSize - 1, StarGameManager.Instance.GetComponent<StarContactManager>().GetBoughtContactSlots());

        int cost = int.Parse(pellaNo.gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("contact_slot_costs:costs"), bought));

        return new ChatCostItem("prem", cost);
    }

    /// <summary>
    /// Confirmation is offered only when the player can afford the slot. Otherwise the click does
    /// nothing here.
    /// </summary>
    void OnAddContactSlotClicked(gtEvent e)
    {
        ChatCostItem slotCost = GetCostToAddContactSlot();

        if (StarPlayerInfo.Instance.CheckCost(slotCost))
        {
            "contact_slot_cost".SetString(slotCost.ToString());
            gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton("add_contactslot_title".GetString(), "%add_contactslot_body%".FillInString(), "general_no".GetString(), "general_yes".GetString(), OnCancelAddContactSlotClicked, OnConfirmedAddContactSlotClicked, slotCost);
            gtStaticComponent<StarDialogManager>.Instance.Show();
        }
    }

    /// <summary>
    /// The dialog data is type-checked before use. Spending is asynchronous, and the slot is
    /// granted in onPurchaseContactSlotCallback.
    /// </summary>
    public void OnConfirmedAddContactSlotClicked(object slotCost)
    {
        if (slotCost is ChatCostItem)
        {
            ChatCostItem cost = slotCost as ChatCostItem;
            StarPlayerInfo.Instance.SpendCost(gtHelpers.Hash(cost.costName), cost.costValue, onPurchaseContactSlotCallback, cost.costName + cost.costValue.ToString());
            StarAnalyticsEvents.SinkEvent("prem", "contact_slot", "contact_slot", "contact_slot", cost.costValue, "self");
        }
    }

    /// <summary>
    /// On success the manager gains one slot and an empty row is inserted above the buy-slot row,
    /// which is then placed in the last position again.
    /// </summary>
    void onPurchaseContactSlotCallback(bool successful, object callbackData)
    {
        if (successful)
        {
            StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
            contactManager.IncreaseContactsListSize(1, true);
            AddEmptyToEnd();
            gtStaticComponent<StarDialogManager>.Instance.Hide();

            RectTransform rt = contactsListRectTransform.GetChild(contactsListRectTransform.childCount - 1).GetComponent<RectTransform>();
            rt.anchoredPosition = new Vector2(0, -1 * (numberOfEntries - 1) * rt.sizeDelta.y);
        }
    }

    public void OnFailedAddContactSlotClicked()
    {
        gtGameManager.StartSceneTransition("premium_store");
    }

    public void OnCancelAddContactSlotClicked(object unused)
    {
        gtStaticComponent<StarDialogManager>.Instance.Hide();
    }

    /// <summary>
    /// Moves the highlight from the old row to the new one by child index. An index of -1 hides the
    /// display window instead. Both rows must carry a StarHudContactsListEntry component, friend
    /// rows included.
    /// </summary>
    void SetSelectedEntry(int selectedIndex)
    {
        if(selectedEntry != -1)
        {
            contactsListRectTransform.GetChild(selectedEntry).gameObject.GetComponent<StarHudContactsListEntry>().SetUnselected();
        }

        if (selectedIndex != -1)
        {
            contactsListRectTransform.GetChild(selectedIndex).gameObject.GetComponent<StarHudContactsListEntry>().SetSelected();
        }
        else
        {
            this.HideDisplayWindow();
        }

        selectedEntry = selectedIndex;
    }

    /// <summary>
    /// Shows the friend preview. Child 4 is shown only for friends without a Facebook ID. Any
    /// running avatar loader is stopped before a new one starts, so a slow earlier load cannot
    /// overwrite the current friend.
    /// </summary>
    void ShowDisplayWindowFacebookFriend( StarHudContactsFacebookListEntry facebookFriendEntry )
    {
        displayWindow.SetActive(true);

        bool canShowFacebookInvite = string.IsNullOrEmpty(facebookFriendEntry.facebookID);
        displayWindow.transform.GetChild(4).gameObject.SetActive(canShowFacebookInvite);

        if (facebookFriendAvatarCoroutine != null)
            StopCoroutine(facebookFriendAvatarCoroutine);
        facebookFriendAvatarCoroutine = StartCoroutine(DisplayFacebookFriendAvatar(facebookFriendEntry));
    }

    /// <summary>
    /// Shows an NPC's avatar, fame rank and context buttons. Deletion is offered only when the
    /// config flag is 1, the NPC index is not 0, the contact is not excluded, and the window is not
    /// in a call context.
    /// </summary>
    void ShowDisplayWindowNPC(int selectedIndex)
    {
        StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();

        displayWindow.SetActive(true);

        DisplayNPCAvatar(selectedIndex);
        
        GameObject contactObject = contactsListRectTransform.GetChild(selectedIndex).gameObject;

        int unavailableSeconds = contactObject.GetComponent<StarHudContactsListEntry>().unavailableSeconds;

        if (pellaNo.gtVariableTable.GetValue(gtHelpers.Hash("delete_contacts_enabled")) == 1 && contactManager.contactsList[contactObject.GetComponent<StarHudContactsListEntry>().contactListNumber].npcIndex != 0 && !ExcludeContact(contactManager.contactsList[contactObject.GetComponent<StarHudContactsListEntry>().contactListNumber]) && this.context != Context.CallDate && this.context != Context.CallParty && this.context != Context.CallProject)
        {
            displayWindow.transform.GetChild(4).gameObject.SetActive(true);
        }
        else
        {
            displayWindow.transform.GetChild(4).gameObject.SetActive(false);
        }

        int npcIndex = contactManager.contactsList[contactObject.GetComponent<StarHudContactsListEntry>().contactListNumber].npcIndex;
        StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();

        int rankingIndex = StarUtilities.GetNextFameRankIndex( npcManager.npcList[ npcIndex ].fame ) ;

        string rankingName = StarUtilities.FameRanksName[ rankingIndex ] ;

        this.rankingText.SetText(rankingName.FillInString());

        // Gift shows child 2. The project and party calls show either the call button or, while on
        // cooldown, the timer. A date call always shows the call button. Context None changes
        // neither.
        switch (this.context)
        {
            case Context.Gift:
            {
                displayWindow.transform.GetChild(2).gameObject.SetActive(true);
            }
            break;
            case Context.CallProject:
            case Context.CallParty:
            {
                if (unavailableSeconds > 0)
                {
                    displayWindow.transform.GetChild(1).gameObject.SetActive(false);
                    displayWindow.transform.GetChild(3).gameObject.SetActive(true);

                    // The two largest non-zero units are shown. Examples: 93784 s gives "1d 02h",
                    // 3725 s gives "1h 02m", 125 s gives "2m 05s", and 42 s gives "42s".
                    System.TimeSpan ts = System.TimeSpan.FromSeconds(unavailableSeconds);

                    string hours;
                    if (ts.Days > 0)
                    {
                        hours = string.Format("{0:0}d {1:00}h", ts.Days, ts.Hours);
                    }
                    else if (ts.Hours > 0)
                    {
                        hours = string.Format("{0:0}h {1:00}m", ts.Hours, ts.Minutes);
                    }
                    else if (ts.Minutes > 0)
                    {
                        hours = string.Format("{0:0}m {1:00}s", ts.Minutes, ts.Seconds);
                    }
                    else
                    {
                        hours = string.Format("{0:0}s", ts.Seconds);
                    }

                    displayWindow.transform.GetChild(3).GetChild(2).GetComponent<UnityEngine.UI.Text>().text = hours;
                }
                else
                {
                    displayWindow.transform.GetChild(1).gameObject.SetActive(true);
                    displayWindow.transform.GetChild(3).gameObject.SetActive(false);
                }
            }
            break;
            case Context.CallDate:
            {
                displayWindow.transform.GetChild(1).gameObject.SetActive(true);
                displayWindow.transform.GetChild(3).gameObject.SetActive(false);
            }
            break;
        }
    }

    /// <summary>
    /// The friends load flag is cleared whenever the preview hides outside the friends tab, so
    /// friends load again on the next visit.
    /// </summary>
    void HideDisplayWindow()
    {
        if (currentTabType != TabType.Friends)
            this.gotFriends = 0;
        displayWindow.SetActive(false);
    }

    /// <summary>
    /// Clears the rank and old avatar at once, then polls every quarter second until the friend's
    /// clothing, Zenmetor ID and base info are all available. Only then does it request the full
    /// clothing set, build the avatar by gender and show a rank from fame divided by 100. A friend
    /// whose data never arrives keeps the loop waiting until another selection stops it.
    /// </summary>
    System.Collections.IEnumerator DisplayFacebookFriendAvatar(StarHudContactsFacebookListEntry facebookFriendEntry)
    {
        this.rankingText.SetText(string.Empty);
        GameObject characterObject = displayWindow.transform.GetChild(0).gameObject;
        characterObject.SetActive(true);

        while (characterObject.transform.childCount > 0)
        {
            GameObject.DestroyImmediate(characterObject.transform.GetChild(0).gameObject);
        }

        gtHashTable<StarPlayerInfo.Customization> customizations = StarClothingFindCurrentProcess.GetClothesFromZenmetorID(facebookFriendEntry.ZenmetorID);

        while ( customizations == null )
        {
            customizations = StarClothingFindCurrentProcess.GetClothesFromZenmetorID(facebookFriendEntry.ZenmetorID);
            yield return new UnityEngine.WaitForSeconds(0.25f);
        }

        string zenmetorID = facebookFriendEntry.ZenmetorID;
        while(string.IsNullOrEmpty(zenmetorID))
        {
            zenmetorID = facebookFriendEntry.ZenmetorID;
            yield return new UnityEngine.WaitForSeconds(0.25f);
        }

        AppProtos.UserBaseInfo userBaseInfo = StarFindUserBaseInfoProcess.GetUserBaseInfo( zenmetorID ) ;
        while ( userBaseInfo == null )
        {
            userBaseInfo = StarFindUserBaseInfoProcess.GetUserBaseInfo( zenmetorID ) ;
            yield return new UnityEngine.WaitForSeconds(0.25f);
        }

        StarClothingFindCurrentProcess.FindAllClothing(zenmetorID, userBaseInfo.isBoy);

        StarNPCManager.NPCDefinition.GenderType gender = userBaseInfo.isBoy ? StarNPCManager.NPCDefinition.GenderType.Male : StarNPCManager.NPCDefinition.GenderType.Female ;

        BuildAvatar(gender, customizations, gtHelpers.Hash(facebookFriendEntry.facebookID));

        int rankingIndex = StarUtilities.GetNextFameRankIndex( userBaseInfo.fame / 100.0f ) ;

        string rankingName = StarUtilities.FameRanksName[ rankingIndex ] ;

        this.rankingText.SetText(rankingName.FillInString());
    }

    /// <summary>
    /// Builds the preview for the NPC row at the given child index. It returns without drawing if
    /// the row's npcIndex is outside the NPC list.
    /// </summary>
    void DisplayNPCAvatar(int selectedIndex)
    {
        StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();
        
        Transform characterContactObject = this.contactsListRectTransform.GetChild(selectedIndex);
        if (characterContactObject == null)
        {
            return;
        }

        int npcIndex = characterContactObject.GetComponent<StarHudContactsListEntry>().npcIndex;
        if (npcManager.npcList.Count <= npcIndex || npcIndex < 0)
        {
            return;
        }

        StarNPCManager.NPCDefinition.GenderType gender = npcManager.npcList[npcIndex].gender;

        gtHashTable<StarPlayerInfo.Customization> customizations = npcManager.GetNPCCustomizations(npcIndex);

        BuildAvatar(gender, customizations, npcIndex);
    }

    /// <summary>
    /// Replaces the preview with a fresh spine character of the given gender, drawn on the Hud
    /// sorting layer. The negative x scale mirrors it. Size depends on screen aspect: below 1.5 it
    /// is 1.25, below 1.6 it is 1.0, and otherwise it stays 0.75. A gender other than Male or
    /// Female leaves the holder empty. npcIndex only forms the spine identifier, and friends pass a
    /// hash of their Facebook ID instead.
    /// </summary>
    void BuildAvatar(StarNPCManager.NPCDefinition.GenderType gender, gtHashTable<StarPlayerInfo.Customization> customizations, int npcIndex)
    {
        GameObject characterObject = displayWindow.transform.GetChild(0).gameObject;
        characterObject.SetActive(true);

        // DestroyImmediate is used so the old avatar is gone before the new one is parented.
        // Deferred Destroy would leave childCount unchanged and this loop would never end.
        while (characterObject.transform.childCount > 0)
        {
            GameObject.DestroyImmediate(characterObject.transform.GetChild(0).gameObject);
        }

        StarSpineComponent ss;

        if ( gender == StarNPCManager.NPCDefinition.GenderType.Female )
        {
            GameObject newObject = GameObject.Instantiate( StarGameManager.Instance.GetComponent<StarNPCPrefabManager>().GetNPCPrefab( "npc_girl" ).prefab ) as GameObject ;

            ss = newObject.GetComponent<StarSpineComponent>();
            ss.defaultAnimationName = "NPC_IdleOnly";

            newObject.GetComponent<Renderer>().sortingLayerName = "Hud";
            newObject.GetComponent<Renderer>().sortingOrder = 3;
            newObject.transform.parent = characterObject.transform;
            newObject.transform.localPosition = new Vector2(0, -220);
            newObject.transform.localScale = new Vector2(-0.75f, 0.75f);

            if (UnityEngine.Camera.main.aspect < 1.5f)
            {
                newObject.transform.localScale = new Vector3(-1.25f, 1.25f, 1.0f);
            }
            else
                if (UnityEngine.Camera.main.aspect < 1.6)
                {
                    newObject.transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
                }
        }
        else if ( gender == StarNPCManager.NPCDefinition.GenderType.Male )
        {
            GameObject newObject = GameObject.Instantiate( StarGameManager.Instance.GetComponent<StarNPCPrefabManager>().GetNPCPrefab( "npc_boy" ).prefab ) as GameObject ;

            ss = newObject.GetComponent<StarSpineComponent>();
            ss.defaultAnimationName = "NPC_IdleOnly";

            newObject.GetComponent<Renderer>().sortingLayerName = "Hud";
            newObject.GetComponent<Renderer>().sortingOrder = 3;
            newObject.transform.parent = characterObject.transform;
            newObject.transform.localPosition = new Vector2(0, -220);
            newObject.transform.localScale = new Vector2(-0.75f, 0.75f);

            if (UnityEngine.Camera.main.aspect < 1.5f)
            {
                newObject.transform.localScale = new Vector3(-1.25f, 1.25f, 1.0f);
            }
            else
                if (UnityEngine.Camera.main.aspect < 1.6)
                {
                    newObject.transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
                }
        }
        else
        {
            return;
        }

        // The spine component is started and initialized by hand, with deferred initialization
        // turned off, before customizations and the idle animation are applied.
        ss.immediateInitialize = false;
        ss.Start();
        ss.Initialize("npc_specific_" + npcIndex);
        ss.UpdateCustomizations(customizations, string.Empty);
        ss.SetAnimationType("NPC_IdleOnly");

    }


    /// <summary>
    /// Sort comparer that puts contacts with npcIndex -1 last, then orders by type with the higher
    /// enum value first, then by relationship value, highest first.
    /// </summary>
    public static int CompareRelationship( StarContactManager.ContactDefinition item1, StarContactManager.ContactDefinition item2 )
    {
        if (item1.npcIndex == -1)
            return 1;
        if (item2.npcIndex == -1)
            return -1;

        int typeComp = item2.type.CompareTo(item1.type);
        if(typeComp == 0)
            return item2.relationshipValue.CompareTo(item1.relationshipValue);
        else
            return typeComp;
    }

    /// <summary>
    /// Sort comparer used for the NPC tab. Unset contacts (npcIndex -1) go last, and the rest are
    /// ordered by fan count, highest first.
    /// </summary>
    public static int CompareFans(StarContactManager.ContactDefinition item1, StarContactManager.ContactDefinition item2)
    {
        if (item1.npcIndex == -1)
            return 1;
        if (item2.npcIndex == -1)
            return -1;

        StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();
        return npcManager.npcList[item2.npcIndex].GetFans().CompareTo(npcManager.npcList[item1.npcIndex].GetFans());
    }
    public void FacebookSignInClicked()
    {
    }

    bool isDeletingFriend = false;
    /// <summary>
    /// Adds one row per inbox message with indices 0, 1, 2 and so on. The flag is set before the
    /// loop so an empty inbox also counts as loaded and is not fetched again every frame.
    /// </summary>
    private void FetchInboxMessages()
    {
        this.gotInboxMessages = 1;
        int counter = 0;
        foreach (InboxMessage inboxEntry in NetworkManager.Instance.userInfo.userInbox)
        {
            this.AddMessage( inboxEntry, counter );
            this.gotInboxMessages = 1;
            ++counter;
        }
        if (NetworkManager.Instance.userInfo.userInbox.Count == 0)
        {
            Safe.SetActive(this.noInboxMessagesGroup, true);
        }
    }

    /// <summary>
    /// Caches the list's RectTransform, which every row operation uses, and starts with the
    /// empty-state groups and the two objects under the avatar holder turned off.
    /// </summary>
    protected override void Init()
    {
        base.Init();

        Safe.SetActive( this.noInboxMessagesGroup, false );
        Safe.SetActive( this.noFriendsGroup, false );
        this.contactsListRectTransform = contactsList.GetComponent<RectTransform>() ;
        GameObject cameraToAttach = displayWindow.transform.GetChild(0).GetChild(0).gameObject;
        GameObject rtCameraOject = displayWindow.transform.GetChild(0).GetChild(1).gameObject;
        rtCameraOject.SetActive(false);
        cameraToAttach.SetActive(false);
    }

    /// <summary>
    /// Runs the deferred list building chosen by createList, then culls rows. NPCs get one chunk
    /// per frame. Friends load once and then, every frame, re-evaluate whether the gift button can
    /// show for the selected friend. Messages load once.
    /// </summary>
    private void Update()
    {
        switch (createList)
        {
            case TabType.NPCs:
            {
                this.AddNPCContacts(listCreationIndex, listCreationIndex + chunkSize);
            }
            break;
            case TabType.Friends:
            {
                if(gotFriends == 0)
                {
                    this.gotFriends = 1;
                    AddFriendContacts();
                }

                bool isShownButtonAvailable = false;
                GameObject contactObject;
                // The gift button stays hidden until the selected friend's full clothing and base
                // info are loaded, matching the early returns in OnGiftContactClicked.
                if(selectedEntry >= 0)
                {
                    contactObject = contactsListRectTransform.GetChild(selectedEntry).gameObject;
                    StarHudContactsFacebookListEntry entry = contactObject.GetComponent<StarHudContactsFacebookListEntry>();

                    bool shownBack = StarClothingFindCurrentProcess.HaveClothes(entry.ZenmetorID);
                    if (shownBack)
                    {
                        shownBack = StarClothingFindCurrentProcess.HaveAllClothes(entry.ZenmetorID);
                    }

                    if(shownBack && StarFindUserBaseInfoProcess.GetUserBaseInfo(entry.ZenmetorID) != null)
                    {
                        isShownButtonAvailable = true;
                    }
                }
                displayWindow.transform.GetChild(2).gameObject.SetActive(isShownButtonAvailable);
            }
            break;
            case TabType.Messages:
            {
                AddMessages();
            }
            break;
            default:
            {

            }
            break;
        }

        // Rows whose scrolled position falls outside 300 above to 800 below the list origin are
        // deactivated. Example: with no scroll, a row at -500 stays visible and one at -900 is
        // hidden until scrolled back into range.
        if (contactsListRectTransform.childCount  > 0)
        {
            var cull = this.contactsList.transform;

            for (int i = 0; i < cull.childCount; i++ )
            {
                
                RectTransform listRT = cull.GetChild(i).GetComponent<RectTransform>();
                float listPos = contactsListRectTransform.anchoredPosition.y;

                if (listRT.anchoredPosition.y + listPos > 300 || listRT.anchoredPosition.y + listPos < -800)
                {
                        cull.GetChild(i).gameObject.SetActive(false);
                }
                else
                {
                        cull.GetChild(i).gameObject.SetActive(true);
                }
            }
        }
    }
}
