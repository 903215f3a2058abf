/*
 * Runs one chat session against the Telbeto service: it logs in, syncs the nickname, joins the
 * global and guild rooms, files incoming room messages and sends outgoing ones. Control runs from
 * StartTelbetoLogin to TryTelbetoLogon and OnLoginDelegate, then through an optional nickname
 * change, and ends in LoginToChatRoom, which issues the room joins. Each join and send reply comes
 * back through a callback. The callback updates the shared flags isLoginSuccess,
 * isConnectedToChatRoom, inGuildChat and isMuted, and while isLoginSuccess is set it repeats a
 * failed join. Each received message is tagged by sender, stored in one of three ChatRoom objects,
 * and messageChangeCallback is raised. A failed login schedules a delayed retry through a
 * coroutine hosted on StarGameManager.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using zenmetor.Telbeto;
using ResponseStatus = zenmetor.Telbeto.TelbetoResponseStatus;
using System.Diagnostics;
using UnityEngine.UI;
using pellaNo.Objects;
using pellaNo.Manager;
using pellaNo;
using pellaNo.GameSystems;
using pellaNo.Collections;

/// <summary>
/// Lazily created singleton reached through Instance; the Telbeto callbacks are bound through
/// Instance, so every reply updates that shared object.
/// </summary>
public class StarChatManager
{

    /// <summary>
    /// Parameterless notification raised after a received message is stored and after MutePlayer
    /// changes the global room.
    /// </summary>
    public delegate void MessageChangeCallback();
    private bool isBanned = false;
    private bool isMuted = false;
    public string roomName = "jalvizo_global2";
    public readonly int k_MaxCharacterCount = 160;
    /// <summary>
    /// Set before the login request goes out, so a repeated StartTelbetoLogin is ignored; only a
    /// failed login clears it again, which lets RetryLogin proceed.
    /// </summary>
    public bool isLoginStarted = false;
    /// <summary>
    /// Set once login (and any nickname change) has finished; every failed-join and not-joined
    /// handler rejoins only while this is true.
    /// </summary>
    public bool isLoginSuccess = false;
    public bool initializedTelbeto = false;
    public bool inGuildChat = false;

    private static StarChatManager _instance;

    // Notification callbacks
    public MessageChangeCallback messageChangeCallback = null;

    private readonly string gameId = "com.zenmetor.bad";
    /// <summary>
    /// Used both as the timeout for Telbeto requests and as the wait in RetryLogin before logging
    /// in again.
    /// </summary>
    private readonly float timeoutInSeconds = 5.0f;
    //Managed property
    public Text loginStatusText = null;

    //PlayerInfo
    public string elbUrl = "http://chat.example:8015/edgeServer";
    /// <summary>
    /// Starts as the client login id and is replaced by the server's playerId after login; incoming
    /// sender ids are compared to it to tag the local player's own messages.
    /// </summary>
    private string localPlayerId = string.Empty;
    public string localPlayerName = "Bill";
    public bool isConnectedToChatRoom = false;

    //States
    private ChatRoom globalChat = new ChatRoom(EChatType.Global);
    /// <summary>
    /// Each ChatRoom keeps the room name recorded by OnJoinRoom on a successful join, and the send
    /// methods address that stored name.
    /// </summary>
    private ChatRoom guildChat = new ChatRoom(EChatType.Guild);
    private ChatRoom privateChat = new ChatRoom(EChatType.Private);


    public static StarChatManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new StarChatManager();
            }
            return _instance;
        }
    }


    void DebugShowErrorAlert(string msg)
    {
    }



    void ShowErrorAlert(string title, string msg)
    {
    }

    public void SetMessageChangeCallback(MessageChangeCallback mcb)
    {
        messageChangeCallback = mcb;
    }

    private void OnLogMessage(string messageText, zenmetor.Telbeto.LogLevel logLevel, int systemId)
    {

    }

    static public bool mLocalPlayerClothesChanged = true;
    protected void OnException(Exception ex, List<StackFrame> stackFrames)
    {
        String msg = "Telbeto: OnException called!\n";
        msg += "Message: " + ex.Message + "\n";
        msg += "Source: " + ex.Source;
        DebugShowErrorAlert(msg);
    }

    // ---------------------- Chat server access --------------------- 

    public void StartTelbetoLogin(int who)
    {
        // The status text is updated even when the call is then ignored because a login is already
        // running.
        if (loginStatusText != null)
            loginStatusText.text = "Start login";

        if (isLoginStarted)
            return;

        localPlayerId = NetworkUserProxy.Instance.ClientLoginId;
        localPlayerName = "You";


        // Flags are set before the request so that a reentrant call during login returns early,
        // and mute and ban state start fresh for the new session.
        isLoginStarted = true;
        isLoginSuccess = false;

        isBanned = false;
        isMuted = false;

        TryTelbetoLogon();
    }

    /// <summary>
    /// Sends the login request, whose result arrives in OnLoginDelegate; it skips the
    /// isLoginStarted guard, so the send callbacks call it directly to log in again after
    /// NOT_LOGGED_IN.
    /// </summary>
    public void TryTelbetoLogon()
    {
        //login
        LoginState loginState = Telbeto.Instance.Login(localPlayerId, Instance.OnLoginDelegate);
    }

    void LoginToChatRoom()
    {
        // Set before joining, because a failed join reply retries only while this is true.
        isLoginSuccess = true;

        //try to join room
        JoinGlobalRoom();
        JoinGuildRoom();
    }

    private void OnLoginDelegate(bool success)
    {
        if (success == true)
        {

            if (loginStatusText != null)
                loginStatusText.text = "Logged in";

            // From here on the server's player id, not the client login id, identifies the local
            // player.
            localPlayerId = Telbeto.Instance.playerInfo.playerId;


            // StartTelbetoLogin sets localPlayerName to "You", so a server nickname other than
            // that triggers a rename, and room joins wait for OnChangedNickName.
            if (Telbeto.Instance.playerInfo.nickName != localPlayerName)
            {
                if (loginStatusText != null)
                    loginStatusText.text = "Logged in changing name ";
                Telbeto.Instance.ChangeNickName(Telbeto.Instance.playerInfo.nickName, localPlayerName, Instance.OnChangedNickName, timeoutInSeconds);
            }
            else
            {
                LoginToChatRoom();
            }

        }
        else
        {
            if (loginStatusText != null)
                loginStatusText.text = "Can't log in!!!";

            // Clearing isLoginStarted lets the guard in RetryLogin pass when the coroutine
            // resumes.
            isBanned = false;
            isLoginStarted = false;
            isLoginSuccess = false;

            //try login again after a delay
            StarGameManager.Instance.StartCoroutine(RetryLogin());
        }

    }


    /// <summary>
    /// Rooms are joined whether the rename worked or not; on success localPlayerName adopts the
    /// nickname the server now reports.
    /// </summary>
    private void OnChangedNickName(bool success, List<string> suggestedNames)
    {
        if (!success)
        {
            if (loginStatusText != null)
                loginStatusText.text = "Cant change nickname!!";

            DebugShowErrorAlert("Telbeto: set nick name falied: " + Telbeto.Instance.playerInfo.nickName);
        }
        else
        {
            if (loginStatusText != null)
                loginStatusText.text = "nic changed to!!" + Telbeto.Instance.playerInfo.nickName;

            //move to formal process
            localPlayerName = Telbeto.Instance.playerInfo.nickName;
        }

        LoginToChatRoom();
    }

    public void OnReceiveRoomMessageNotification(object message)
    {
        // The cast throws InvalidCastException if the notification is of any other type.
        ReceiveRoomMessageNotification notification = (ReceiveRoomMessageNotification)message;

        ChatMessage chatMessage = new ChatMessage();
        chatMessage.message = notification.message;
        chatMessage.nickname = notification.fromPlayerInfo.nickName;
        chatMessage.playerId = notification.fromPlayerInfo.playerId;
        chatMessage.timeStamp = notification.timestamp;

        if (chatMessage.playerId == localPlayerId)
        {
            chatMessage.userType = EChatUserType.LocalPlayer;
        }
        else if (IsFriend(chatMessage.playerId))
        {
            chatMessage.userType = EChatUserType.Friend;
        }
        else
        {
            chatMessage.userType = EChatUserType.Stranger;

        }

        // The guild id is checked before the global room name, and any room matching neither goes
        // to the private chat.
        if (notification.room == GetGuildChatGroupName())
        {
            guildChat.OnRecieveMessage(chatMessage);
        }
        else if (notification.room == GetGlobalChat().roomName)
        {
            globalChat.OnRecieveMessage(chatMessage);
        }
        else
        {
            privateChat.OnRecieveMessage(chatMessage);
        }

        // Listeners are told only after the message has been stored in its room.
        if (messageChangeCallback != null)
            messageChangeCallback();
    }

    /// <summary>
    /// Global join reply; unlike the other join handlers, a failure leaves isConnectedToChatRoom
    /// unchanged and retries at once, with no delay, while logged in.
    /// </summary>
    void OnJoinManagedRoom(JoinManagedRoomMessage joinManagedRoomMessage)
    {
        JoinManagedRoomResponse response = joinManagedRoomMessage.response;
        if (response.status == ResponseStatus.SUCCESS)
        {
            if (loginStatusText != null)
                loginStatusText.text = "Joined Global room " + response.roomName;
            globalChat.OnJoinRoom(response.roomName);

            isConnectedToChatRoom = true;
        }
        else
        {
            if (isLoginSuccess)
            {
                JoinGlobalRoom();
            }
        }
    }


    void OnJoinRoom(JoinRoomMessage joinManagedRoomMessage)
    {
        JoinRoomResponse response = joinManagedRoomMessage.response;
        if (response.status == ResponseStatus.SUCCESS)
        {
            if (loginStatusText != null)
                loginStatusText.text = "Joined Private room " + response.roomName;

            privateChat.OnJoinRoom(response.roomName);

            isConnectedToChatRoom = true;
        }
        else
        {
            isConnectedToChatRoom = false;

            if (isLoginSuccess)
            {
                JoinPrivateRoom();
            }
        }
    }

    /// <summary>
    /// Guild join reply; success sets inGuildChat, which JoinNewGuildRoom and LeaveGuildRoom both
    /// check.
    /// </summary>
    void OnJoinGuildRoom(JoinRoomMessage joinManagedRoomMessage)
    {
        JoinRoomResponse response = joinManagedRoomMessage.response;
        if (response.status == ResponseStatus.SUCCESS)
        {
            if (loginStatusText != null)
                loginStatusText.text = "Joined Guild room " + response.roomName;

            guildChat.OnJoinRoom(response.roomName);

            isConnectedToChatRoom = true;
            inGuildChat = true;
        }
        else
        {
            isConnectedToChatRoom = false;

            if (isLoginSuccess)
            {
                JoinGuildRoom();
            }
        }
    }

    void JoinGlobalRoom()
    {
        // The global room uses a managed join that carries the player id, while the private and
        // guild rooms use a plain JoinRoom.
        Telbeto.Instance.JoinManagedRoom(
                    localPlayerId,   // Data to identify what player makes a join request
                    GetGlobalChatGroupName(), // room  name
                    Instance.OnJoinManagedRoom); // Response

    }

    void JoinPrivateRoom()
    {
        Telbeto.Instance.JoinRoom(
                      GetPrivateChatGroupName(), // room  name
                      Instance.OnJoinRoom); // Response

    }

    public void JoinNewGuildRoom()
    {
        // Skipped while already in a guild room; otherwise old guild history is cleared before the
        // join.
        if (!inGuildChat)
        {
            //Clear Old guild chat history before joining
            Instance.GetGuildChat().ClearMessages();
            JoinGuildRoom();
        }
    }


    public void LeaveGuildRoom(string exGuildName)
    {
        // History is cleared even when not in a guild room; the leave request uses the name passed
        // in rather than the current guild id, with a 60 second timeout.
        Instance.GetGuildChat().ClearMessages();
        if (inGuildChat)
        {
            Telbeto.Instance.LeaveRoom(exGuildName, OnLeaveGuildRoom, 60f);
        }
    }


    void JoinGuildRoom()
    {
        //if guild name is empty, do nothing
        if (String.IsNullOrEmpty(GetGuildChatGroupName()))
        {
            return;
        }

        Telbeto.Instance.JoinRoom(
                      GetGuildChatGroupName(), // room  name
                      Instance.OnJoinGuildRoom); // Response

    }


    private void OnUnsubscribeFromMessage(object message)
    {
    }

    void OnLeaveGuildRoom(LeaveRoomMessage leaveRoomMessage)
    {
        LeaveRoomResponse response = leaveRoomMessage.response;
        if (response.status == ResponseStatus.SUCCESS)
        {
            // inGuildChat is cleared only on a successful leave, so after a failed leave
            // JoinNewGuildRoom still refuses to join.
            inGuildChat = false;
        }
        else
        {
            string msg = "Telbeto: Leave room failed: " + response.errorType;
            DebugShowErrorAlert(msg);
        }
    }

    IEnumerator RetryLogin()
    {
        // Waits timeoutInSeconds (5 s) and logs in only if no other login started during the wait.
        yield return new WaitForSeconds(timeoutInSeconds);
        if (!isLoginStarted)
        {
            isLoginStarted = true;
            TryTelbetoLogon();
        }
    }

    public void Update()
    {
    }


    void OnSendPrivateMessage(SendRoomMessageMessage sendRoomMessageMessage)
    {
        // A success clears mute. NOT_LOGGED_IN logs in again, PLAYER_MUTED sets mute, and
        // PLAYER_NOT_JOINED_ROOM marks the room left and rejoins; any other error is ignored. The
        // guild and global handlers below follow the same pattern.
        SendRoomMessageResponse response = sendRoomMessageMessage.response;
        if (response.status == ResponseStatus.SUCCESS)
        {
            if (isMuted)
                isMuted = false;
        }
        else if (response.errorType == ErrorType.NOT_LOGGED_IN)
        {
            TryTelbetoLogon();
        }
        else if (response.errorType == ErrorType.PLAYER_MUTED)
        {
            isMuted = true;
        }
        else if (response.errorType == ErrorType.PLAYER_NOT_JOINED_ROOM)
        {
            privateChat.OnLeftRoom();
            if (isLoginSuccess)
            {
                JoinPrivateRoom();
            }
        }
    }


    void OnSendGuildMessage(SendRoomMessageMessage sendRoomMessageMessage)
    {
        SendRoomMessageResponse response = sendRoomMessageMessage.response;
        if (response.status == ResponseStatus.SUCCESS)
        {
            if (isMuted)
                isMuted = false;
        }
        else if (response.errorType == ErrorType.NOT_LOGGED_IN)
        {
            TryTelbetoLogon();
        }
        else if (response.errorType == ErrorType.PLAYER_MUTED)
        {
            isMuted = true;
        }
        else if (response.errorType == ErrorType.PLAYER_NOT_JOINED_ROOM)
        {
            guildChat.OnLeftRoom();
            if (isLoginSuccess)
            {
                JoinGuildRoom();
            }
        }
    }


    void OnSendGlobalMessage(SendRoomMessageMessage sendRoomMessageMessage)
    {
        SendRoomMessageResponse response = sendRoomMessageMessage.response;
        if (response.status == ResponseStatus.SUCCESS)
        {
            if (isMuted)
                isMuted = false;
        }
        else if (response.errorType == ErrorType.NOT_LOGGED_IN)
        {
            TryTelbetoLogon();
        }
        else if (response.errorType == ErrorType.PLAYER_MUTED)
        {
            isMuted = true;
        }
        else if (response.errorType == ErrorType.PLAYER_NOT_JOINED_ROOM)
        {
            globalChat.OnLeftRoom();
            if (isLoginSuccess)
            {
                JoinGlobalRoom();
            }
        }

    }

    public void SendGlobalMessage(string message)
    {

        // Only the empty string is rejected; a null message is passed on to Telbeto.
        if (message == String.Empty)
            return;

        string real_msg = message;

        Telbeto.Instance.SendRoomMessage(
             globalChat.roomName, // Data to identify which player and which room
             real_msg, // text to send
             OnSendGlobalMessage, // Response
             timeoutInSeconds);  // A 5 second time to allow the process to take place
    }

    public void SendPrivateMessage(string message)
    {

        if (message == String.Empty)
            return;

        string real_msg = message;

        Telbeto.Instance.SendRoomMessage(
             privateChat.roomName, // Data to identify which player and which room
             real_msg, // text to send
             OnSendPrivateMessage, // Response
             timeoutInSeconds);  // A 5 second time to allow the process to take place
    }


    public void SendGuildMessage(string message)
    {
        if (message == String.Empty)
            return;

        // Players without a guild id have no guild room to send to.
        if (StarPlayerInfo.Instance.m_GuildId == string.Empty)
            return;

        string real_msg = message;

        Telbeto.Instance.SendRoomMessage(
             guildChat.roomName, // Data to identify which player and which room
             real_msg, // text to send
             OnSendGuildMessage, // Response
             timeoutInSeconds);  // A 5 second time to allow the process to take place
    }


    public ChatRoom GetGlobalChat()
    {
        return globalChat;
    }

    public ChatRoom GetPrivateChat()
    {
        return privateChat;
    }

    public ChatRoom GetGuildChat()
    {
        return guildChat;
    }

    public void MutePlayer(string playerId)
    {
        // Muting applies only to the global room's list.
        globalChat.MutePlayer(playerId);
        if (messageChangeCallback != null)
            messageChangeCallback();
    }

    bool IsFriend(string userId)
    {

        return false;
    }

    string GetGlobalChatGroupName()
    {
        return roomName;
    }

    /// <summary>
    /// Returns the same name as the global room, so both lookups yield roomName.
    /// </summary>
    string GetPrivateChatGroupName()
    {
        //private room name
        return roomName;
    }

    string GetGuildChatGroupName()
    {
        // The guild room is named by the guild id, so an empty id means no guild room.
        return StarPlayerInfo.Instance.m_GuildId;
    }

}
