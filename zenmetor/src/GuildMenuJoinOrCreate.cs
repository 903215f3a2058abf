/*
 * Choice popup that opens either the guild search popup or the create-guild form through the
 * guilds menu.
 */
using UnityEngine;

public class GuildMenuJoinOrCreate : GuildPopupMenuBase
{
	public void OnJoinGuildClick()
	{
		StarGuildsMenu.Instance.ShowPopup("MenuJoinGuild", null);
	}

	public void OnCreateGuildClick()
	{
		StarGuildsMenu.Instance.ShowPopup("MenuCreateGuild", null);
	}
}
