/*
 * One chat entry: sender id and nickname, text, time and user type.
 */
using System;

public class ChatMessage
{
    public string playerId;
    public string nickname;
    public string message;
    public DateTime timeStamp;
    public EChatUserType userType;
}
