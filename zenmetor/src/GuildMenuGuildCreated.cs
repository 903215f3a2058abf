/*
 * Confirmation popup after a guild is created; OK switches the guilds menu to its main view.
 */
using UnityEngine;

public class GuildMenuGuildCreated : GuildPopupMenuBase
{
	public void OnOkClick()
	{
		StarGuildsMenu.Instance.ShowMainMenu();
	}
}
