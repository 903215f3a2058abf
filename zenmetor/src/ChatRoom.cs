/*
 * Keeps one chat room's state: its name, whether the player joined, a set of muted player ids and
 * a capped message history. Incoming messages from muted ids are dropped, and muting an id also
 * strips that id's stored messages. The history keeps only the newest 50 entries.
 * previousMessageCount is a separate counter that callers set, read and reset; trimming the
 * history sets it to the new count minus one.
 */
using System.Collections.Generic;
using System.Linq;
using System;

public class ChatRoom
{
    public String roomName = string.Empty;
    private List<ChatMessage> messages = new List<ChatMessage>();
    private HashSet<String> muteList = new HashSet<string>();
    EChatType chatType;
    int previousMessageCount = 0;
    bool isPlayerInRoom = false;    // Indicates whether the player actively joined this room
    static readonly int k_MaxMessageHistory = 50;

    public ChatRoom(EChatType chattype = EChatType.Global)
    {
        chatType = chattype;
    }

    public void OnJoinRoom(string inRoomName)
    {
        roomName = inRoomName;
        isPlayerInRoom = true;
    }

    public void OnLeftRoom()
    {
        isPlayerInRoom = false;
    }

    public bool IsInRoom()
    {
        return isPlayerInRoom;
    }

    public EChatType GetChatType()
    {
        return chatType;
    }

    public void MutePlayer(string playerId)
    {
        muteList.Add(playerId);
        FilterMessageList();
    }

    void FilterMessageList()
    {
        // Walks backwards so each RemoveAt shifts only entries already checked.
        for (int i = messages.Count - 1; i >= 0; i--)
        {
            if (muteList.Contains(messages[i].playerId))
            {
                messages.RemoveAt(i);
            }
        }
    }

    public void OnRecieveMessage(ChatMessage msg)
    {
        if (muteList.Contains(msg.playerId))
        {
            return;
        }

        messages.Add(msg);
        if (messages.Count > k_MaxMessageHistory)
        {
            // Drops the oldest entries from the front: with 51 messages it removes one, leaving
            // 50, then sets previousMessageCount to 49.
            messages.RemoveRange(0, messages.Count - k_MaxMessageHistory);
            UpdateMessageCount(-1);
        }
    }
    public List<ChatMessage> GetMessages()
    {
        // Returns the live list itself, so changes made by a caller affect the room.
        return messages;
    }

    public void ClearMessages()
    {
        messages.Clear();
    }

    public int PreviousMessageCount() { return previousMessageCount; }
    public void ResetPreviousMessageCount() { previousMessageCount = 0; }
    public void UpdateMessageCount(int offset = 0) { previousMessageCount = messages.Count + offset; }
}
