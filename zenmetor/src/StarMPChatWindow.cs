/*
 * Runs a multiplayer chat panel. Opening the panel or switching tabs picks a chat channel, tweens
 * the panel in or out and resets the scroll list. Each frame, Update pumps the Telbeto client and
 * pulls any new messages for the current channel from StarChatManager. It parses their tag header
 * into MPChatDefinition records kept newest-first in chatList, then recomputes their layout.
 * UpdateChatList then takes pooled list entries from the "MPChat" pool only for records that
 * overlap the visible area, and returns the rest. Outgoing text is wrapped in the same tag header
 * and routed to the channel that matches mChatType.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
using pellaNo;
using pellaNo.Objects;
using zenmetor.Telbeto;
using pellaNo.UI;

public class StarMPChatWindow : MonoBehaviour 
{
		/// <summary>
		/// One parsed chat line plus its layout state. position is the record's y offset in the
		/// list (zero or negative), height is its measured height, and active says whether a pooled
		/// entry is currently shown for it.
		/// </summary>
		public class MPChatDefinition
		{
			public string header;
			public string name;
			public string guild;
			public int fans = 0;
			public string message;
			public bool isPlayerMessage;
			/// <summary>
			/// A DateTime with zero ticks compares as the earliest possible time, so an unset stamp
			/// sorts as oldest.
			/// </summary>
			public DateTime timeStamp = new DateTime(0L);
			public string albumID;
			public string zenmetorID;
			public float position = 0f;
			public float height = 0f;
			public bool active = false;
		}
	    /// <summary>
	    /// The values 1 to 3 equal a tab's index plus one in ChangeTabs, so Private, Guild and
	    /// Global map to tabs[0], tabs[1] and tabs[2]. None means the panel is closed.
	    /// </summary>
	    public enum TabType
	    {
	        None,
			Private,
	        Guild,
	        Global,
	    }

		public EChatType mChatType = EChatType.Global;
		private float checkLoginsTime = 0f;
		public StarMPChatListEntry chatPrefab;
	    public List<StarHudListTab> tabs;
	    public RectTransform chatListRectTransform;
	    public GameObject chatListMask;
	    /// <summary>
	    /// ToggleOn and CreateChatList treat None as closed; CreateChatList returns early when the
	    /// requested tab equals this value.
	    /// </summary>
	    private TabType currentTabType = TabType.None;
	    private TabType createList;
	    public StarMPChatInputField inputField;
	    public gtImage flashBar;
	    public gtImage topLeft;
	    public gtImage topRight;
	    public string roomName = string.Empty;

	    private List<MPChatDefinition> chatList = new List<MPChatDefinition>();

	    /// <summary>
	    /// chatOpen is true only between FinishedOpening and FinishedClosing; FillChatMessages
	    /// recomputes the layout only while it is true.
	    /// </summary>
	    private bool chatOpen = false;
	    /// <summary>
	    /// While the open tween runs, Update uses fixChat to keep the list pinned to the top and
	    /// unscrollable.
	    /// </summary>
	    private bool fixChat = false;
	    private bool forceUpdateChatList = false;

	    /// <summary>
	    /// Extra spacing added to every measured entry height in UpdateListSize.
	    /// </summary>
	    private int columnOffset = 10;

	    /// <summary>
	    /// Tears down every shown entry and record: it destroys the pool and the list's children,
	    /// then empties chatList. Records come back only through FillChatMessages.
	    /// </summary>
	    private void ClearEntries()
	    {
	        StarObjectPool.Instance.DestroyPool("MPChat");
	        // Destroy is deferred to the end of the frame in Unity, so childCount does not shrink
	        // while this loop runs.
	        for(int i = 0; i < chatListRectTransform.childCount; i++)
	        {
	            GameObject entry = chatListRectTransform.GetChild(i).gameObject;
	            Destroy(entry);
	        }

	        chatListRectTransform.sizeDelta = new Vector2(0, chatListRectTransform.sizeDelta.y);
	        chatList.Clear();

	        // Disabling the ScrollRect and zeroing its velocity stops leftover inertia from moving
	        // the emptied content.
	        chatListMask.GetComponent<ScrollRect>().enabled = false;
	        chatListMask.GetComponent<ScrollRect>().velocity = new Vector2(0, 0);
	        chatListRectTransform.anchoredPosition = new Vector2(0, chatListRectTransform.anchoredPosition.y);
	        chatListRectTransform.sizeDelta = new Vector2(chatListRectTransform.sizeDelta.x, 0);
	        Resources.UnloadUnusedAssets();
	    }

	    public void Open()
	    {
			// Chat is refused, with a blocked-feature dialog, when the server config disables it
			// or the game runs over IPv6. A chat ban gets its own dialog after that.
			if (StarServerEndpoint.GetServerConfigValue("DISABLE_CHAT") == "TRUE" || StarGameManager.Instance.ipType == gtHelpers.IpVersion.IPv6) {
				StarDialogManager.Instance.SetupDialog(string.Empty, gtVariableTable.FillInString("%general_feature_blocked%"), gtVariableTable.FillInString("%general_okay%"), null, null, null);
				StarDialogManager.Instance.Show();
				return;
			}

			if (StarGameManager.Instance.chatBan) {
				StarDialogManager.Instance.SetupDialog(string.Empty, string.Format(gtVariableTable.FillInString("%temporary_ban_string%"), "chat"), gtVariableTable.FillInString("%general_okay%"), null, null, null);
				StarDialogManager.Instance.Show();
				return;
			}

            // The Guild tab (tabs[1]) is shown only when the player has a guild id and the manager
            // reports being in guild chat.
            if (string.IsNullOrEmpty(StarPlayerInfo.Instance.m_GuildId) || StarChatManager.Instance.inGuildChat == false) {
                tabs[1].gameObject.SetActive(false);
            }
            else {
                tabs[1].gameObject.SetActive(true);
            }

	        // Opening always starts on the Global tab. The back key is bound to Close, and Close
	        // removes that binding again.
	        GetComponent<StarInputHandlerWindow>().CloseOtherWindows();
	        ChangeTabs((int)TabType.Global);

	        BackKeyManager.Instance.AddToStack(gameObject, () => {
	            Close();
	        });
	    }

	    public void Close()
	    {
	        ChangeTabs((int)TabType.None);
	        BackKeyManager.Instance.RemoveFromStack(gameObject);
	    }

	    public void ToggleOn()
	    {
	        if(currentTabType == TabType.None)
	        {
	            Open();
	        }
	        else
	        {
	            Close();
	        }
	    }

	    /// <summary>
	    /// Tab i is selected when type equals i + 1. For example, type 3 (Global) selects tabs[2],
	    /// and type 0 (None) unselects every tab.
	    /// </summary>
	    public void ChangeTabs(int type)
	    {
	            for (int i = 0; i < tabs.Count; ++i)
	            {
	                if (type == (i + 1))
	                {
	                    tabs[i].SelectTab(true, 0);
	                }
	                else
	                {
	                    tabs[i].UnselectTab();
	                }
	            }

	        CreateChatList((TabType) type);
	    }

	    /// <summary>
	    /// Opens, switches or closes the panel. Opening or switching clears the entries at once.
	    /// Closing leaves them in place until FinishedClosing clears them after the 250 ms shrink
	    /// tween. Each tab sets mChatType and resets that channel's previous-message count before
	    /// the 350 ms grow tween starts.
	    /// </summary>
	    private void CreateChatList(TabType type)
	    {
	        // Don't create list twice.
	        if(currentTabType == type)
	            return;

	        // Only the step from closed to open switches the scene camera to HUD mode; switching
	        // between tabs leaves it as it is.
	        if (currentTabType == TabType.None) {
				SceneCamera.Instance.isHudCamera = true;
	        }
			
	        if(type != TabType.None)
	        {
	            ClearEntries();
	        }
	        currentTabType = type;

	        if(currentTabType == TabType.None)
	        {
				SceneCamera.Instance.isHudCamera = false;

	            gtTweener.AddTween(GetComponent<gtImage>(), 250, gtTweener.EProgressStyle.EaseIn)
	                .TweenScaleX(0)
	                .TweenScaleY(0)
	                .WithCallback(FinishedClosing);

	            gtTweener.AddTween(topLeft.GetComponent<gtImage>(), 200, gtTweener.EProgressStyle.EaseIn, true, true)
	                .TweenXRect(-680);

	            gtTweener.AddTween(topRight.GetComponent<gtImage>(), 200, gtTweener.EProgressStyle.EaseIn, true, true)
	                .TweenXRect(480);
	        }
	        else
	        {
	            if (currentTabType == TabType.Global) {
	                mChatType = EChatType.Global;
					StarChatManager.Instance.GetGlobalChat ().ResetPreviousMessageCount ();
	            }
	            else if (currentTabType == TabType.Guild) {
	                mChatType = EChatType.Guild;
					StarChatManager.Instance.GetGuildChat ().ResetPreviousMessageCount ();
	            } else if (currentTabType == TabType.Private) {
					mChatType = EChatType.Private;
					StarChatManager.Instance.GetPrivateChat().ResetPreviousMessageCount();
				}

	            // fixChat stays set until FinishedOpening, so Update keeps the list at the top
	            // during the grow tween.
	            fixChat = true;
	            gtTweener.AddTween(GetComponent<gtImage>(), 350, gtTweener.EProgressStyle.EaseIn)
	                .TweenScaleX(1)
	                .TweenScaleY(1)
	                .WithCallback(FinishedOpening);

	            gtTweener.AddTween(topLeft.GetComponent<gtImage>(), 200, gtTweener.EProgressStyle.EaseIn, true, true)
	                .TweenXRect(-980);

	            gtTweener.AddTween(topRight.GetComponent<gtImage>(), 200, gtTweener.EProgressStyle.EaseIn, true, true)
	                .TweenXRect(780);
	        }

			createList = type;

			// Every non-closing change scrolls the list back to the top and puts the placeholder
			// text back in the input field.
			if(currentTabType != TabType.None)
			{
                chatListMask.GetComponent<ScrollRect>().enabled = false;
                chatListMask.GetComponent<ScrollRect>().velocity = new Vector2(0, 0);
                chatListRectTransform.anchoredPosition = new Vector2(chatListRectTransform.anchoredPosition.x, 0);
				inputField.text = gtVariableTable.GetString("chat_enter_your_message") ?? string.Empty;
			}
	    }

	    /// <summary>
	    /// Callback at the end of the open tween. Only here does the layout get measured and
	    /// scrolling get re-enabled.
	    /// </summary>
	    public void FinishedOpening(gtEvent data)
	    {
	        fixChat = false;
	        chatOpen = true;
	        UpdateListSize();
            chatListMask.GetComponent<ScrollRect>().enabled = true;
	    }

	    public void FinishedClosing(gtEvent data) 
	    {
	        chatOpen = false;
	        ClearEntries();
	    }

	    private StarMPChatListEntry AddItem(StarMPChatListEntry prefab)
	    {
	        StarMPChatListEntry entry = StarObjectPool.Instance.GetObjectFromObjectPool<StarMPChatListEntry>(prefab, "MPChat");
	        return entry;
	    }

	    /// <summary>
	    /// Parents a pooled entry under the list and places it at its record's stored position, so
	    /// UpdateListSize must have set that position first.
	    /// </summary>
	    private void CalculateListSize(StarMPChatListEntry entry, int entryNumber)
	    {
			RectTransform entryRectTransform = entry.GetComponent<RectTransform>();
			entryRectTransform.SetParent(chatListRectTransform);
			entryRectTransform.localScale = new Vector2(1, 1);
			entryRectTransform.anchoredPosition3D = Vector3.zero;

	        entryRectTransform.anchoredPosition = new Vector2(0, chatList[entryNumber].position);
	    }

	    /// <summary>
	    /// Stacks records top-down: each one's position is the negative running height. Height is
	    /// measured by loading the message into chatPrefab's text and reading preferredHeight + 30
	    /// + 80 + columnOffset. For example, with preferred heights 40 and 60 and an offset of 10,
	    /// the records sit at 0 and -160 with heights 160 and 180, and the content is 340 tall.
	    /// </summary>
	    private void UpdateListSize()
	    {
	        float currentHeight = 0;

	        for (int i = 0; i < chatList.Count; ++i)
	        {
	            chatList[i].position = -currentHeight;

	            // Live entries are matched to records by entry number and moved to the new
	            // position.
	            for (int j = 0; j < chatListRectTransform.childCount; ++j)
	            {
	                if (chatListRectTransform.GetChild(j).GetComponent<StarMPChatListEntry>().GetEntryNumber() == i)
	                {
	                    chatListRectTransform.GetChild(j).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, chatList[i].position);
	                }
	            }

	            chatPrefab.GetComponent<StarMPChatListEntry>().message.text = chatList[i].message;

	            currentHeight += chatPrefab.GetComponent<StarMPChatListEntry>().message.preferredHeight + 30 + 80 + columnOffset;
	            chatList[i].height = chatPrefab.GetComponent<StarMPChatListEntry>().message.preferredHeight + 30 + 80 + columnOffset;
	        }

	        // The prefab is only borrowed for measuring, so its text is emptied again afterwards.
	        chatPrefab.GetComponent<StarMPChatListEntry>().message.text = string.Empty;
	        chatListRectTransform.sizeDelta = new Vector2(chatListRectTransform.sizeDelta.x, currentHeight);
	    }

	    /// <summary>
	    /// Called right after a record is inserted at index 0. Each live entry's number goes up by
	    /// one, so it still points at the same record.
	    /// </summary>
	    private void UpdateEntryNumbers()
	    {
	        for (int i = 0; i < chatListRectTransform.childCount; ++i)
	        {
	            chatListRectTransform.GetChild(i).GetComponent<StarMPChatListEntry>().SetEntryNumber(
	                chatListRectTransform.GetChild(i).GetComponent<StarMPChatListEntry>().GetEntryNumber() + 1);
	        }
	    }
	    
	    /// <summary>
	    /// Fills a pooled entry from a record and positions it. The profile button shows only on
	    /// other players' messages.
	    /// </summary>
	    private StarMPChatListEntry AddChatItem(MPChatDefinition chat, int entryNumber)
	    {
	        StarMPChatListEntry newEntry = AddItem(chatPrefab);

	        newEntry.gameObject.name = (chat.name);
	        newEntry.SetEntryNumber(entryNumber);

			newEntry.SetFans(chat.fans);
			newEntry.SetGuild(chat.guild);
	        newEntry.SetMessage(chat.message);
	        newEntry.SetName(chat.name);
	        newEntry.SetColor(chat.isPlayerMessage);
	        newEntry.ShowProfileButton(chat.isPlayerMessage == false);
	        newEntry.SetTimeStamp(chat.timeStamp);
	        newEntry.SetZenmetorID(chat.zenmetorID);
	        newEntry.SetAlbumID(chat.albumID);
	        newEntry.ParseHeader(chat.header);

	        CalculateListSize(newEntry, entryNumber);

			// Pooled entries keep listeners from earlier use, so they are removed before this
			// entry's own handlers are bound.
			newEntry.profileButton.GetComponent<Button>().onClick.RemoveAllListeners();
			newEntry.profileButton.GetComponent<Button>().onClick.AddListener(() => {
				OpenProfilePage(newEntry, newEntry.zenmetorID);
			});

			newEntry.albumButton.GetComponent<Button>().onClick.RemoveAllListeners();
			newEntry.albumButton.GetComponent<Button>().onClick.AddListener(() => {
				OnAlbumViewClicked(newEntry, newEntry.albumID);
			});

			return newEntry;
	    }

	    /// <summary>
	    /// Creates entries for the half-open range [begin, end), clamping end to 0..Count. When
	    /// begin &gt; end, it walks downward from begin - 1 to end. For example, begin 5 and end 2
	    /// add indices 4, 3 and 2. UpdateChatList passes (i, i + 1) to add a single entry.
	    /// </summary>
	    private void AddChat(int begin, int end)
	    {
	        if (end >= chatList.Count)
	            end = chatList.Count;

	        if (end < 0)
	            end = 0;

	        bool backwards = false;

	        if (begin > end)
	        {
	            backwards = true;
	            begin = begin - 1;
	            end = end - 1;
	        }

	        for (int i = begin;
	            (backwards == false && i < end) || (backwards == true && i > end);
	            )
	        {
	            AddChatItem(chatList[i], i);

	            if (backwards == false)
	                i++;
	            else
	                i--;
	        }
	    }

	    /// <summary>
	    /// Shows only the records that overlap an 800-unit window starting at the scroll offset.
	    /// For example, a record at position -160 with height 180 spans 160..340; with a scroll y
	    /// of 300 the window is 300..1100, so it stays shown.
	    /// </summary>
	    private void UpdateChatList()
	    {
	        for (int i = 0; i < chatList.Count; i++)
	        {
	            // The scroll offset is cut to a whole number before use.
	            float top = (int)chatListRectTransform.anchoredPosition.y;
	            float bottom = top + 800;

	            if ((-chatList[i].position + chatList[i].height) > top && -chatList[i].position < bottom)
	            {
	                if (chatList[i].active == false)
	                {
	                    AddChat(i, i + 1);
	                    chatList[i].active = true;
	                }
	            }
	            else
	            {
	                // A record leaving the window gives its entry back to the pool and is marked
	                // inactive, so it can be shown again later.
	                if (chatList[i].active == true)
	                {
	                    for (int j = 0; j < chatListRectTransform.childCount; ++j)
	                    {
	                        if (chatListRectTransform.GetChild(j).GetComponent<StarMPChatListEntry>().GetEntryNumber() == i)
	                        {
	                            StarObjectPool.Instance.FreeObjectFromObjectPool<StarMPChatListEntry>(chatListRectTransform.GetChild(j).gameObject.GetComponent<StarMPChatListEntry>(), "MPChat");
	                            chatList[i].active = false;
	                        }
	                    }
	                }
	            }
	        }
	    }

	    public void CheckForNewMessages()
	    {
	        if ((UnityEngine.Random.Range(0, 100) == 5))
	        {
	            
	        }
	    }

			public void OnInputFieldSelect()
			{
				inputField.Select();
			}

				/// <summary>
				/// Bound to the input field's end-edit event; nothing is sent when the text is
				/// empty or the field is deselected.
				/// </summary>
				public void OnMessageSend(string text)
				{
						if (inputField.deselected == false && text != string.Empty)
						{
								string newMessage = string.Empty;
								// The header "[name=First Last][guild=…][album=No
								// Album][fans=N][id=…]" followed by "|" and the body is the exact
								// layout ParseMessage reads back. Its order must match.
								newMessage += "[name=" + StarPlayerInfo.Instance.m_CharacterFirstName + " " + StarPlayerInfo.Instance.m_CharacterLastName + "]";
								// A null or empty guild name is replaced with the localized
								// no-guild text.
								newMessage += "[guild=" + (StarPlayerInfo.Instance.m_GuildName == null || StarPlayerInfo.Instance.m_GuildName == string.Empty ? gtVariableTable.GetString("general_no_guild") : StarPlayerInfo.Instance.m_GuildName) + "]";
								newMessage += "[album=No Album]";
								newMessage += "[fans=" + StarPlayerInfo.Instance.m_CurFans + "]";
								newMessage += "[id=" + NetworkUserProxy.Instance.ZenmetorId + "]";
								newMessage += "|" + CleanText(StarTextFilter.FilterText(text));

								SendChatMessage (newMessage);
								inputField.text = gtVariableTable.GetString("chat_enter_your_message") ?? string.Empty;

								// Analytics
								if (currentTabType == TabType.Global) {
									StarAnalyticsEvents.GlobalChatEvent ();
								}

								if (currentTabType == TabType.Guild) {
									StarAnalyticsEvents.GuildChatEvent ();
								}
						}
				}

				/// <summary>
				/// Clamps each number after a "&lt;size=" tag to the range 16..36. For example,
				/// "&lt;size=100&gt;" becomes "&lt;size=36&gt;", "&lt;size=8&gt;" becomes
				/// "&lt;size=16&gt;", and digits too long for an int parse as int.MaxValue and
				/// become 36. Clamping happens on the first non-digit after the digits, so digits
				/// that run to the end of the text are left as they are.
				/// </summary>
				public string CleanText(string text)
				{
						if (text.Contains ("<size=")) {
								int position = -1;
								string number = string.Empty;

								for (int i = 0; i < text.Length; i++) {
										if (text [i] == '<' && position == -1) {
												if (i + "<size=".Length <= text.Length && text.Substring (i, "<size=".Length) == "<size=") {
														// i stops on the '=', so the loop's increment lands
														// on the first digit.
														i += "<size=".Length - 1;
														position = i;
												}
										} else {
												if (position != -1) {
														if (text [i] >= '0' && text [i] <= '9') {
																number += text [i];
														} else {
																int result = 0;

																if (number != string.Empty) {
																		if (!int.TryParse (number, out result)) {
																				result = int.MaxValue;
																		}
														
																		string inserti = number;

																		if (result > 36) {
																				inserti = "36";
																		} else if (result < 16) {
																				inserti = "16";
																		}

																		// The digits are swapped in place, and i is moved so
																		// that it sits just past the inserted value.
																		text = text.Remove (i - number.Length, number.Length);
																		i -= number.Length;
																
																		text = text.Insert (i, inserti);
																		i += inserti.Length;
																
																		position = -1;
																		number = string.Empty;
																} else {
																		position = -1;
																		number = string.Empty;

																		continue;
																}
														}
												}
										}
								}
						}

						return text;
				}

				/// <summary>
				/// The arguments are compared in reverse, so the later timestamp sorts first.
				/// </summary>
				public static int CompareTimestamp(MPChatDefinition item1, MPChatDefinition item2)
				{
						int result = item2.timeStamp.CompareTo(item1.timeStamp);

						return result;
				}

				public void OpenProfilePage(StarMPChatListEntry entry, string userID)
				{
						// The profile page is given the name as shown on the entry, not the name
						// from the record.
						StarProfilePage.Instance.InitializeProfile (entry.userName.text, userID);
						StarProfilePage.Instance.Open ();
				}

				public void OnAlbumViewClicked(StarMPChatListEntry entry, string albumID)
				{
				}

	    // Debug console "spamchat": sends 57 messages to the open chat room.
	    public static string SpamChat()
	    {
	        StarMPChatWindow window = FindObjectOfType<StarMPChatWindow>();
	        if (window == null)
	            return "No chat window";
	        for (int i = 0; i < 57; i++)
	            window.SendChatMessage("spam " + i);
	        return "Sent 57 messages";
	    }

	    /// <summary>
	    /// Applies the same disabled, IPv6 and ban checks as Open. Any chat type other than Private
	    /// or Guild is sent to the global room.
	    /// </summary>
	    public void SendChatMessage(string message)
	    {
			if (StarServerEndpoint.GetServerConfigValue("DISABLE_CHAT") == "TRUE" || StarGameManager.Instance.ipType == gtHelpers.IpVersion.IPv6) {
				StarDialogManager.Instance.SetupDialog(string.Empty, gtVariableTable.FillInString("%general_feature_blocked%"), gtVariableTable.FillInString("%general_okay%"), null, null, null);
				StarDialogManager.Instance.Show();
				return;
			}

			if (StarGameManager.Instance.chatBan) {
				StarDialogManager.Instance.SetupDialog(string.Empty, string.Format(gtVariableTable.FillInString("%temporary_ban_string%"), "chat"), gtVariableTable.FillInString("%general_okay%"), null, null, null);
				StarDialogManager.Instance.Show();
				return;
			}

			if (mChatType == EChatType.Private) {
				StarChatManager.Instance.SendPrivateMessage(message);
			} else if (mChatType == EChatType.Guild) {
	            StarChatManager.Instance.SendGuildMessage(message);
	        }
	        else
	        {
	            StarChatManager.Instance.SendGlobalMessage(message);
	        }
	    }

	    /// <summary>
	    /// Registered with InitTelbeto in Init; it starts a new logon attempt straight away.
	    /// </summary>
	    public void MyOnDisconnectedDelegateWithDescription(zenmetor.Telbeto.DisconnectReason reason, string description)
	    {
	        // On disconnect reset the necessary objects
	        StarChatManager.Instance.isLoginStarted = false;
	        StarChatManager.Instance.isLoginSuccess = false;
	        StarChatManager.Instance.TryTelbetoLogon();
	    }

	    public void MyOnLogMessageDelegate(string messageText, zenmetor.Telbeto.LogLevel logLevel, int systemId)
	    {
	    }

	    /// <summary>
	    /// Exceptions reported by the Telbeto client are written to the Unity console.
	    /// </summary>
	    public void MyOnExceptionDelegate(Exception ex, List<StackFrame> stackFrames)
	    {
	        UnityEngine.Debug.LogException(ex);
	    }
		
	    /// <summary>
	    /// Client setup happens once per StarChatManager, because the flag lives on the shared
	    /// manager. Incoming room messages go to the manager's callback, and FillChatMessages later
	    /// reads them from there.
	    /// </summary>
	    void Init(int who)
	    {
	        // Initialize Telbeto (only once)
	        if (!StarChatManager.Instance.initializedTelbeto)
	        {
				// Skip if the chat feature is disabled or the user is banned
				if (StarServerEndpoint.GetServerConfigValue("DISABLE_CHAT") == "TRUE" || StarGameManager.Instance.chatBan || StarGameManager.Instance.ipType == gtHelpers.IpVersion.IPv6) {
					// This return leaves Init entirely, so neither login nor the input field
					// binding happens while chat is blocked.
					return;
				}

				string chaturl = StarServerEndpoint.GetServerConfigValue ("ChatURL");
				// A non-empty ChatURL from the server config replaces the manager's endpoint
				// before it is passed to InitTelbeto.
				if (chaturl != string.Empty) {
					StarChatManager.Instance.elbUrl = chaturl;
				}

				string serverName = "com.zenmetor.bad";

	            zenmetor.Telbeto.Telbeto.Instance.InitTelbeto(
	                serverName,
	                null,
	                new TelbetoClient.OnLogMessageDelegate(MyOnLogMessageDelegate),
	                new TelbetoClient.OnDisconnectedDelegateWithDescription(MyOnDisconnectedDelegateWithDescription),
	                new TelbetoClient.OnExceptionDelegate(MyOnExceptionDelegate),
	                StarChatManager.Instance.elbUrl,
	                "APP_STORE",
	                false,
	                false
	            );

	            zenmetor.Telbeto.Telbeto.Instance.AddReceiveRoomMessageCallback(StarChatManager.Instance.OnReceiveRoomMessageNotification);

	            StarChatManager.Instance.initializedTelbeto = true;
	        }

	        StarChatManager.Instance.loginStatusText = null;

	        // Add login flow to Chat
			StarChatManager.Instance.StartTelbetoLogin(who);

			inputField.chatWindow = this;
	    // Ending an edit in the input field sends the text through OnMessageSend.
	    inputField.onEndEdit.AddListener(OnMessageSend);
	    }

		void Start()
		{
			Init (0);
		}
		
		/// <summary>
		/// The order matters: new messages are pulled first, then entries are shown or hidden for
		/// the current scroll, and the list is re-pinned while the panel is opening.
		/// </summary>
		void Update()
			{
				if (StarServerEndpoint.GetServerConfigValue ("DISABLE_CHAT") == "TRUE" || StarGameManager.Instance.chatBan || StarGameManager.Instance.ipType == gtHelpers.IpVersion.IPv6) {
					return;
				}

				UpdateChat ();
				UpdateChatList ();

				if (fixChat == true)
				{
					chatListMask.GetComponent<ScrollRect>().enabled = false;
					chatListMask.GetComponent<ScrollRect>().velocity = new Vector2(0, 0);
					chatListRectTransform.anchoredPosition = new Vector2(chatListRectTransform.anchoredPosition.x, 0);
				}
			}

			void UpdateChat()
			{
				// Think is called every frame, even before a room is joined; messages are only
				// read once the manager reports being connected to a room.
				zenmetor.Telbeto.Telbeto.Instance.Think();

				if (!StarChatManager.Instance.isConnectedToChatRoom)
					return;

				FillChatMessages();
			}

			/// <summary>
			/// Reads the current channel's messages starting at its previous-message count. If
			/// mChatType matches no branch, the global list is read from index 0. Messages that
			/// fail to parse or come from blocked players are skipped, and any accepted message
			/// makes the flash bar light up.
			/// </summary>
			void FillChatMessages()
			{
				List<ChatMessage> messages = StarChatManager.Instance.GetGlobalChat().GetMessages();
				int prevCount = 0;

				if (mChatType == EChatType.Global) {
					roomName = StarChatManager.Instance.GetGlobalChat().roomName;
					messages = StarChatManager.Instance.GetGlobalChat ().GetMessages ();
					prevCount = StarChatManager.Instance.GetGlobalChat ().PreviousMessageCount ();
					StarChatManager.Instance.GetGlobalChat ().UpdateMessageCount (0);
				}
				else if (mChatType == EChatType.Private) {
					roomName = StarChatManager.Instance.GetPrivateChat ().roomName;
					messages = StarChatManager.Instance.GetPrivateChat ().GetMessages ();
					prevCount = StarChatManager.Instance.GetPrivateChat ().PreviousMessageCount ();
					StarChatManager.Instance.GetPrivateChat ().UpdateMessageCount (0);
				}
				else if (mChatType == EChatType.Guild) {
					roomName = StarChatManager.Instance.GetGuildChat ().roomName;
					messages = StarChatManager.Instance.GetGuildChat ().GetMessages ();
					prevCount = StarChatManager.Instance.GetGuildChat ().PreviousMessageCount ();
					StarChatManager.Instance.GetGuildChat ().UpdateMessageCount (0);
				}

				bool messageReceived = false;
                for (int i = prevCount; i < messages.Count; ++i)
	            {
	                string name, message, zenmetorID, albumID, guild;
	                int fans;

	                try
	                {
	                    ParseMessage(messages[i].message, out name, out message, out zenmetorID, out albumID, out guild, out fans);
	                }
	                catch
	                {
	                    continue;
	                }

	                MPChatDefinition chat = new MPChatDefinition();
	                chat.name = name;
	                chat.message = CleanText(message);
	                chat.zenmetorID = zenmetorID;
	                chat.albumID = albumID;
					chat.guild = guild;
					chat.fans = fans;
	                chat.timeStamp = messages[i].timeStamp;
	                chat.isPlayerMessage = (zenmetorID == NetworkUserProxy.Instance.ZenmetorId);

	                if (StarPlayerInfo.Instance.IsBlockedPlayerId(chat.zenmetorID))
	                    continue;

	                // A message is inserted at the front only if it is at least as new as the
	                // current newest record, which keeps chatList newest-first. For example, a
	                // 12:00 message arriving after a 12:05 one is dropped unless it is index 0 or
	                // the list is empty.
	                if (i == 0 || chatList.Count == 0 || chatList[0].timeStamp <= chat.timeStamp)
		            {
						messageReceived = true;
		                chatList.Insert(0, chat);

		                UpdateEntryNumbers();

		                if (chatOpen == true)
		                    UpdateListSize();
		            }
	            }

				// The flash bar's running tween is removed before the 150 ms fade-in starts.
				if (messageReceived) {
					gtTweener.RemoveTween(flashBar);
					gtTweener.AddTween(flashBar, 150, gtTweener.EProgressStyle.EaseIn)
						.TweenAlpha(1)
						.WithCallback(FlashFinished);
				}
			}
	
			/// <summary>
			/// Fades the bar out over 300 ms. It passes itself as the callback, so each finished
			/// fade queues another fade to zero.
			/// </summary>
			public void FlashFinished(gtEvent data)
			{
				gtTweener.AddTween(flashBar, 300, gtTweener.EProgressStyle.EaseOut)
					.TweenAlpha(0)
						.WithCallback(FlashFinished);
			}


	    /// <summary>
	    /// The text before the first '|' is the tag header, and the remaining parts are joined back
	    /// with '|', so bodies may contain '|'. For example, "[name=A
	    /// B][guild=G][album=X][fans=5][id=7]|hi|there" gives name "A B", fans 5 and message
	    /// "hi|there". The tags must come in this order; missing tags or a non-numeric fans value
	    /// throw.
	    /// </summary>
	    public void ParseMessage(string message, out string name, out string finalMessage, 
			out string zenmetorID, out string albumID, out string guild, out int fans)
	    {
	        finalMessage = string.Empty;

	        string[] split = message.Split('|');

	        string tagsMessage = split[0];

	        for (int i = 1; i < split.Length; i++)
	        {
	            finalMessage += split[i];

	            if (i != split.Length - 1)
	                finalMessage += "|";
	        }

	        string[] tags = tagsMessage.Split(']');

	        name = tags[0].Substring("[name=".Length);
	        guild = tags[1].Substring("[guild=".Length);
	        albumID = tags[2].Substring("[album=".Length);
	        fans = int.Parse(tags[3].Substring("[fans=".Length));
	        zenmetorID = tags[4].Substring("[id=".Length);

	    }

		/// <summary>
		/// On each scene load, the "MPChat" pool on the game manager's StarObjectPool component is
		/// destroyed.
		/// </summary>
		private void OnLevelWasLoaded()
		{
			StarGameManager.Instance.GetComponent<StarObjectPool>().DestroyPool("MPChat");
		}
}
