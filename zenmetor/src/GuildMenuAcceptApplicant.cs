/*
 * Guild popup exposing accept and deny click handlers for an applicant.
 */
using UnityEngine;

public class GuildMenuAcceptApplicant : GuildPopupMenuBase
{
	public void OnAcceptClick()
	{
	}

	public void OnDenyClick()
	{
	}
}
