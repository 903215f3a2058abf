/*
 * Drives a bottom-right HUD panel: it shows a quest-collect prompt while a completed quest waits,
 * slides a phone menu in and out with tweens, and keeps the album feed, inbox and store badges in
 * step with whether that menu is open. phoneMenuOpen changes only in the tween callback
 * PhoneMenuFinished, which then reruns UpdateNotifications so badges move between the phone button
 * and the tabs inside the menu. Button handlers check server config switches and per-player ban
 * flags before changing scene or opening a window, and show a dialog instead when blocked.
 */
using UnityEngine;
using pellaNo.UI;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo;
using System;

public class StarBottomRightHud : gtUIObject
{
    public GameObject contactsWindow;
    public GameObject albumFeedWindow;
    public gtButton customizationButton;
    public gtButton tasksButton;
    public gtButton starnewsButton;
    public gtButton completeQuestButton;
    public gtButton closeButton;

    public GameObject rightSideContainer;
    public gtUIText rightFameRank;
    public gtUIText rightTotalFan;

    public StarPhoneChatWindow phoneChatWindow;
    public StarGoalsHud goalsHud;
    public gtImage phoneMenu;
    public GameObject phoneList;
    public GameObject appleMusicIcon;
    public GameObject googleMusicIcon;
    public GameObject newNotificationOnPhoneMenu;
    public GameObject newNotificationOnAlbumFeedTabGroup;
    public GameObject newInboxMessageOnPhoneButtonGroup;
    public GameObject newInboxMessageOnInboxTabGroup;
    public GameObject storeNewIcon;

    enum ButtonType
    {
        None,
        Contacts,
        Custom,
        Goals,
        Starnews
    }
    enum TabType
    {
        None,
        AllContacts,
        FriendsOnly,
        TopStars
    }

    /// <summary>
    /// Holds the state reached by the last finished tween, not the one requested, so while a tween
    /// runs it still has the old value and a second toggle picks the same direction again.
    /// </summary>
    private bool phoneMenuOpen = false;
    /// <summary>
    /// Set when the collect prompt is animated out and cleared on collection, so Update fires
    /// "collectOut" once per waiting quest instead of every frame.
    /// </summary>
    private bool collectOpen = false;

    private Animator m_animator;
    private StarInputBlocker m_inputBlocker;

    /// <summary>
    /// Absolute time in seconds, set by SetPhoneCheckTimer to the current time plus five.
    /// </summary>
    private uint m_checkPhoneTimer;

    private ButtonType m_openedButton;
    private TabType m_openedTab;

    public void Start()
    {
        base.Start();

        m_animator = gameObject.GetComponent<Animator>();
        m_inputBlocker = gameObject.GetComponent<StarInputBlocker>();

        // The chat window is optional; without it no timer is set and no close callback is
        // registered.
        if (phoneChatWindow != null)
        {
            SetPhoneCheckTimer();

            phoneChatWindow.Start();
            phoneChatWindow.AddClosedCallback(PhoneChatClosed);
        }

        UpdateStoreIcon();
        UpdateNotifications();
        // Only the second music icon is shown; the first is hidden at start.
        appleMusicIcon.SetActive(false);
        googleMusicIcon.SetActive(true);
    }

    public void Update()
    {
        if (QuestUIManager.Instance != null)
        {
            // Polled every frame; only the change from no pending quest to a pending one triggers
            // the animation.
            if (QuestUIManager.Instance.GetNextCompletedQuest() != null)
            {
                if (!collectOpen)
                {
                    collectOpen = true;
                    m_animator.SetTrigger("collectOut");
                }
            }
        }
    }

    public void UpdateStoreIcon()
    {
        if (storeNewIcon == null)
        {
            return;
        }

        // The badge shows only when the variable equals exactly 1 and the phone menu is closed;
        // any other value hides it.
        if (pellaNo.gtVariableTable.GetValue(gtHelpers.Hash("new_store_items")) == 1 && !phoneMenuOpen)
        {
            storeNewIcon.SetActive(true);
        }
        else 
        {
            storeNewIcon.SetActive(false);
        }
    }

    private void SetPhoneCheckTimer()
    {
        // For example, a current time of 1000 gives 1005.
        m_checkPhoneTimer = gtHelpers.GetCurrentTimeSeconds() + 5;
    }

    private bool CheckPhone()
    {
        return phoneChatWindow.SetupPhoneCall();
    }

    /// <summary>
    /// Registered as the chat window's closed callback in Start; it resets the phone through the
    /// singleton instead of the phoneChatWindow field, then refreshes every chat window.
    /// </summary>
    private void PhoneChatClosed(gtEvent e)
    {
        StarPhoneChatWindow.Instance.ResetPhone();

        StarChatUIManager.Instance.RefreshChatWindows();
    }

    /// <summary>
    /// Command handlers: both ignore their arguments and return a status string naming the trigger
    /// fired.
    /// </summary>
    string OnHideHud(int cmdName, string[] args)
    {
        m_animator.SetTrigger("hidehud");
        return "hiding bottom right hud";
    }

    string OnShowHud(int cmdName, string[] args)
    {
        m_animator.SetTrigger("showhud");
        return "showing bottom right hud";
    }

    private void OnTouchComplete(gtEvent pEvent)
    {
        // Only the first completed quest is collected per touch; if QuestDataManager does not
        // exist the quest stays uncollected, but the prompt still closes.
        ActiveQuest quest = QuestUIManager.Instance.GetNextCompletedQuest();

        if (quest != null)
        {
            if (QuestDataManager.Exists())
            {
                QuestDataManager.Instance.CollectQuest(quest.idHash);
            }
        }

        // Clearing the flag lets Update show the prompt again on the next frame if another
        // completed quest is waiting.
        collectOpen = false;

        m_animator.SetTrigger("collectIn");

        completeQuestButton.enabled = false;
    }

    public void DisableInput()
    {
        m_inputBlocker.DisableBackgroundInput();
    }

    public void EnableInput()
    {
        m_inputBlocker.EnableBackgroundInput();
    }

    public void OnContactsFull()
    {
        // Opens contacts with no context and type 1, without the ban check made in
        // OnContactsButtonClicked.
        contactsWindow.GetComponent<StarContactsWindow>().CreateContactsWindow(StarContactsWindow.Context.None, 1);
    }

    public void OnContactsButtonClicked(int type)
    {
        // The goals window and the phone menu are closed first so only one panel is visible. Type
        // 2 is the only value checked against the friend ban; when banned, a localized dialog is
        // shown and no window opens.
        if (goalsHud.IsGoalsOpen())
        {
            goalsHud.GoalWindowClose();
        }
        
        PhoneMenuClose();

        if (type == 2 && StarGameManager.Instance.friendBan)
        {
            StarDialogManager.Instance.SetupDialog(string.Empty, string.Format(gtVariableTable.FillInString("%temporary_ban_string%"), gtVariableTable.FillInString("%general_friends%")), gtVariableTable.FillInString("%general_okay%"));
            StarDialogManager.Instance.Show();
            return;
        }

        contactsWindow.GetComponent<StarContactsWindow>().CreateContactsWindow(StarContactsWindow.Context.Gift, type);
    }

    public void OnStoreButtonClicked()
    {
        // Marks the store as the player store on the shared game manager before the scene changes.
        StarGameManager.Instance.m_storeType = StarGameManager.EStoreType.Player;
        gtGameManager.StartSceneTransition("store");
    }

    public void OnOptionsButtonClicked()
    {
        gtGameManager.StartSceneTransition("options_menu");
    }

    public void OnAlbumFeedButtonClicked()
    {
        // The kill switch matches only the exact string "TRUE"; any other value lets the flow
        // continue to the ban check.
        if (StarServerEndpoint.GetServerConfigValue("DISABLE_ALBUMFEED") == "TRUE")
        {
            StarDialogManager.Instance.SetupDialog(string.Empty, "This feature is currently not availiable", "okay");
            StarDialogManager.Instance.Show();
            return;
        }

        // Checked after the kill switch, so a disabled feature reports unavailability even to
        // banned players.
        if (StarGameManager.Instance.feedBan)
        {
            StarDialogManager.Instance.SetupDialog(string.Empty, string.Format(gtVariableTable.FillInString("%temporary_ban_string%"), gtVariableTable.FillInString("%singles_feed%")), gtVariableTable.FillInString("%general_okay%"));
            StarDialogManager.Instance.Show();
            return;
        }

        gtGameManager.StartSceneTransition("album_feed");
    }

    public void OnRecordLabelButtonClicked()
    {
        // Same order as the album feed: server switch first, then the guild ban.
        if (StarServerEndpoint.GetServerConfigValue("DISABLE_GUILDS") == "TRUE")
        {
            StarDialogManager.Instance.SetupDialog(string.Empty, "This feature is currently not availiable", "okay");
            StarDialogManager.Instance.Show();
            return;
        }

        if (StarGameManager.Instance.guildBan)
        {
            StarDialogManager.Instance.SetupDialog(string.Empty, string.Format(gtVariableTable.FillInString("%temporary_ban_string%"), gtVariableTable.FillInString("%record_label%")), gtVariableTable.FillInString("%general_okay%"));
            StarDialogManager.Instance.Show();
            return;
        }

        StarGuildsMenu.OpenGuildsMenu();
    }

    public void OnPhoneButtonClicked()
    {
        TogglePhoneMenu();
    }

    #region Phone Menu
    public void PhoneMenuOpen()
    {
        base.GetComponent<StarInputHandlerWindow>().CloseOtherWindows();

        phoneMenu.gameObject.SetActive(true);
        // Row spacing is the y difference of the first two children, so the list needs at least
        // two children.
        int childCount = phoneList.transform.childCount;
        float childX = phoneList.transform.GetChild(0).gameObject.GetComponent<RectTransform>().anchoredPosition.y - phoneList.transform.GetChild(1).gameObject.GetComponent<RectTransform>().anchoredPosition.y;
        // Target y is (childCount - 7) * spacing; for example, 10 rows spaced 60 apart give 180.
        // UserData false makes PhoneMenuFinished set phoneMenuOpen to true.
        gtTweener.AddTween(phoneMenu.GetComponent<gtImage>(), 500, gtTweener.EProgressStyle.EaseInOut, true, true).TweenYRect(childCount * childX - (7 * childX)).WithCallback(PhoneMenuFinished, false);

        // Lets the back key close the menu through PhoneMenuClose, which removes this entry again.
        BackKeyManager.Instance.AddToStack(phoneMenu.gameObject, PhoneMenuClose);
    }

    /// <summary>
    /// Returns the seconds left until lastTimeViewedAlbumFeed, clamped at zero; a stored 1200 at
    /// time 1000 gives 200, and a stored 900 gives 0.
    /// </summary>
    public int TimeUntilAlbumFeedNotification()
    {
        int currTime = (int)gtHelpers.GetCurrentTimeSeconds();
        int temp = StarGameManager.Instance.lastTimeViewedAlbumFeed - currTime;
        return Math.Max(temp, 0);
    }

    public void UpdateNotifications()
    {
        int sizeOfAlbumFeedNotifications = NetworkManager.Instance.userInfo.albumMsgs.Count;

        // Album feed badges are hidden when there are no messages, the setting is below 1, or the
        // wait has not passed. Inbox badges follow one rule in both branches: on the phone button
        // while closed, on the inbox tab while open.
        if (sizeOfAlbumFeedNotifications < 1 || gtVariableTable.GetValue("singles_feed_notifications_enabled") < 1 || TimeUntilAlbumFeedNotification() > 0)
        {
            Safe.SetActive(newInboxMessageOnPhoneButtonGroup, !phoneMenuOpen && NetworkManager.Instance.userInfo.userInbox.Count > 0);
            Safe.SetActive(newInboxMessageOnInboxTabGroup, phoneMenuOpen && NetworkManager.Instance.userInfo.userInbox.Count > 0);
            Safe.SetActive(newNotificationOnPhoneMenu, false);
            Safe.SetActive(newNotificationOnAlbumFeedTabGroup, false);
        }
        else
        {
            Safe.SetActive(newNotificationOnPhoneMenu, !phoneMenuOpen);
            Safe.SetActive(newNotificationOnAlbumFeedTabGroup, phoneMenuOpen);
            Safe.SetActive(newInboxMessageOnInboxTabGroup, phoneMenuOpen && NetworkManager.Instance.userInfo.userInbox.Count > 0);
            Safe.SetActive(newInboxMessageOnPhoneButtonGroup, !phoneMenuOpen && NetworkManager.Instance.userInfo.userInbox.Count > 0);
        }

        // The store badge also depends on phoneMenuOpen, so it is refreshed with the others.
        UpdateStoreIcon();
    }

    public void PhoneMenuClose()
    {
        // Slides to a fixed y of -440; UserData true makes PhoneMenuFinished clear phoneMenuOpen
        // and deactivate the menu.
        gtTweener.AddTween(phoneMenu.GetComponent<gtImage>(), 500, gtTweener.EProgressStyle.EaseInOut, true, true).TweenYRect(-440f).WithCallback(PhoneMenuFinished, true);

        BackKeyManager.Instance.RemoveFromStack(phoneMenu.gameObject);
    }

    public void TogglePhoneMenu()
    {
        // Both inbox badges are hidden at once; UpdateNotifications after the tween restores the
        // right one.
        Safe.SetActive(newInboxMessageOnPhoneButtonGroup, false);
        Safe.SetActive(newInboxMessageOnInboxTabGroup, false);
        if (phoneMenuOpen)
        {
            PhoneMenuClose();
        }
        else
        {
            PhoneMenuOpen();
        }
    }

    private void PhoneMenuFinished(gtEvent e)
    {
        // Inverts the tween's UserData: false from opening gives true, true from closing gives
        // false.
        phoneMenuOpen = !(bool)e.UserData;

        if (!phoneMenuOpen)
        {
            phoneMenu.gameObject.SetActive(false);
        }

        UpdateNotifications();
    }

    /// <summary>
    /// Refreshes the badges; the level index is not used.
    /// </summary>
    private void OnLeveLWasLoaded(int level)
    {
        UpdateNotifications();
    }

    #endregion

    #region MusicLinks
    public void OnMusicButtonClicked()
    {
        StarAnalyticsEvents.MusicLinkEvent();
        // Logs an analytics event, then opens the link stored in the design variables, or the
        // built-in default when none is set.
        Application.OpenURL(DesignVariables.GetValue<string>("GoogleMusicLink", "https://goo.gl/app/playmusic?ibi=com.google.PlayMusic&isi=691797987&ius=googleplaymusic&ad=1&link=https%3A%2F%2Fplay.google.com%2Fmusic%2Fm%2FBx43fmqb4yoqt4mftjtvaeml64e%3Fsignup%3D1%26play%3D1%26ln%3D1%26PAffiliateID%3D1011ldjK%26PCamrefID%3Damericandream"));
    }
    #endregion

    private void Hidebuttons()
    {
    }
}
