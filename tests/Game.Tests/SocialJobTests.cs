// The social jobs (shared/maps/jobs.md rows 29-34, 43, 44), each through the game's own classes on the booted game
// and the stand-ins: the inbox and its gifts, friends, friends' info, gifts to a friend, contacts and NPC chats,
// guilds, and the chat over the game-server stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using AppProtos;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.GameSystems;
using UnityEngine;
using Xunit;
using Tb = zenmetor.Telbeto;

namespace Game.Tests
{
    [Collection("game")]
    public class SocialJobTests
    {
        readonly GameFixture game;

        public SocialJobTests(GameFixture fixture)
        {
            game = fixture;
        }

        // Another player on the REST stand-in, speaking the protocol the game speaks (MySerializer bodies, the hash
        // header on login and sync).
        class OtherPlayer
        {
            static readonly HttpClient Http = new HttpClient();
            readonly string host;
            public PayloadSecurity Security;

            public OtherPlayer(int port)
            {
                host = "http://127.0.0.1:" + port + "/api/";
                Security = Call<LoginResponse>("login", new LoginRequest { unityId = "other-" + Guid.NewGuid().ToString("N") }).payloadSecurity;
            }

            public string ZenmetorId { get { return Security.zenmetorId; } }

            public T Call<T>(string cmd, object request)
            {
                var p = request.GetType().GetProperty("payloadSecurity");
                if (p != null) p.SetValue(request, Security);
                var body = new MemoryStream();
                new MySerializer().Serialize(body, request);
                var message = new HttpRequestMessage(HttpMethod.Post, host + cmd) { Content = new ByteArrayContent(body.ToArray()) };
                byte[] key = Encoding.UTF8.GetBytes((Security != null ? Security.sessionKey : string.Empty) + "YOUR_PAYLOAD_KEY");
                message.Headers.Add("hash", Convert.ToHexString(MD5.HashData(body.ToArray().Concat(key).ToArray())).ToLowerInvariant());
                var reply = Http.Send(message);
                Assert.True(reply.IsSuccessStatusCode, cmd + " refused");
                return (T)new MySerializer().Deserialize(reply.Content.ReadAsStream(), null, typeof(T));
            }

            public SyncResponse Sync()
            {
                var reply = Call<SyncResponse>("sync", new SyncRequest());
                Security = reply.payloadSecurity;
                return reply;
            }
        }

        // Another player's client on the game server: its own socket, speaking the game's Telbeto messages.
        static object Await(Tb.RawSocketConnection connection, Func<object, bool> match, float seconds)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            while (DateTime.UtcNow < end)
            {
                Tb.EdgeEvent e;
                if (!connection.TryDequeueEvent(out e)) { System.Threading.Thread.Sleep(5); continue; }
                var m = e as Tb.MessageEvent;
                if (m != null && match(m.message)) return m.message;
            }
            return null;
        }

        [Fact]
        public void ChatTwoClientsInTheGlobalRoomSeeEachOthersMessage()
        {
            // The location's chat window logs in to the fixture's game server and joins the global room.
            var window = GameObject.Find("SceneHudCanvas").GetComponentInChildren<StarMPChatWindow>();
            var other = new Tb.RawSocketConnection();
            try
            {
                Assert.True(game.RunUntil(() => StarChatManager.Instance.isConnectedToChatRoom, 20), "the game did not join the global room");
                string room = StarChatManager.Instance.GetGlobalChat().roomName;

                other.Connect("127.0.0.1", game.EdgePort);
                Assert.True(game.RunUntil(other.IsConnected, 5), "the other client did not connect");
                other.Send(new Tb.CreatePlayerRequest("other-" + Guid.NewGuid().ToString("N"), "pw", "com.zenmetor.bad", Tb.PlatformType.ANDROID, "APP_STORE"));
                Assert.NotNull(Await(other, m => m is Tb.CreatePlayerResponse, 10));
                other.Send(new Tb.JoinManagedRoomRequest(null, room));
                Assert.NotNull(Await(other, m => m is Tb.JoinManagedRoomResponse, 10));

                // The window opened on its global tab shows a row for the other's message; its profile button opens
                // the profile page with the other's name.
                window.ToggleOn();
                window.ChangeTabs((int)StarMPChatWindow.TabType.Global);
                other.Send(new Tb.SendRoomMessageRequest(room, "[name=Ann Other][guild=None][album=No Album][fans=3][id=other-z]|hello from Ann"));
                StarMPChatListEntry row = null;
                Assert.True(game.RunUntil(() => (row = window.chatListRectTransform.GetComponentsInChildren<StarMPChatListEntry>().FirstOrDefault(e => e.message.text == "hello from Ann")) != null, 10), "no row for the other's message");
                row.profileButton.onClick.Invoke();
                Assert.Equal("Ann Other", StarProfilePage.Instance.title.text);
                Assert.True(StarProfilePage.Instance.profilePage.gameObject.activeSelf);
                StarProfilePage.Instance.OnCloseClicked();

                window.inputField.deselected = false;
                window.OnMessageSend("hi Ann");
                var seen = (Tb.ReceiveRoomMessageNotification)Await(other, m => m is Tb.ReceiveRoomMessageNotification && ((Tb.ReceiveRoomMessageNotification)m).message.EndsWith("|hi Ann"), 10);
                Assert.NotNull(seen);
                Assert.Contains("[id=" + NetworkUserProxy.Instance.ZenmetorId + "]", seen.message);
                window.ToggleOn();
                Assert.True(game.RunUntil(() => window.chatListRectTransform.childCount == 0, 10), "the window did not close");
            }
            finally
            {
                other.Disconnect(Tb.DisconnectReason.ClientInitiated);
            }
        }

        // The guild menu's popup once it shows.
        T Popup<T>() where T : Component
        {
            T popup = null;
            Assert.True(game.RunUntil(() => StarGuildsMenu.Instance != null && StarGuildsMenu.Instance.currentPopup != null
                && (popup = StarGuildsMenu.Instance.currentPopup.GetComponentInChildren<T>()) != null, 5), typeof(T).Name + " did not show");
            return popup;
        }

        static PopupDialog[] Dialogs()
        {
            return UnityEngine.Object.FindObjectsOfType<PopupDialog>();
        }

        [Fact]
        public void GuildsRefuseBadNamesSearchJoinLeaveAndCreate()
        {
            var other = new OtherPlayer(game.Port);
            string theirs = "Ann Band " + Guid.NewGuid().ToString("N").Substring(0, 6), mine = "Tess Band " + Guid.NewGuid().ToString("N").Substring(0, 6);
            Assert.Equal(GuildCode.SUCCESS, other.Call<CreateGuildResponse>("createguild", new CreateGuildRequest { name = theirs, desc = "covers", isPublic = true }).retVal);
            string firstName = StarPlayerInfo.Instance.m_CharacterFirstName;
            StarPlayerInfo.Instance.m_CharacterFirstName = "Tess";
            try
            {
                // An empty or filtered name is refused with a dialog, and nothing is asked of the server.
                game.Submit("guild");
                Popup<GuildMenuJoinOrCreate>().OnCreateGuildClick();
                var create = Popup<GuildMenuCreateGuild>();
                int dialogs = Dialogs().Length;
                create.guildDescText.text = "we play loud";
                create.guildNameText.text = string.Empty;
                create.OnCreateClick();
                create.guildNameText.text = "damn band";
                create.OnCreateClick();
                Assert.Equal(dialogs + 2, Dialogs().Length);
                Assert.True(string.IsNullOrEmpty(StarPlayerInfo.Instance.m_GuildId));
                foreach (var d in Dialogs()) d.OnButtonMiddleClick();
                StarGuildsMenu.Instance.CloseGuildsMenu();

                // Search and join the other's public guild; its main menu shows both members.
                game.RunUntil(() => false, 0.2f);
                game.Submit("guild");
                Popup<GuildMenuJoinOrCreate>().OnJoinGuildClick();
                var join = Popup<GuildMenuJoinGuild>();
                join.SearchInput.text = theirs;
                join.OnSearchInputSubmit();
                var panel = join.FirstSearchResultPanel.GetComponent<GuildMenuJoinGuild_Panel>();
                Assert.True(game.RunUntil(() => panel.Guild != null && panel.Guild.name == theirs, 10), "search found nothing");
                panel.OnPanelClick();
                join.OnJoinClick();
                Assert.True(game.RunUntil(() => StarPlayerInfo.Instance.m_GuildId == theirs.ToLowerInvariant() && Dialogs().Length > 0, 10), "not joined: " + StarPlayerInfo.Instance.m_GuildId + " " + Dialogs().Length + " " + string.Join("|", Dialogs().Select(d => d.MainBodyText.text)));
                Dialogs()[0].OnButtonMiddleClick();
                var main = StarGuildsMenu.Instance.MainMenu;
                Assert.True(game.RunUntil(() => main.gameObject.activeInHierarchy && main.MemberCount == 2, 10), "members not shown");

                // Leave it as a member.
                main.OnEditMemberButtonClick(Enumerable.Range(0, 2).Select(main.GetMember).Single(m => m.IsMyEntry));
                Popup<GuildMenuMemberOptions>().OnLeaveGuildClick();
                Assert.True(game.RunUntil(() => StarPlayerInfo.Instance.m_GuildId == null, 10), "not left");
                var check = other.Call<GuildUtilityResponse>("guildutility", new GuildUtilityRequest { guildName = theirs, type = OperateType.CHECK_UPDATE });
                Assert.Equal(other.ZenmetorId, check.guild.members.Single().zenmetorId);

                // Apply to a private guild: the request is sent, and its founder sees the applicant, not a member.
                var founder = new OtherPlayer(game.Port);
                string closed = "Cy Band " + Guid.NewGuid().ToString("N").Substring(0, 6);
                Assert.Equal(GuildCode.SUCCESS, founder.Call<CreateGuildResponse>("createguild", new CreateGuildRequest { name = closed, desc = "by invite", isPublic = false }).retVal);
                game.RunUntil(() => false, 0.2f);
                game.Submit("guild");
                Popup<GuildMenuJoinOrCreate>().OnJoinGuildClick();
                join = Popup<GuildMenuJoinGuild>();
                Assert.True(game.RunUntil(() => join.SearchInput.interactable, 10), "first search not answered");
                join.SearchInput.text = closed;
                join.OnSearchInputSubmit();
                panel = join.FirstSearchResultPanel.GetComponent<GuildMenuJoinGuild_Panel>();
                Assert.True(game.RunUntil(() => panel.Guild != null && panel.Guild.name == closed, 10), "private guild not found");
                panel.OnPanelClick();
                join.OnJoinClick();
                Assert.True(game.RunUntil(() => Dialogs().Any(d => d.TitleText.text == "Request Sent"), 10), "request not sent");
                Dialogs().First(d => d.TitleText.text == "Request Sent").OnButtonMiddleClick();
                var applied = founder.Call<GuildUtilityResponse>("guildutility", new GuildUtilityRequest { guildName = closed, type = OperateType.CHECK_UPDATE }).guild;
                Assert.Equal(NetworkUserProxy.Instance.ZenmetorId, applied.applications.Single().member.zenmetorId);
                Assert.Equal(founder.ZenmetorId, applied.members.Single().zenmetorId);
                Assert.Null(StarPlayerInfo.Instance.m_GuildId);

                // Create one's own.
                game.RunUntil(() => false, 0.2f);
                game.Submit("guild");
                Popup<GuildMenuJoinOrCreate>().OnCreateGuildClick();
                create = Popup<GuildMenuCreateGuild>();
                create.guildNameText.text = mine;
                create.guildDescText.text = "we play loud";
                create.OnCreateClick();
                Popup<GuildMenuGuildCreated>();
                Assert.Equal(mine.ToLowerInvariant(), StarPlayerInfo.Instance.m_GuildId);
                var found = other.Call<SearchGuildResponse>("searchguild", new SearchGuildRequest { searchKey = mine }).guilds.Single();
                Assert.Equal(NetworkUserProxy.Instance.ZenmetorId, found.founder.zenmetorId);
            }
            finally
            {
                if (StarGuildsMenu.Instance != null) StarGuildsMenu.Instance.CloseGuildsMenu();
                foreach (var d in Dialogs()) UnityEngine.Object.Destroy(d.gameObject);
                StarPlayerInfo.Instance.m_CharacterFirstName = firstName;
                StarPlayerInfo.Instance.m_GuildId = StarPlayerInfo.Instance.m_GuildName = null;
            }
        }

        // The game syncs (its save on demand) until the condition holds.
        void SyncUntil(Func<bool> condition, string what)
        {
            StarGameManager.Instance.DemandSave(true);
            Assert.True(game.RunUntil(() => condition() && !StarSyncProcess.InProgress, 20), what);
        }

        static NotificationResponse Notice(OtherPlayer from, NotificationRequest request)
        {
            return from.Call<NotificationResponse>("notice", request);
        }

        [Fact]
        public void FriendsInviteAcceptedOnBothSidesAddBlockAndReportFromTheProfilePage()
        {
            var ann = new OtherPlayer(game.Port);
            var bo = new OtherPlayer(game.Port);
            string me = NetworkUserProxy.Instance.ZenmetorId;
            // Ann typed the player's friend code: an invite arrives after a sync and is accepted from the inbox.
            var invite = new NotificationUserFriendInvite { senderName = "Ann Other", source = SourceType.FRIEND_THEIR_CODE, dateCreated = 1000 };
            invite.receiverIds.Add(me);
            Notice(ann, new NotificationRequest { notificationUserFriendInvites = { invite } });
            WebMsgFriendInvite shown = null;
            SyncUntil(() => (shown = NetworkManager.Instance.userInfo.userInbox.OfType<WebMsgFriendInvite>().FirstOrDefault(m => m.FriendZenmetorID == ann.ZenmetorId)) != null, "no invite in the inbox");
            var entry = Program.Entry<StarHudInboxMessageListEntry>();
            entry.Init(shown, 0);
            entry.OnButtonPressed(0);
            Assert.True(game.RunUntil(() => StarPlayerInfo.Instance.IsFriendPlayerId(ann.ZenmetorId) && !StarNoticeProcess.InProgress
                && !NetworkManager.Instance.userInfo.userInbox.Contains(shown), 10), "invite not accepted");
            var back = ann.Sync().notificationUserFriendInvites.Single(n => n.senderId == me);
            Assert.Equal(SourceType.FRIEND_REQUEST_FINISHED, back.source);
            UnityEngine.Object.Destroy(entry.gameObject);

            // Bo's profile page, the location's: add him (he gets the invite), then report him (he is blocked, the
            // stand-in counts the report).
            var profile = StarProfilePage.Instance;
            var dialogs = StarDialogManager.Instance;
            profile.InitializeProfile("Bo", bo.ZenmetorId);
            Assert.True(profile.addFriendButton.gameObject.activeSelf);
            profile.addFriendButton.onClick.Invoke();
            dialogs.OnClickRight();
            Assert.True(game.RunUntil(() => !StarNoticeProcess.InProgress, 10));
            Assert.Equal(SourceType.SRC_PROFILE_PAGE, bo.Sync().notificationUserFriendInvites.Single(n => n.senderId == me).source);
            profile.reportUserButton.onClick.Invoke();
            dialogs.OnClickRight();
            Assert.True(StarPlayerInfo.Instance.IsBlockedPlayerId(bo.ZenmetorId));
            Assert.True(game.RunUntil(() => !StarReportProcess.InProgress && (int)Stored(bo.ZenmetorId, "Reports") == 1, 10), "report not taken");

            // Ann's: a friend, so no add button; blocked, she leaves the friends the stand-in holds for the player (who
            // keeps a friend by code: the sync sends the friends while there are some). The own profile has no buttons.
            StarPlayerInfo.Instance.AddLocalFriendPlayerId(new OtherPlayer(game.Port).ZenmetorId);
            SyncUntil(() => ((User)Stored(me, "User")).friends.Contains(ann.ZenmetorId), "friends not synced");
            profile.InitializeProfile("Ann Other", ann.ZenmetorId);
            Assert.False(profile.addFriendButton.gameObject.activeSelf);
            profile.blockUserButton.onClick.Invoke();
            dialogs.OnClickRight();
            SyncUntil(() => !((User)Stored(me, "User")).friends.Contains(ann.ZenmetorId), "block not synced");
            profile.InitializeProfile("Me", me);
            Assert.False(profile.addFriendButton.gameObject.activeSelf || profile.blockUserButton.gameObject.activeSelf || profile.reportUserButton.gameObject.activeSelf);
        }

        // A field of what the REST stand-in holds for a player's account.
        static object Stored(string zenmetorId, string field)
        {
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
            var accounts = (System.Collections.IEnumerable)typeof(RestServer.Server).GetField("accounts", all).GetValue(Program.Rest);
            var account = accounts.Cast<object>().Single(a => ((User)a.GetType().GetField("User").GetValue(a)).zenmetorId == zenmetorId);
            return account.GetType().GetField(field).GetValue(account);
        }

        [Fact]
        public void FriendsInfoOfALocalFriendWithoutFacebook()
        {
            var cy = new OtherPlayer(game.Port);
            var save = new SyncRequest { user = new User { username = "Cy:Other", currentClothing = new byte[] { 8, 1 } }, dirtyIndicator = (1 << 12) | (1 << 6) };
            cy.Security = cy.Call<SyncResponse>("sync", save).payloadSecurity;
            // The player types Cy's friend code; not signed in to Facebook, the friends tab asks for its local friends.
            var window = Program.Entry<FriendCodeEntryWindow>();
            window.codeInput.text = cy.ZenmetorId;
            window.OnSubmitClicked();
            Assert.Contains(cy.ZenmetorId, StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs);
            Assert.False(ASocialManager.Instance.IsFacebookLoggedIn());
            StarClothingFindCurrentProcess.FindCurrentClothing(StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs);
            StarFindUserBaseInfoProcess.FindUserBaseInfo(StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs);
            Assert.True(game.RunUntil(() => !StarClothingFindCurrentProcess.InProgress && !StarFindUserBaseInfoProcess.InProgress, 10), "no answer");
            Assert.Equal("Cy Other", StarFindUserBaseInfoProcess.GetUserBaseInfo(cy.ZenmetorId).username);
            Assert.True(StarClothingFindCurrentProcess.HaveClothes(cy.ZenmetorId));
            UnityEngine.Object.Destroy(window.gameObject);
        }

        [Fact]
        public void PhoneCallRingsAtAFadeInAndItsAnswerTakesTheChatOutcome()
        {
            // The manager calls once the first gig is done (the quest's outcome sets the chat's variable).
            gtVariableTable.SetValue("manager_call", 1);
            int cash = StarPlayerInfo.Instance.m_Cash;
            game.Submit("reloadscene");
            Assert.True(game.RunUntil(() => GameFixture.InLocation && StarPhoneChatWindow.Instance != null && StarPhoneChatWindow.Instance.m_InPhoneCall, 30), "no call");
            var phone = StarPhoneChatWindow.Instance;
            Assert.Contains("manager", phone.phoneText.text.text);

            // Answered: the ring animation ends, the call opens on its first page with its option.
            phone.PhoneAnimationCompleteEvent();
            Assert.True(game.RunUntil(() => phone.ChatWindow.m_windowState == StarChatUIObject.ChatWindowState.Opened, 10), "call not opened");
            Assert.Equal("Great first gig! The crowd loved you.", phone.ChatWindow.mainChatContent.text.text);
            var option = UnityEngine.Object.FindObjectsOfType<StarChatOptionUIObject>().Single(o => o.optionText.text.text == "Thanks!");
            option.OnClick(null);
            Assert.True(game.RunUntil(() => phone.ChatWindow.m_windowState == StarChatUIObject.ChatWindowState.Closed, 10), "call not closed");
            Assert.Equal(0, gtVariableTable.GetValue("manager_call"));
            Assert.True(game.RunUntil(() => !phone.m_InPhoneCall, 5), "phone not reset");
            gtRewardManager.Instance.TriggerAllRewards();
            Assert.True(game.RunUntil(() => StarPlayerInfo.Instance.m_Cash == cash + 50, 10), "no reward");
        }

        // Ann, added by her meeting chat's event, deleted and restored by the restore event.
        [Fact]
        public void ContactAddedByItsEventDeletedAndRestored()
        {
            game.MeetContacts();
            var contacts = StarGameManager.Instance.GetComponent<StarContactManager>();
            int count = contacts.numberOfContacts;
            Assert.Equal(StarContactManager.ContactDefinition.ContactType.Romantic, contacts.FindContact(2).type);

            contacts.DeleteContact(contacts.FindContactIndex(2));
            Assert.False(contacts.IsContact(2));
            Assert.True(contacts.FindDeletedContact(2).broken);
            Assert.Equal(count - 1, contacts.numberOfContacts);

            gtVariableTable.SetValue("contact_npc", 2);
            Assert.Equal(">> run event restore_deleted_relationship", game.Submit("runevent restore_deleted_relationship contact_npc"));
            Assert.False(contacts.FindContact(2).broken);
            Assert.False(contacts.IsDeletedContact(2));
            Assert.Equal(count, contacts.numberOfContacts);
        }

        // Contacts met in play: the manager from his first call, always available and never deletable (no delete button);
        // Max and Ann, met at Starbeans, a friend and a romantic contact.
        [Fact]
        public void ContactsAreMetInPlayAndTheManagerIsAlwaysAvailableAndKept()
        {
            game.MeetContacts();
            var contacts = StarGameManager.Instance.GetComponent<StarContactManager>();
            Assert.Equal(StarContactManager.ContactDefinition.ContactType.Professional, contacts.FindContact(0).type);
            Assert.Equal(StarContactManager.ContactDefinition.ContactType.Professional, contacts.FindContact(1).type);
            Assert.Equal(StarContactManager.ContactDefinition.ContactType.Romantic, contacts.FindContact(2).type);
            contacts.MakeContactUnavailable(contacts.FindContactIndex(0));
            Assert.Equal(0, contacts.TimeUntilContactIsAvailable(contacts.FindContactIndex(0)));
            var window = ContactsWindow;
            try
            {
                game.RunUntil(() => false, 0.1f);
                window.CreateContactsWindow(StarContactsWindow.Context.None);
                Entry(window, 0).OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null));
                Assert.False(window.displayWindow.transform.GetChild(4).gameObject.activeSelf, "a delete button");
                Entry(window, 1).OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null));
                Assert.True(window.displayWindow.transform.GetChild(4).gameObject.activeSelf, "no delete button");
            }
            finally
            {
                window.Close();
            }
        }

        // A character as a location or the store shows it: its skeleton's clothing slots come from the lists.
        static StarSpineComponent Character(bool isBoy)
        {
            var go = new GameObject("PlayerCharacter");
            go.SetActive(false);
            Program.Character(go, isBoy ? "boy" : "girl").SetActive(true);
            return go.GetComponent<StarSpineComponent>();
        }

        [Fact]
        public void GiftFromAFriendArrivesAfterSyncAndIsCreditedOnce()
        {
            var character = Character(StarPlayerInfo.Instance.m_isBoy);
            var ann = new OtherPlayer(game.Port);
            var gift = new NotificationUserGiftGive { senderName = "Ann Other", title = "3" };
            gift.giftIds.Add("hairs:long");
            gift.giftIds.Add("hairs:short");
            gift.receiverIds.Add(NetworkUserProxy.Instance.ZenmetorId);
            Notice(ann, new NotificationRequest { notificationUserGiftGives = { gift } });
            WebMsgClothingGift shown = null;
            var entry = Program.Entry<StarHudInboxMessageListEntry>();
            try
            {
                game.RunUntil(() => false, 0.1f);
                SyncUntil(() => (shown = NetworkManager.Instance.userInfo.userInbox.OfType<WebMsgClothingGift>().FirstOrDefault()) != null, "no gift in the inbox");
                Func<int> owned = () => StarPlayerInfo.Instance.m_OwnedCustomizations[gtHelpers.Hash("hairs")] == null ? 0
                    : StarPlayerInfo.Instance.m_OwnedCustomizations[gtHelpers.Hash("hairs")].Count(c => c.customizationIndex == 1);
                Assert.Equal(0, owned());
                Assert.Equal(2, NetworkManager.Instance.userInfo.userInbox.OfType<WebMsgClothingGift>().Count());
                foreach (var each in NetworkManager.Instance.userInfo.userInbox.OfType<WebMsgClothingGift>().ToList())
                {
                    entry.Init(each, 0);
                    entry.OnButtonPressed(0);
                    Assert.True(game.RunUntil(() => !NetworkManager.Instance.userInfo.userInbox.Contains(each), 10), "gift not accepted");
                }
                Assert.Equal(1, owned());
                SyncUntil(() => true, "no sync");
                Assert.Empty(NetworkManager.Instance.userInfo.userInbox.OfType<WebMsgClothingGift>());
                Assert.Equal(1, owned());
            }
            finally
            {
                UnityEngine.Object.Destroy(entry.gameObject);
                UnityEngine.Object.Destroy(character.gameObject);
            }
        }

        // Bo, another player who wears and owns what the player's clothing save holds, added by his friend code: the Friends
        // tab's gift button for him opens the store, which lists the shipped shirt he lacks. Too little cash shows the
        // out-of-currency popup and sends nothing; with enough, the shirt goes to Bo (the REST stand-in holds the gift).
        [Fact]
        public void GiftBoughtInTheStoreForAFriendIsSentToTheFriend()
        {
            string clothes = StarProtoBufSerialization.savePath + "GROUP_CLOTHINGINFO", from = Application.loadedLevelName;
            Assert.True(game.RunUntil(() => File.Exists(clothes), 40), "no clothing save");
            var bo = new OtherPlayer(game.Port);
            var save = new SyncRequest { user = new User { username = "Bo:Other", isBoy = StarPlayerInfo.Instance.m_isBoy, clothingInfo = File.ReadAllBytes(clothes),
                currentClothing = StarPlayerInfo.Instance.getSendableCurrentClothing() }, dirtyIndicator = (1 << 5) | (1 << 6) | (1 << 12) | (1 << 13) };
            bo.Security = bo.Call<SyncResponse>("sync", save).payloadSecurity;
            int cash = StarPlayerInfo.Instance.m_Cash;
            var window = ContactsWindow;
            window.friendCodeEntryWindow.codeInput.text = bo.ZenmetorId;
            window.friendCodeEntryWindow.OnSubmitClicked();
            try
            {
                window.CreateContactsWindow(StarContactsWindow.Context.Gift, (int)StarContactsWindow.TabType.Friends);
                StarHudContactsFacebookListEntry friend = null;
                Assert.True(game.RunUntil(() => (friend = window.contactsList.GetComponentsInChildren<StarHudContactsFacebookListEntry>()
                    .FirstOrDefault(e => e.ZenmetorID == bo.ZenmetorId)) != null, 5), "friend not listed");
                friend.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null));
                Assert.True(game.RunUntil(() => StarClothingFindCurrentProcess.HaveAllClothes(bo.ZenmetorId), 10), "friend not shown");
                window.OnGiftContactClicked();
                Assert.True(game.RunUntil(() => Application.loadedLevelName == "store" && GameFixture.InLocation, 30f), "no store");
                var shop = UnityEngine.Object.FindObjectOfType<StarShopWindow>();
                StarClothingListEntry shirt = null;
                Assert.True(game.RunUntil(() => (shirt = shop.shopList.GetComponentInChildren<StarClothingListEntry>()) != null, 5), "nothing listed");
                Assert.Equal("tee:100", shirt.customizationName + ":" + shirt.price.text);
                shirt.transform.GetChild(0).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();

                StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("cash"), 50);
                shop.OnDoneClicked();
                StarDialogManager.Instance.OnClickRight();
                Assert.True(StarDialogManager.Instance.m_NeedCurrencyPopup.gameObject.activeSelf, "no popup");
                StarDialogManager.Instance.m_NeedCurrencyPopup.HidePopup();
                Assert.Equal(50, StarPlayerInfo.Instance.m_Cash);
                Assert.Empty(StarPlayerInfo.Instance.m_GiftsToSend);

                StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("cash"), 150);
                shop.OnDoneClicked();
                StarDialogManager.Instance.OnClickRight();
                Assert.Equal(50, StarPlayerInfo.Instance.m_Cash);
                Assert.True(game.RunUntil(() => StarPlayerInfo.Instance.m_GiftsToSend.Count == 0 && !StarNoticeProcess.InProgress, 15), "gift not sent");
                var gift = bo.Sync().notificationUserGiftGives.Single(n => n.senderId == NetworkUserProxy.Instance.ZenmetorId);
                Assert.StartsWith("shirts:tee", gift.giftIds.Single());
                Assert.Equal("2", gift.title);
                Assert.True(game.RunUntil(() => Application.loadedLevelName == from && GameFixture.InLocation, 30f), "not back from the store");
            }
            finally
            {
                StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs.Remove(bo.ZenmetorId);
                StarGameManager.Instance.m_storeType = StarGameManager.EStoreType.Player;
                StarGameManager.Instance.m_storeFriendZenmetorId = null;
                StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("cash"), cash);
                if (window != null) window.Close();
                if (Application.loadedLevelName != from) pellaNo.Manager.gtGameManager.StartSceneTransition(from);
                game.RunUntil(() => Application.loadedLevelName == from && GameFixture.InLocation, 30f);
            }
        }

        [Fact]
        public void ContactSlotBoughtWithGemsFromTheContactsWindow()
        {
            var contacts = StarGameManager.Instance.GetComponent<StarContactManager>();
            int size = contacts.contactsListSize, bought = contacts.GetBoughtContactSlots();
            int gems = StarPlayerInfo.Instance.m_Prem;
            StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("prem"), 20);
            var window = ContactsWindow;
            try
            {
                game.RunUntil(() => false, 0.1f);
                window.CreateContactsWindow(StarContactsWindow.Context.None);
                var list = window.contactsList.transform;
                Assert.True(game.RunUntil(() => list.childCount == size + 1, 5), "list not shown");
                var increase = list.GetChild(size).GetComponent<StarHudContactsListEntry>();
                increase.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null));
                StarDialogManager.Instance.OnClickRight();
                Assert.Equal(size + 1, contacts.contactsListSize);
                Assert.Equal(bought + 1, contacts.GetBoughtContactSlots());
                Assert.Equal(15, StarPlayerInfo.Instance.m_Prem);
                Assert.Equal(size + 2, list.childCount);
            }
            finally
            {
                window.Close();
                StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("prem"), gems);
            }
        }

        // Once the first quest is done, the contacts window shows the delete button for a contact that may be deleted
        // (Ann, met at Starbeans: no guest of the player's); it deletes her once the player says yes.
        [Fact]
        public void ContactsWindowShowsADeleteButtonForADeletableContact()
        {
            game.MeetContacts();
            var contacts = StarGameManager.Instance.GetComponent<StarContactManager>();
            var window = ContactsWindow;
            try
            {
                game.RunUntil(() => false, 0.1f);
                window.CreateContactsWindow(StarContactsWindow.Context.None);
                Assert.True(game.RunUntil(() => window.contactsList.transform.childCount == contacts.contactsListSize + 1, 5), "list not shown");
                Entry(window, 2).OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null));
                Assert.True(window.displayWindow.transform.GetChild(4).gameObject.activeSelf, "no delete button");
                window.OnDeleteContactClicked();
                Assert.Equal("Delete Contact?", StarDialogManager.Instance.titleText.text);
                StarDialogManager.Instance.OnClickRight();
                Assert.False(contacts.IsContact(2));
            }
            finally
            {
                window.Close();
                contacts.RestoreDeletedContact(2);
            }
        }

        // The HUD's phone button opens the phone menu, each of its entries shown; its contacts entry closes the menu and
        // opens the contacts window listing the player's contacts (the manager after the first quest).
        [Fact]
        public void PhoneButtonOpensTheMenuWhoseContactsEntryOpensTheContactsWindow()
        {
            game.FinishTheFirstQuest();
            var hud = GameObject.Find("BottomHudObject").GetComponent<StarBottomRightHud>();
            var window = ContactsWindow;
            try
            {
                hud.transform.Find("PhoneButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                var entries = hud.phoneList.GetComponentsInChildren<UnityEngine.UI.Button>(true);
                Assert.True(hud.phoneMenu.gameObject.activeSelf, "menu not open");
                Assert.Equal(8, entries.Count(e => e.gameObject.activeInHierarchy));
                game.RunUntil(() => false, 1f);
                entries[0].onClick.Invoke();
                Entry(window, 0);
                Assert.True(game.RunUntil(() => !hud.phoneMenu.gameObject.activeSelf, 2f), "menu still open");
            }
            finally
            {
                window.Close();
            }
        }

        // Quest events the quest, chat and guide data run, through the console as they call them: the FTUE's next HUD step;
        // a character's animation set at the spot it stands on (Max at the manager's spot, as before he is met; none at a
        // spot that isn't there); the contacts window opened on its contacts tab.
        [Fact]
        public void QuestEventsStepTheHudAnimateASpotsCharacterAndOpenTheContacts()
        {
            game.FinishTheFirstQuest();
            int met = gtVariableTable.GetValue("met_max"), full = gtVariableTable.GetValue("is_contacts_list_full");
            var window = ContactsWindow;
            try
            {
                game.Submit("setvar met_max 0");
                game.Submit("setvar is_contacts_list_full 0");
                game.WalkTo("restaurant_starbeans");
                int step = gtVariableTable.GetValue("hud_progress");
                game.Submit("runevent enable_next_hud ;");
                game.Submit("runevent enable_next_hud ;");
                Assert.Equal(step + 2, gtVariableTable.GetValue("hud_progress"));
                var spot = GameObject.Find("manager").transform;
                StarSpineComponent character = null;
                Assert.True(game.RunUntil(() => spot.childCount > 0 && (character = spot.GetChild(spot.childCount - 1).GetComponent<StarSpineComponent>()) != null, 10f));
                var set = typeof(StarSpineComponent).GetField("currentAnimationSet", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                game.Submit("runevent play_animation no_such_marker;Idle");
                game.Submit("runevent play_animation manager;NPC_IdleOnly");
                Assert.Equal("NPC_IdleOnly", set.GetValue(character));
                window = ContactsWindow;
                game.Submit("runevent manage_contacts ;");
                Entry(window, 0);
            }
            finally
            {
                window.Close();
                game.Submit("setvar met_max " + met);
                game.Submit("setvar is_contacts_list_full " + full);
                game.WalkTo("downtown");
            }
        }

        // The location HUD's contacts window.
        static StarContactsWindow ContactsWindow
        {
            get { return GameObject.Find("ContactsWindow").GetComponent<StarContactsWindow>(); }
        }

        // An NPC's entry in the open contacts window, once it is listed.
        StarHudContactsListEntry Entry(StarContactsWindow window, int npcIndex)
        {
            StarHudContactsListEntry entry = null;
            Assert.True(game.RunUntil(() => (entry = window.contactsList.GetComponentsInChildren<StarHudContactsListEntry>()
                .FirstOrDefault(e => e.npcIndex == npcIndex)) != null, 5), "contact not listed");
            return entry;
        }

        // Ann, busy, hurried with gems from the contacts window at Starbeans, then called to a date through the date spot:
        // she shows there, her chat ends the audition and, once the date is on, her next one fills it to its result.
        [Fact]
        public void ContactHurriedWithGemsThenCalledForADateThatRunsToItsResult()
        {
            var contacts = StarGameManager.Instance.GetComponent<StarContactManager>();
            var projects = gtStaticComponent<ProjectManager>.Instance;
            string from = Application.loadedLevelName;
            game.MeetContacts();
            int gems = StarPlayerInfo.Instance.m_Prem, next = projects.GetNextProjectID();
            ProjectInstance date = null;
            try
            {
                game.Submit("loadscene restaurant_starbeans");
                Assert.True(game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == "restaurant_starbeans", 30));

                // Ann was called to a party a moment ago, so she is busy for the hour; hurrying her costs gems.
                contacts.MakeContactUnavailable(contacts.FindContactIndex(2));
                StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("prem"), 20);
                var window = ContactsWindow;
                window.CreateContactsWindow(StarContactsWindow.Context.CallParty);
                Entry(window, 2).OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null));
                var display = window.displayWindow.transform;
                Assert.True(display.GetChild(3).gameObject.activeSelf && !display.GetChild(1).gameObject.activeSelf);
                window.OnHurryContactClicked();
                StarDialogManager.Instance.OnClickRight();
                Assert.InRange(StarPlayerInfo.Instance.m_Prem, 15, 16);
                Assert.Equal(0, contacts.TimeUntilContactIsAvailable(contacts.FindContactIndex(2)));
                Assert.True(display.GetChild(1).gameObject.activeSelf);
                window.Close();

                // The date spot's invite button: Ann, a romantic contact, is called and her date here begins.
                GameObject.Find("invite_date").GetComponentInChildren<StarDateInviteButton>().GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                Entry(window, 2).OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null));
                window.OnCallContactClicked();
                var guest = StarPlayerInfo.Instance.m_Guests.Single(g => g.entityName == "npc_specific_2" && g.anchor == "invite_date");
                date = projects.ProjectInstanceList.Single(p => p.basicData.uniqueId == guest.projectId);
                Assert.Equal("date_restaurant_starbeans", date.projectDef.name);
                Assert.True(game.RunUntil(() => GameFixture.InLocation && projects.CurrActiveProject == date, 30), "the date did not start here");

                var spot = GameObject.Find("invite_date");
                Assert.Equal("npc_specific_2", spot.GetComponent<StarNPCComponent>().NPCUniqueId);
                spot.GetComponent<StarChatWindow>().ChatWindow.OnClick();
                game.Answer(spot.GetComponent<StarChatWindow>(), "Let's sit down!");
                Assert.True(game.RunUntil(() => GameFixture.InLocation && GameObject.Find("invite_date") != spot, 30), "the date did not go on");
                Assert.Equal((int)EProjectStage.Working, date.basicData.stage);
                spot = GameObject.Find("invite_date");
                spot.GetComponent<StarChatWindow>().ChatWindow.OnClick();
                game.Answer(spot.GetComponent<StarChatWindow>(), "Let me tell you...");
                gtRewardManager.Instance.TriggerAllRewards();
                var result = UnityEngine.Object.FindObjectOfType<StarProjectComplete>();
                Assert.True(game.RunUntil(() => result.projectCompletePopup.activeSelf, 10), "no result");
                Assert.DoesNotContain(date, projects.ProjectInstanceList);
                Assert.Contains(StarPlayerInfo.Instance.m_CompletedProjects, p => p.m_ProjectDefName == "date_restaurant_starbeans");
                game.RunUntil(() => false, 1.5f);
                result.CloseDialog();
            }
            finally
            {
                if (date != null && projects.ProjectInstanceList.Contains(date)) ProjectManager.cancelProject(date);
                projects.SetNextProjectID(next);
                StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("prem"), gems);
                game.Submit("loadscene " + from);
                game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == from, 30);
            }
        }

        // With a house party on at home, Ann's date at Starbeans runs to its result, then the party's: the two results, shown
        // one after the other in the same scene, each list and pay their own cash once: none of their roles', each its one
        // guest's bonus (Ann, the manager).
        [Fact]
        public void ADateResultThenAPartyResultInOneSceneEachPayTheirOwnCash()
        {
            var contacts = StarGameManager.Instance.GetComponent<StarContactManager>();
            var projects = gtStaticComponent<ProjectManager>.Instance;
            var player = StarPlayerInfo.Instance;
            string from = Application.loadedLevelName;
            int next = projects.GetNextProjectID();
            game.MeetContacts();
            ProjectInstance date = null, party = null;
            try
            {
                game.WalkTo(player.m_HomeLocation);
                var button = UnityEngine.Object.FindObjectOfType<StarPartyStartButton>();
                button.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                button.options[0].GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                party = projects.ProjectInstanceList.Last();
                Assert.True(game.RunUntil(() => GameFixture.InLocation && projects.CurrActiveProject == party, 30), "no party");
                game.WalkTo("restaurant_starbeans");
                // Ann, free again after an earlier date, is called through the date spot; her date runs to its result.
                contacts.MakeContactAvailable(contacts.FindContactIndex(2));
                GameObject.Find("invite_date").GetComponentInChildren<StarDateInviteButton>().GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                var window = ContactsWindow;
                Entry(window, 2).OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null));
                window.OnCallContactClicked();
                date = projects.ProjectInstanceList.Single(p => p.basicData.uniqueId == player.m_Guests.Last(g => g.entityName == "npc_specific_2" && g.anchor == "invite_date").projectId);
                Assert.True(game.RunUntil(() => GameFixture.InLocation && projects.CurrActiveProject == date, 30), "the date did not start here");
                var spot = GameObject.Find("invite_date");
                spot.GetComponent<StarChatWindow>().ChatWindow.OnClick();
                game.Answer(spot.GetComponent<StarChatWindow>(), "Let's sit down!");
                Assert.True(game.RunUntil(() => GameFixture.InLocation && GameObject.Find("invite_date") != spot, 30), "the date did not go on");
                spot = GameObject.Find("invite_date");
                spot.GetComponent<StarChatWindow>().ChatWindow.OnClick();
                game.Answer(spot.GetComponent<StarChatWindow>(), "Let me tell you...");
                gtRewardManager.Instance.TriggerAllRewards();
                var result = UnityEngine.Object.FindObjectOfType<StarProjectComplete>();
                Assert.True(game.RunUntil(() => result.projectCompletePopup.activeSelf, 10), "no date result");
                Assert.Equal(new[] { "cash=5" }, result.m_Rewards.Where(r => r.First == "cash").Select(r => r.First + "=" + r.Second));
                Assert.Equal("5", result.cashAddedText.text);
                CloseAndCollect(result, 5);

                // The party, played to its result in the same scene, pays its own bonus alone.
                projects.RewardCollected(party, (int)party.basicData.targetPerformanceRating);
                Assert.True(game.RunUntil(() => result.projectCompletePopup.activeSelf && result.m_Project.m_ProjectDefName == "house_party", 10), "no party result");
                Assert.Same(result, UnityEngine.Object.FindObjectOfType<StarProjectComplete>());
                // Its guest's entry heads the list, in the date's entry's place.
                Assert.Equal(100f, result.assistanceList.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition.y);
                Assert.Equal(new[] { "cash=5" }, result.m_Rewards.Where(r => r.First == "cash").Select(r => r.First + "=" + r.Second));
                CloseAndCollect(result, 5);
            }
            finally
            {
                foreach (var p in new[] { date, party }) if (p != null && projects.ProjectInstanceList.Contains(p)) ProjectManager.cancelProject(p);
                projects.SetNextProjectID(next);
                game.Submit("loadscene " + from);
                game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == from, 30);
            }
        }

        // A rank-up through a gig's tweet: the Starbeans gig's result at its best rating queues a fan's tweet, its 5-star
        // text; closed, it adds the role's most fame, which ranks up a player one fame short of rank E: the rank-up popup
        // shows its text, and closed, it pays the rank's cash and gem once.
        [Fact]
        public void AGigsTweetClosedAddsItsFameAndRanksUpThePlayerWhosePopupPaysOnce()
        {
            var player = StarPlayerInfo.Instance;
            var projects = gtStaticComponent<ProjectManager>.Instance;
            var rankProperty = typeof(StarPlayerInfo).GetProperty("m_HighestRankAchieved");
            string from = Application.loadedLevelName;
            game.FinishTheFirstQuest();
            float fame = player.m_CurFame;
            int rank = player.m_HighestRankAchieved;
            ProjectInstance gig = null;
            try
            {
                gig = game.StartTheStarbeansGig();
                // One fame short of rank E, never reached (which only the game sets).
                game.Submit("givefans " + (StarUtilities.FameRanksValues[1] - 1 - fame));
                rankProperty.SetValue(player, 0);
                projects.RewardCollected(gig, (int)gig.basicData.targetPerformanceRating);
                var result = UnityEngine.Object.FindObjectOfType<StarProjectComplete>();
                Assert.True(game.RunUntil(() => result.projectCompletePopup.activeSelf && result.m_Project.m_ProjectDefName == gig.projectDef.name, 10), "no result");
                game.RunUntil(() => false, 1.5f);
                result.CloseDialog();
                var tweeter = StarHudTweeter.Instance;
                Assert.True(game.RunUntil(() => tweeter.m_IsTweetOpen, 5), "no tweet");
                var tweet = player.m_Tweeters.Single();
                Assert.Equal(gtVariableTable.ListManager.GetItemAtIndex("tweets:body_5star", tweet.tweetListIndex), tweeter.bodyText.text);
                Assert.Equal(gig.role.fameRewardMax, tweet.fame);
                // The result's rewards and its to-do collected, and a level-up they bring taken.
                var dialog = UnityEngine.Object.FindObjectOfType<StarLevelUpDialog>();
                UnityEngine.Object.FindObjectOfType<StarGoalsHud>().OnClickCollect();
                gtRewardManager.Instance.TriggerAllRewards();
                game.RunUntil(() => false, 1f);
                if (player.m_showLevelUpDialog) dialog.GiveLevelUpReward();
                gtRewardManager.Instance.TriggerAllRewards();
                game.RunUntil(() => false, 1f);
                int cash = player.m_Cash, gems = player.m_Prem;

                // Tapped twice while the tweet slides away, it pays once.
                var tweetClose = tweeter.container.transform.Find("CloseButton").GetComponent<UnityEngine.UI.Button>();
                tweetClose.onClick.Invoke();
                tweetClose.onClick.Invoke();
                Assert.Equal(StarUtilities.FameRanksValues[1] - 1 + tweet.fame, player.m_CurFame, 3);
                Assert.Equal(1, player.m_HighestRankAchieved);
                Assert.True(dialog.rankUpPopup.activeSelf);
                Assert.Equal("Your fame grows! More fans know your name and come to your gigs.", dialog.rankUpText.text);
                Assert.True(game.RunUntil(() => player.m_Tweeters.Count == 0, 5), "the tweet stayed");
                var close = dialog.rankUpCloseButton.GetComponent<UnityEngine.UI.Button>();
                close.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null));
                gtRewardManager.Instance.TriggerAllRewards();
                Assert.True(game.RunUntil(() => player.m_Cash == cash + 100 && player.m_Prem == gems + 1, 10), "not paid");
                game.RunUntil(() => false, 1f);
                Assert.False(dialog.rankUpPopup.activeSelf);
                // Its close button went with it: a second tap pays nothing.
                close.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null));
                gtRewardManager.Instance.TriggerAllRewards();
                game.RunUntil(() => false, 1f);
                Assert.Equal(cash + 100, player.m_Cash);
                Assert.Equal(gems + 1, player.m_Prem);
            }
            finally
            {
                game.CloseTheTweet();
                rankProperty.SetValue(player, rank);
                game.Submit("givefans " + (fame - player.m_CurFame));
                game.EndTheGig(gig);
                game.Submit("loadscene " + from);
                game.RunUntil(() => GameFixture.InLocation && Application.loadedLevelName == from, 30);
            }
        }

        // A shown result closed once its stars are in, as the player closes it, and its cash collected: it pays the given cash.
        void CloseAndCollect(StarProjectComplete result, int pay)
        {
            game.RunUntil(() => false, 1.5f);
            gtRewardManager.Instance.TriggerAllRewards();
            int cash = StarPlayerInfo.Instance.m_Cash;
            result.CloseDialog();
            Assert.True(game.RunUntil(() => !result.projectCompletePopup.activeSelf, 5));
            gtRewardManager.Instance.TriggerAllRewards();
            Assert.True(game.RunUntil(() => StarPlayerInfo.Instance.m_Cash == cash + pay, 10), "not paid " + pay);
        }
    }
}
