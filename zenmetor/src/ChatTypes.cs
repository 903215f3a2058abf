/// <summary>
/// Declares the chat button callback signature and enums for chat scope, user kind and chat events.
/// </summary>
public delegate void ChatButtonCallback(ChatOption option, object data);

public enum EChatType
{
	Global,
	Private,
	Group,
	Guild,
}

public enum EChatUserType
{
	LocalPlayer,
	Friend,
	Stranger,
}

public enum stChatEventType
{
	Opened,
	Closed,
}
