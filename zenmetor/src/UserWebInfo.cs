/*
 * Builds the upload copy of the player's profile and takes apart each server sync reply.
 * SaveUserObject copies save-group files, NPC data, friends and player stats into m_User and
 * returns a bitmask of DirtyFlag bits saying which fields were filled. LoadUserObject goes the
 * other way and feeds m_User's blobs back into a save-group dictionary. RecieveMsgs works through
 * each notification list of a SyncResponse in a fixed order: it acknowledges or rejects messages,
 * updates guild, friend and album state, and adds what the player should see to userInbox, which
 * is kept sorted newest first. It then starts two chained REST calls whose callbacks create vote
 * and bracket messages and copy them into the inbox.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

using AppProtos;

/// <summary>
/// Collection of user specific information
/// </summary>
public class UserWebInfo
{
    /// <summary>
    /// Each member's value is a bit position in the mask SaveUserObject returns, so Energy is 1
    /// &lt;&lt; 0 = 1 and GameSave is 1 &lt;&lt; 10 = 1024. The highest value in use is
    /// ThirdCurrency at 28. C# masks int shift counts to five bits, so a member numbered 32 would
    /// give 1 &lt;&lt; 32 == 1 and clash with Energy.
    /// </summary>
    public enum DirtyFlag
    {
        Energy = 0,
        XP,
        Level,
        SoftCurrency,
        HardCurrency,

        ClothingInfo,
        CurrentClothing,

        QuestData,
        ProjectData,
        NpcData,
        GameSave,

        FriendList,

        UserName,
        IsBoy,
        Style,
        Fame,
        StreetCredValue,
        RelationTypeOne,
        RelationTypeTwo,
        RelationTypeThree,
        RelationTypeFour,
        RelationTypeFive,
        Descrption,
        Motto,
        Fans,

        GuildName,
        CribList,
        LockedCribList,

        ThirdCurrency,
    }

    public string userId = string.Empty;
    public List<Pair<string, byte[]>> UserSaveInfo = new List<Pair<string, byte[]>>();
    /// <summary>
    /// The profile object that SaveUserObject fills for upload and LoadUserObject reads from;
    /// NetworkUserProxy.ProcessLoginRespone replaces it with the server's copy.
    /// </summary>
    public AppProtos.User m_User = new AppProtos.User();
    /// <summary>
    /// Always sorted by DateCreated, newest first, and holds no two entries with the same msgID
    /// but the gifts of one friend gift notification, as AddToInbox drops the others.
    /// </summary>
    public List<InboxMessage> userInbox = new List<InboxMessage>();
    /// <summary>
    /// Album feed entries in arrival order; RecieveMsgs appends at the end and skips any whose
    /// msgID is already present.
    /// </summary>
    public LinkedList<AlbumFeedMsg> albumMsgs = new LinkedList<AlbumFeedMsg>();

    /// <summary>
    /// The most recent payload passed to RecieveMsgs, kept as is; each call overwrites it.
    /// </summary>
    public SyncResponse messageInboxPayload;

    /// <summary>
    /// Starts at long.MinValue so the first guild-joined message always counts as newer; after
    /// that, only a later dateCreated changes the guild state.
    /// </summary>
    private long lastSeenNewestJoinedGuildMessageTime = long.MinValue;

    /// <summary>
    /// While false, RecieveMsgs ignores album broadcasts completely.
    /// </summary>
    private bool debugEnableAlbumBroadcastMessages = true;

    //
    //  BEGIN: Find local operations
    //

    public AlbumFeedMsg FindAlbumFeedMessage(string albumID)
    {
        // Searches the albumMsgs list of NetworkManager.Instance.userInfo and returns the first
        // entry whose albumID matches, or null when none does.
        AlbumFeedMsg found = null;
        foreach (var message in NetworkManager.Instance.userInfo.albumMsgs)
        {
            if (message.albumID == albumID)
            {
                found = message;
                break;
            }
        }
        return found;
    }


    public void DebugEnableAlbumBroadcastMessages(bool enable)
    {
        // Turning the feature off also empties the existing album list, so no entry received
        // earlier stays visible.
        debugEnableAlbumBroadcastMessages = enable;
        if (!enable)
            albumMsgs.Clear();
    }

    //
    //  END: Find local operations
    //

    public int SaveUserObject()
    {
        // Bits are ORed in as each field is filled. A player with no save files, a clean NPC flag,
        // no friends and no guild still gets the ten stat bits that are always set.
        int ret = 0;

        //Load any game info from file

        m_User.gameSave = null;
        // Each group is set to null first, so when its file has been deleted the old blob from an
        // earlier call is not sent again.
        if (File.Exists(StarProtoBufSerialization.savePath + "GROUP_GAMEINFO"))
        {
            m_User.gameSave = File.ReadAllBytes(StarProtoBufSerialization.savePath + "GROUP_GAMEINFO");
        }
        if (m_User.gameSave != null) { ret |= 1 << (int)DirtyFlag.GameSave; }

        m_User.clothingInfo = null;
        if (File.Exists(StarProtoBufSerialization.savePath + "GROUP_CLOTHINGINFO"))
        {
            m_User.clothingInfo = File.ReadAllBytes(StarProtoBufSerialization.savePath + "GROUP_CLOTHINGINFO");
        }
        if (m_User.clothingInfo != null) { ret |= 1 << (int)DirtyFlag.ClothingInfo; }

        // The current outfit is only sent when the clothing group exists, so the CurrentClothing
        // bit is never set without the ClothingInfo bit.
        if (m_User.clothingInfo != null)
        {
            m_User.currentClothing = StarPlayerInfo.Instance.getSendableCurrentClothing();
            ret |= 1 << (int)DirtyFlag.CurrentClothing;
        }

        m_User.projectData = null;
        if (File.Exists(StarProtoBufSerialization.savePath + "GROUP_PROJECTINFO"))
        {
            m_User.projectData = File.ReadAllBytes(StarProtoBufSerialization.savePath + "GROUP_PROJECTINFO");
        }
        if (m_User.projectData != null) { ret |= 1 << (int)DirtyFlag.ProjectData; }

        m_User.questData = null;
        if (File.Exists(StarProtoBufSerialization.savePath + "GROUP_QUESTINFO"))
        {
            m_User.questData = File.ReadAllBytes(StarProtoBufSerialization.savePath + "GROUP_QUESTINFO");
        }
        if (m_User.questData != null) { ret |= 1 << (int)DirtyFlag.QuestData; }

        StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();
        m_User.npcData = null;
        // The NPC folder is only compressed and read when the NPC manager marks it dirty;
        // otherwise npcData stays null and the NpcData bit is not set.
        if (npcManager.dirtyNPC)
        {
            StarFileManager.CompressDirectory(StarGameManager.Instance.persistentDataPath + "/NPC", StarGameManager.Instance.persistentDataPath + "/npcData.gscd");
            m_User.npcData = StarFileManager.ReadFile(StarGameManager.Instance.persistentDataPath + "/npcData.gscd");
            if (m_User.npcData != null)
            {
                ret |= 1 << (int)DirtyFlag.NpcData;
            }
        }

        // The list is rebuilt from scratch on every save: social friend IDs first, then local
        // friend IDs. Duplicates between the two sources are not removed.
        m_User.friends.Clear();
        if (StarFindIDProcess.FriendSocialIDs != null && StarFindIDProcess.FriendSocialIDs.Count > 0)
        {
            List<string> socialZenmetorIDs = StarFindIDProcess.FriendSocialIDs.Values.Select(x => x.zenmetorId).ToList();
            m_User.friends.AddRange(socialZenmetorIDs);
        }
        m_User.friends.AddRange(StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs);

        // Sorting keeps the uploaded order the same however the two sources were filled, e.g.
        // social ["c","a"] plus local ["b"] is sent as ["a","b","c"].
        m_User.friends.Sort();
        if (m_User.friends != null && m_User.friends.Count > 0) { ret |= 1 << (int)DirtyFlag.FriendList; }

        // The stats below are always copied and flagged, whether or not they changed.
        m_User.level = StarPlayerInfo.Instance.m_CurLevel;
        ret |= 1 << (int)DirtyFlag.Level;

        m_User.xp = StarPlayerInfo.Instance.m_CurXP;
        ret |= 1 << (int)DirtyFlag.XP;

        m_User.hardCurrency = StarPlayerInfo.Instance.m_Prem;
        ret |= 1 << (int)DirtyFlag.HardCurrency;

        m_User.softCurrency = StarPlayerInfo.Instance.m_Cash;
        ret |= 1 << (int)DirtyFlag.SoftCurrency;

        m_User.energy = StarPlayerInfo.Instance.m_CurEnergy;
        ret |= 1 << (int)DirtyFlag.Energy;

        m_User.isBoy = StarPlayerInfo.Instance.m_isBoy;
        ret |= 1 << (int)DirtyFlag.IsBoy;

        m_User.style = StarPlayerInfo.Instance.m_CurStyle;
        ret |= 1 << (int)DirtyFlag.Style;

        m_User.thirdCurrency = StarPlayerInfo.Instance.m_ThirdCurrency;
        ret |= 1 << (int)DirtyFlag.ThirdCurrency;

        // Fame is sent as a fixed-point int scaled by 100; the cast truncates, so 12.345 becomes
        // 1234.
        m_User.fame = (int)(StarPlayerInfo.Instance.m_CurFame * 100);
        ret |= 1 << (int)DirtyFlag.Fame;

        // First and last names are joined with a colon, e.g. "Ann" and "Lee" become "Ann:Lee".
        m_User.username = StarPlayerInfo.Instance.m_CharacterFirstName + ":" + StarPlayerInfo.Instance.m_CharacterLastName;
        ret |= 1 << (int)DirtyFlag.UserName;

        // With no guild ID, guildName is left as it was and the bit is not set.
        if (!string.IsNullOrEmpty(NetworkUserProxy.Instance.GuildId))
        {
            m_User.guildName = NetworkUserProxy.Instance.GuildId;
            ret |= 1 << (int)DirtyFlag.GuildName;
        }
        
        return ret;
    }

    /// <summary>
    /// Fills in only the groups the caller's dictionary does not already hold, so entries the
    /// caller supplies take precedence. An added value is null when the matching m_User field is
    /// null.
    /// </summary>
    public void LoadUserObject(ref Dictionary<string, byte[]> saveGroups, bool updateNPC)
    {
        // Restore any game save
        if (!saveGroups.ContainsKey("GROUP_GAMEINFO"))
        {
            saveGroups.Add("GROUP_GAMEINFO", m_User.gameSave);
        }

        // Restore any clothing info
        if (!saveGroups.ContainsKey("GROUP_CLOTHINGINFO"))
        {
            saveGroups.Add("GROUP_CLOTHINGINFO", m_User.clothingInfo);
        }

        //Restore any project info
        if (!saveGroups.ContainsKey("GROUP_PROJECTINFO"))
        {
            saveGroups.Add("GROUP_PROJECTINFO", m_User.projectData);
        }

        // Restore any quest info
        if (!saveGroups.ContainsKey("GROUP_QUESTINFO"))
        {
            saveGroups.Add("GROUP_QUESTINFO", m_User.questData);
        }

        string npcFolder = StarGameManager.Instance.persistentDataPath + "/NPC";
        bool savedDataExists = Directory.Exists(npcFolder);
        // Server NPC data is unpacked when the caller asks for it, or when no local NPC folder
        // exists yet. The folder is created even if there is nothing to unpack, so a later call
        // with updateNPC false leaves it alone.
        if (updateNPC || !savedDataExists)
        {
            // Restore any NPC info
            Directory.CreateDirectory(npcFolder);
            if (m_User.npcData != null)
            {
                StarFileManager.DecompressToDirectory(m_User.npcData, npcFolder);
            }
        }
    }

    //
    //  BEGIN: Inbox Operations
    //

    // simply adding a message to the inbox can be considered a user-interactible operation (for now)
    void AddToInbox(InboxMessage inboxMsg)
    {
        // Null messages and messages whose msgID is already present are dropped without error.
        // This is how repeated syncs avoid duplicate entries.
        if (inboxMsg == null) return;

        if (LivesInInbox(inboxMsg.msgID))
        {
            // return silently
            return;
        }
        userInbox.Add(inboxMsg);
        // The comparison is reversed to sort in descending order, e.g. dates 100, 300, 200 end up
        // as 300, 200, 100. The whole list is re-sorted on every add.
        userInbox.Sort((x, y) => y.DateCreated.CompareTo(x.DateCreated));
    }

    bool LivesInInbox(string messageID)
    {
        // A linear scan comparing msgID by string equality.
        if (userInbox.Any(x => x.msgID == messageID))
        {
           return true;
        }
        return false;
    }

    public void ClearInbox()
    {
        userInbox.Clear();
    }

    //called from 2 places, basically both places that create a WebInteractiveMessage for sending inside an inbox
    InboxMessage CreateGiftInboxMessage(
        string messageID, string messageBodyLocTag, List<string> messageBodyParams,
        string titleLocTag,
        string giftID, AckEntry.NotificationType notificationType, long dateCreated)
    {
        //
        // determine gift type based on gift ID format
        //

        // first check if its clothing
        if (giftID.Contains("clothing%"))
        {
            // A clothing gift ID has the form "clothing%gender%slot%item", for example
            // "clothing%female%top%shirt01". Any other part count returns null, and callers treat
            // null as a reason to reject the message.
            string[] args = giftID.Split('%');
            if (args.Length != 4)
            {
                return null;
            }
            string clothingGender = args[1];
            string clothingSlot = args[2];
            string clothingItemName = args[3];

            // check gender is correct/expected
            if (clothingGender != "male" && clothingGender != "female")
            {
                return null;
            }

            // A gift for the other gender is refused, so a player only ever receives clothing that
            // matches their own m_isBoy setting.
            if (StarPlayerInfo.Instance.m_isBoy && clothingGender == "female")
            {
                return null; 
            }

            if (!StarPlayerInfo.Instance.m_isBoy && clothingGender == "male")
            {
                return null;
            }

            WebMsgClothingGift clothingGift = new WebMsgClothingGift(notificationType, messageID, messageBodyLocTag, messageBodyParams, titleLocTag, clothingSlot, clothingItemName, dateCreated);
            return clothingGift;
        }

        //
        // countercheck, its not clothing, test if its currency
        //

        string[] test2 = giftID.Split('%');
        // If it is not clothing, the ID must be "name%amount", e.g. "gems%50" gives currency
        // "gems" and amount 50. Three or more parts also return null.
        if (test2.Length != 2)
        {
            return null;
        }
        string giftCurrencyName = test2[0];
        // int.Parse throws when the amount is not an integer, and that exception leaves
        // RecieveMsgs.
        int giftCurrencyAmount = int.Parse(test2[1]);

        //
        // countercheck if its a gift to a "leaderboard" type, validate song exists...
        //
        if (messageBodyLocTag == "notification.specific.gift.leaderboard.inbox" &&
            messageBodyParams != null && messageBodyParams.Count >= 3)
        {
            // For leaderboard gifts, the third body parameter is an album ID. If the player has no
            // local song for it, the gift is not built.
            string songIDInQuestion = messageBodyParams[2];
            StarPlayerInfo.SongInfo test = StarGameManager.Instance.m_Player.FindSongByAlbumID(songIDInQuestion);
            if (test == null)
            {
                return null;
            }
        }

        //
        // no checks left, must be gift...
        //
        WebMsgCurrencyGift currencyGift = new WebMsgCurrencyGift(notificationType, messageID, messageBodyLocTag, messageBodyParams, titleLocTag, giftCurrencyName, giftCurrencyAmount, dateCreated);
        return currencyGift;
    }

    public void RecieveMsgs(SyncResponse p_Payload)
    {
        // The payload is stored before any processing. The lists below are handled in a fixed
        // order, and every inbox add but a friend gift's goes through AddToInbox's duplicate and
        // sort rules.
        messageInboxPayload = p_Payload;

        // 
        // cache messages to event manager...
        //

        foreach (NotificationServerEvent eventMsg in p_Payload.notificationServerEvents)
        {
            // When no event manager exists, server events are skipped and not held for later.
            if (StarEventManager.Instance != null)
            {
                StarEventManager.Instance.HandleServerMessage(eventMsg);
            }
        }

        //
        // convert, validate, and add messages to inbox...
        //

        foreach (NotificationServerGeneral message in p_Payload.notificationServerGenerals)
        {
            AckEntry.NotificationType msgType = AckEntry.NotificationType.NotificationServerGeneral;
            WebInboxMessage msg = new WebInboxMessage(msgType, message.id.ToString(), message.message, message.parameters, message.title, message.dateCreated);
            AddToInbox(msg);
        }

        foreach (NotificationServerGift message in p_Payload.notificationServerGifts)
        {
            // The inbox check comes before the gift checks, so a gift already shown from an
            // earlier sync is neither rebuilt nor rejected again.
            if (LivesInInbox(message.id.ToString()))
            {
                continue;
            }
            // (JIRA STAR-810) REPEATED MSG IN INBOX

            if (message.giftIds.Count == 0)
            {
                // A gift notification with no gift IDs is rejected back to the server and never
                // shown.
                StarAckProcess.RejectMessage(message.id.ToString(), AckEntry.NotificationType.NotificationServerGift);
                continue;
            }
            // Only the first gift ID is used; any further IDs in the message are ignored.
            string firstGiftID = message.giftIds[0]; // no case where this shouldnt be the only gift

            InboxMessage giftMsg = CreateGiftInboxMessage(
                                        message.id + "",
                                        message.message,
                                        message.parameters,
                                        message.title,
                                        firstGiftID,
                                        AckEntry.NotificationType.NotificationServerGift, message.dateCreated);
            if (giftMsg == null)
            {
                StarAckProcess.RejectMessage(message.id.ToString(), AckEntry.NotificationType.NotificationServerGift);
                continue;
            }
            AddToInbox(giftMsg);
        }

        foreach (NotificationServerSpecificGems message in p_Payload.notificationServerSpecificGemses)
        {
            // Gem messages already give the currency name and amount, so they skip
            // CreateGiftInboxMessage's checks and only pass through AddToInbox's duplicate check.
            WebMsgCurrencyGift msg = new WebMsgCurrencyGift(
                                        AckEntry.NotificationType.NotificationServerSpecificGems, message.id,
                                        message.message,
                                        message.parameters,
                                        message.title,
                                        message.currencyName, (int)message.currencyAmount, message.dateCreated);
            AddToInbox(msg);
        }

        foreach (NotificationServerSpecificGift message in p_Payload.notificationServerSpecificGifts)
        {
            // Unlike the server-gift loop above, this one does not check the inbox first; a
            // repeated ID is built again and then dropped by AddToInbox.
            if (message.giftIds == null || message.giftIds.Count == 0)
            {
                StarAckProcess.RejectMessage(message.id, AckEntry.NotificationType.NotificationServerSpecificGift);
                continue;
            }
            string firstGiftID = message.giftIds[0]; // no case where this shouldnt be the only gift

            InboxMessage giftMsg = CreateGiftInboxMessage(
                                        message.id + "",
                                        message.message,
                                        message.parameters,
                                        message.title,
                                        firstGiftID,
                                        AckEntry.NotificationType.NotificationServerSpecificGift, message.dateCreated);
            if (giftMsg == null)
            {
                StarAckProcess.RejectMessage(message.id, AckEntry.NotificationType.NotificationServerSpecificGift);
                continue;
            }
            AddToInbox(giftMsg);
        }

        foreach (NotificationServerSpecific message in p_Payload.notificationServerSpecifics)
        {
            AckEntry.NotificationType msgType = AckEntry.NotificationType.NotificationServerSpecific;
            WebInboxMessage msg = new WebInboxMessage(msgType, message.id, message.message, message.parameters, message.title, message.dateCreated);
            AddToInbox(msg);
        }

        // Rules for ALBUM BROADCAST MESSAGES that UserWebInfo will FORWARD to GameManager:
        // 
        // * no message exists in the collection with the same msgID
        // * no block associations exist with sender
        // 
        // any messages the "continue" paths hit wont be forwarded
        // 
        if(debugEnableAlbumBroadcastMessages)
        foreach (NotificationUserAlbumBroadcast message in p_Payload.notificationUserAlbumBroadcasts)
        {
            //
            // this is done within the foreach loop because feels safer to assume server can have duplicates...yes paranoia..
            //
            NotificationUserAlbumBroadcast currentMessage = message;
            // A broadcast is skipped if an album message with the same ID is already stored or its
            // sender is blocked. The check runs per message, so duplicates within one payload are
            // caught as well.
            if (albumMsgs.Any(album => album.msgID == currentMessage.id)
                || StarPlayerInfo.Instance.IsBlockedPlayerId(currentMessage.senderId))
            {
                continue;
            }

            //
            // create ALBUM MSG
            //
            AlbumFeedMsg albumMsg = new AlbumFeedMsg();
            albumMsg.senderID = message.senderId;

            // only set albumID from first entry ... can be modified later if necessary for publish syncing situations
            albumMsg.albumID = message.albumIds[0];
            // Only the first entry of albumIds is stored as albumID; the message ID becomes the
            // key that the duplicate check above compares against.
            albumMsg.msgID = message.id; // synthetic key      
            albumMsg.deliveryType = AlbumFeedMsg.DeliveryType.ServerMessage;
            albumMsgs.AddLast(new LinkedListNode<AlbumFeedMsg>(albumMsg));
        }

        foreach (NotificationUserFriendInvite message in p_Payload.notificationUserFriendInvites)
        {
            // The inbox message is built up front. It is used only in the branches that add it to
            // the inbox; the acknowledged paths discard it.
            WebMsgFriendInvite msg = new WebMsgFriendInvite(message.source, message.id, message.senderId, message.senderName, message.dateCreated);

            if (message.source == SourceType.SOURCE_TYPE_FACEBOOK)
            {
                string userZenmetorID = NetworkUserProxy.Instance.ZenmetorId;
                // For SOURCE_TYPE_FACEBOOK invites, message.message must equal gtHelpers.Hash of
                // "senderID::ownID". A mismatch is acknowledged with nothing shown, which takes it
                // out of the server queue.
                string testHash = gtHelpers.Hash(msg.FriendZenmetorID + "::" + userZenmetorID).ToString();

                if (string.Equals(testHash, message.message))
                {
                    // An unfriend is applied at once and acknowledged. It never reaches the inbox,
                    // and the sender is added to m_Unfriends only once.
                    if (message.unfriend) // consume units with zero inbox exposure
                    {
                        StarPlayerInfo.Instance.RemoveFriend(message.senderId);

                        if (!StarPlayerInfo.Instance.m_Unfriends.Contains(message.senderId))
                        {
                            StarPlayerInfo.Instance.m_Unfriends.Add(message.senderId);
                        }

                        // acknowledge this kind 
                        StarAckProcess.AckMessage(message.id.ToString(), AckEntry.NotificationType.NotificationUserFriendInvite);
                    }
                    else
                    {
                        // only add a friend if we havent unfriended them..
                        if (!StarPlayerInfo.Instance.m_Unfriends.Contains(message.senderId))
                        {
                            // The sender is only added as a local friend if they are not in
                            // m_Unfriends, but the invite is shown in the inbox either way.
                            StarPlayerInfo.Instance.AddLocalFriendPlayerId(msg.FriendZenmetorID);
                        }
                        AddToInbox(msg);
                    }
                }
                else
                {
                    // not a valid FB message..reject it silently
                    StarAckProcess.AckMessage(message.id.ToString(), AckEntry.NotificationType.NotificationUserFriendInvite);
                }
            }
            else
            {
                // Other sources skip the hash check and never add a local friend here; they only
                // apply unfriends or show the invite.
                if (message.unfriend) // consume units with zero inbox exposure
                {
                    StarPlayerInfo.Instance.RemoveFriend(message.senderId);  // Removes any like id forms from the list  
                    if (!StarPlayerInfo.Instance.m_Unfriends.Contains(message.senderId))  // Only track the unfriend once is all.
                    {
                        StarPlayerInfo.Instance.m_Unfriends.Add(message.senderId);
                    }
                    // acknowledge this kind since its a .. message you dont need to read...sort of ...
                    StarAckProcess.AckMessage(message.id.ToString(), AckEntry.NotificationType.NotificationUserFriendInvite);
                }
                else
                    AddToInbox(msg);
            }

        }

        foreach (NotificationUserGiftGive message in p_Payload.notificationUserGiftGives)
        {
            // Friend gifts carry item keys rather than gift IDs, so each key is turned into the
            // clothing format before CreateGiftInboxMessage checks it.
            if (LivesInInbox(message.id.ToString()))
            {
                continue;
            }
            // (JIRA STAR-810) REPEATED MSG IN INBOX

            bool successfullyAddedAtLeastOneClothing = false;
            // Every inbox message built in this loop is given message.id as its ID.
            foreach (string giftId in message.giftIds)
            {
                // step 1 cast string to clothing customization
                StarPlayerInfo.Customization customCustomization = StarPlayerInfo.CreateCustomizationFromItemKey(giftId);
                if (customCustomization == null)
                {
                    continue;
                }

                // step 2, create a clothing save gift format
                string genderString = (StarPlayerInfo.Instance.m_isBoy) ? "male" : "female";
                // The player's own gender is written in, so the gender check in
                // CreateGiftInboxMessage always passes. A colour is appended to the item part
                // after a colon, e.g. "clothing%male%hat%cap:red", which still splits into four
                // parts on '%'.
                string clothingIdParam = string.Format("clothing%{0}%{1}%{2}", genderString, customCustomization.slotName, customCustomization.customizationName);
                if (!string.IsNullOrEmpty(customCustomization.colorName))
                {
                    clothingIdParam += ":" + customCustomization.colorName;
                }

                // step 3 create an inbox message ...
                List<string> msgParams = new List<string>();
                msgParams.Add(message.senderName);
                InboxMessage someClothingGift = CreateGiftInboxMessage(
                                                            message.id.ToString(),
                                                            "notification_gift_from_friend_body",
                                                            msgParams,
                                                            "notification_gift_from_friend_title", clothingIdParam,
                                                            AckEntry.NotificationType.NotificationUserGiftGive, message.dateCreated);

                // step 4 validate message...
                if (someClothingGift != null)
                {
                    if (!string.IsNullOrEmpty(message.title))
                    {
                        int stylePoints;
                        // The title field is read as style points when it parses as an int; a
                        // non-numeric title is ignored.
                        if (int.TryParse(message.title, out stylePoints))
                        {
                            someClothingGift.AddExtraParam("stylePoints", stylePoints);
                        }
                    }
                    // The gifts of one notification share its id, which their acks name, so they are
                    // added here, past AddToInbox's duplicate check; the check above stops a repeated sync.
                    userInbox.Add(someClothingGift);
                    userInbox.Sort((x, y) => y.DateCreated.CompareTo(x.DateCreated));
                    successfullyAddedAtLeastOneClothing = true;
                }
            }
            // The server message is rejected only when none of its item keys produced a valid
            // gift.
            if (!successfullyAddedAtLeastOneClothing)
            {
                StarAckProcess.RejectMessage(message.id.ToString(), AckEntry.NotificationType.NotificationUserGiftGive);
            }

        }

        //
        // add guild messages
        //

        foreach (NotificationUserGuildUpdate message in p_Payload.notificationUserGuildUpdate)
        {
            // Guild updates are acknowledged even when no guild manager exists to handle them.
            if (StarGuildsManager.Instance != null)
            {
                StarGuildsManager.Instance.OnNotification_GuildUpdate(message);
            }
            StarAckProcess.AckMessage(message.id.ToString(), AckEntry.NotificationType.NotificationUserGuildUpdate);
        }

        // Guild applications and invites are only acknowledged here and produce no inbox entry.
        foreach (NotificationUserGuildApply message in p_Payload.notificationUserGuildApplies)
        {
            StarAckProcess.AckMessage(message.id.ToString(), AckEntry.NotificationType.NotificationUserGuildApply);
        }

        foreach (NotificationUserGuildJoined message in p_Payload.notificationUserGuildJoined)
        {
            // Joined messages without a guild name are neither shown nor acknowledged here.
            if (!string.IsNullOrEmpty(message.guildName))
            {
                // Only a newer join changes the guild state, so an older message arriving later
                // cannot switch the player back to a previous guild.
                if (message.dateCreated > lastSeenNewestJoinedGuildMessageTime)
                {
                    lastSeenNewestJoinedGuildMessageTime = message.dateCreated;
                    // GuildId is stored in lower case, like in
                    // NetworkUserProxy.ProcessLoginRespone, while the display name keeps the
                    // server's casing.
                    NetworkUserProxy.Instance.GuildId = message.guildName.ToLowerInvariant();
                    StarPlayerInfo.Instance.m_GuildName = message.guildName;
                    StarPlayerInfo.Instance.m_GuildDesc = string.Empty;

                    StarChatManager.Instance.JoinNewGuildRoom();  

                    StarAnalyticsEvents.GuildJoinEvent();
                }
                // The inbox entry is added for every named join, including older ones that did not
                // change state; AddToInbox's duplicate check stops repeats.
                const string msgTitle = "guilds_joinedguild_title";
                const string msgMessage = "guilds_joinedguild_message_1spc";
                List<string> msgParams = new List<string>() { message.guildName };
                var msg = new WebInboxMessage(AckEntry.NotificationType.NotificationUserGuildJoined, message.id.ToString(),
                    msgMessage, msgParams, msgTitle, message.dateCreated);
                AddToInbox(msg);
            }
        }

        foreach (NotificationUserGuildInvite message in p_Payload.notificationUserGuildInvites)
        {
            StarAckProcess.AckMessage(message.id.ToString(), AckEntry.NotificationType.NotificationUserGuildInvite);
        }

        foreach (NotificationUserGuildLeft message in p_Payload.notificationUserGuildLeft)
        {
            // Leaving is acknowledged first. The old ID is read before GuildId is cleared so the
            // chat manager still knows which room to leave.
            StarAckProcess.AckMessage(message.id.ToString(), AckEntry.NotificationType.NotificationUserGuildLeft);

            string oldGuildName = NetworkUserProxy.Instance.GuildId;
            NetworkUserProxy.Instance.GuildId = null;
            StarChatManager.Instance.LeaveGuildRoom(oldGuildName);
        }

        //
        // refresh leaderboard
        //
        var findUserAlbumsRest = new RestFindUserAlbums(
            findUserAlbumsSuccess =>
            {
                // This callback runs later, when the request started below finishes, and not
                // during RecieveMsgs. If the request fails, the empty handler leaves everything
                // unchanged.
                long now = gtHelpers.GetCurrentTimeMilliSeconds();
                List<Album> foundAlbums = findUserAlbumsSuccess.PayloadReply.albums;
                List<string> ranklessSongIDs = new List<string>();
                foreach (Album foundAlbum in foundAlbums)
                {
                    string foundAlbumID = foundAlbum.id;
                    StarPlayerInfo.SongInfo foundLocalSong = StarGameManager.Instance.m_Player.FindSongByAlbumID(foundAlbumID);
                    if (foundLocalSong == null)
                    {
                        continue;
                    }
                    else
                    {
                        // An album counts as finished when finalBracketAlbumCount is anything
                        // other than -1.
                        bool albumIsFinished = (foundAlbum.finalBracketAlbumCount != -1);  // -1 means the value was not sent to the client
                        SongFinishedBracketChangeMessageSaveData messageData = null;

                        // The bracket-change message is created at most once per album, because
                        // TryGetSongFinishedMessageData succeeds after the first time.
                        if (albumIsFinished && !StarPlayerInfo.Instance.TryGetSongFinishedMessageData(foundAlbumID, out messageData))
                        {
                            StarPlayerInfo.Instance.CreateAlbumFinishedBracketChangeMessage(foundAlbumID, foundAlbum.finalBracketRank, foundAlbum.finalGlobalRank, foundAlbum.finalBracketAlbumCount);
                        }


                        // A final vote counter creates a new vote message when none exists, when
                        // it is higher than the last recorded count, or while the last message is
                        // not marked expired.
                        bool voteCounterExists = (foundAlbum.finalVoteCounter != -1);
                        if (voteCounterExists)
                        {
                            SongVoteReceivedMessageSaveData latestVoteMessage = StarPlayerInfo.Instance.LatestVoteReceivedMessage(foundAlbumID);
                            if (latestVoteMessage == null || latestVoteMessage.CurrentVotes < foundAlbum.finalVoteCounter || !latestVoteMessage.SongExpired)
                            {
                                StarAnalyticsEvents.AlbumEndedEvent((long)foundAlbum.finalScore);
                                StarPlayerInfo.Instance.CreateVoteReceivedMessage(foundAlbumID, foundAlbum.finalVoteCounter, (long)foundAlbum.finalScore, true);
                            }
                        }
                        else
                        {
                            // is it time to call for the refresher to get vote count

                            bool needToCheckVotes = (now > foundAlbum.dateCreated + 60 * 1000 * DesignVariables.VotesReceivedRefreshTimeMinutes);
                            // With no final count, the album is only queued for a rank lookup
                            // after VotesReceivedRefreshTimeMinutes. With 30 minutes, an album
                            // created at t is queued once now is greater than t + 1,800,000 ms.
                            if (needToCheckVotes)
                            {
                                ranklessSongIDs.Add(foundAlbumID);
                            }
                        }

                    }
                }

                // not contingent upon notfound albumIDs above because other messages we want to process may exist
                RefreshClientSideInboxMessages();

                // The inbox is refreshed before the rank lookup, so saved messages appear even
                // when no lookup is needed. The second request is only sent when at least one
                // album was queued.
                if (ranklessSongIDs.Count > 0)
                {
                    RestRankLeaderboard findRanksRest = new RestRankLeaderboard(DesignVariables.GlobalLeaderboardKey, ranklessSongIDs, 
                    findRanksSuccess =>
                    {
                        // Only the first leaderboard list in the reply is read.
                        List<LeaderboardEntry> leaderboardList = findRanksSuccess.PayloadReply.rankLeaderboardList[0].leaderboardEntries;
                        foreach (LeaderboardEntry leaderboardEntry in leaderboardList)
                        {
                            string associatedAlbumID = leaderboardEntry.albumId;
                            int votes = leaderboardEntry.voteCounter;
                            // Entries with no votes are skipped, and a message is only created
                            // when the vote count has gone up since the last one.
                            if (votes <= 0)
                            {
                                continue;
                            }
                            else
                            {
                                SongVoteReceivedMessageSaveData latestVoteMessage = StarPlayerInfo.Instance.LatestVoteReceivedMessage(associatedAlbumID);
                                if (latestVoteMessage == null || latestVoteMessage.CurrentVotes < votes)
                                {
                                    // For a local song, the reported value is the score minus
                                    // ClientSideProjectSales, e.g. 500 - 350 = 150. Without a
                                    // local song, the raw score is used.
                                    long valueSinceLastSentMessage = (long)leaderboardEntry.score;
                                    StarPlayerInfo.SongInfo foundLocalSong = StarGameManager.Instance.m_Player.FindSongByAlbumID(associatedAlbumID);
                                    if (foundLocalSong != null)  // Local song
                                        valueSinceLastSentMessage = (long)leaderboardEntry.score - foundLocalSong.ClientSideProjectSales;
                                    StarPlayerInfo.Instance.CreateVoteReceivedMessage(associatedAlbumID, votes, valueSinceLastSentMessage, false);
                                }
                            }
                        }

                        // Refreshes again so that vote messages created from the rank lookup reach
                        // the inbox.
                        RefreshClientSideInboxMessages();

                    },
                    findRanksFail => { });
                    StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(findRanksRest));
                }
            },
            findUserAlbumsFail => { });
        // The request runs as a coroutine on the game manager, so RecieveMsgs returns before any
        // of the callbacks above run.
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(findUserAlbumsRest));
    }

    void RefreshClientSideInboxMessages()
    {
        // Save data that has not been acknowledged is wrapped in client-side messages every time
        // this runs. Repeated calls rely on AddToInbox dropping messages whose msgID is already
        // present.
        foreach (List<SongVoteReceivedMessageSaveData> registeredVoteMessages in StarPlayerInfo.Instance.SongVoteReceivedMessageDictionary.Values)
        {
            foreach (SongVoteReceivedMessageSaveData voteReceivedMessageSaveData in registeredVoteMessages)
            {
                if (!voteReceivedMessageSaveData.Acknowledged)
                {
                    ClientMsgVotesReceived voteReceived = new ClientMsgVotesReceived(voteReceivedMessageSaveData);
                    AddToInbox(voteReceived);
                }
            }
        }

        // Bracket changes are handled the same way; ClientMsgChangeBracket sets Acknowledged when
        // its ack succeeds, after which it is no longer added.
        foreach (SongFinishedBracketChangeMessageSaveData bracketChangedMessageSaveData in StarPlayerInfo.Instance.SongFinishedBracketChangeMessages)
        {
            if (!bracketChangedMessageSaveData.Acknowledged)
            {
                ClientMsgChangeBracket bracketChange = new ClientMsgChangeBracket(bracketChangedMessageSaveData);
                AddToInbox(bracketChange);
            }
        }
    }

    //
    //  END: Inbox Operations
    //

}
