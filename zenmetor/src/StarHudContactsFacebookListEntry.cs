using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using pellaNo.UI;

/// <summary>
/// STAR HUD CONTACTS FACEBOOK LIST ENTRY
/// ------------------------------------------------------------------------------
/// This list entry is similar to the StarHudContactsListEntry (since it handles NPC
/// and HappyFriend contacts), however there are some subtle differences that make
/// inheritance not really work (and would make things convulted). Hence, this is
/// a separate class.
/// 
/// This class combines STAR HUD CONTACTS LIST ENTRY and STAR FACEBOOK FRIENDS LIST ENTRY 
/// to control friends that are on happyFriend and downloaded via Facebook.
/// </summary>
public class StarHudContactsFacebookListEntry : StarHudContactsListEntry
{
	public Text guildNameText;
	public GameObject guildGroup;

	public GameObject facebookGroup;
	public GameObject downloadingPlayerInfoGroup;
	public List<GameObject> hideDuringDownloadingInfo = new List<GameObject>();

	[HideInInspector]
	public string facebookID;

	AppProtos.UserBaseInfo userBaseInfo;

	public string ZenmetorID {get; private set;}

	enum State
	{
		NoZenmetorIDNoUserBaseInfo,
		ValidZenmetorIDNoUserBaseInfo,
		ValidZenmetorIDValidUserBaseInfo,
	}
	State currentState;

	public void InitLocalFriend(string zenmetorID, int entryNumber)
	{
		Safe.SetActive(professionText, false);
		Safe.SetActive(facebookGroup, false);

		ZenmetorID = zenmetorID;
		this.entryNumber = entryNumber;

		foreach( GameObject go in hideDuringDownloadingInfo )
		{
			Safe.SetActive(go, false);
		}
		Safe.SetActive(downloadingPlayerInfoGroup, true);
	}

	public void InitFacebookFriend(string facebookUserID, string realName, int entryNumber)
	{
		Safe.SetActive(facebookGroup, true);

		Safe.SetText(professionText, string.Format("{0}", realName));
		this.facebookID = facebookUserID;
		this.entryNumber = entryNumber;

		foreach( GameObject go in hideDuringDownloadingInfo )
		{
			Safe.SetActive(go, false);
		}
		Safe.SetActive(downloadingPlayerInfoGroup, true);
	}

	void SetState(State state)
	{
		if( currentState == state )
		{
			return;
		}
		currentState = state;

		switch(currentState)
		{
			case State.NoZenmetorIDNoUserBaseInfo:
			{
				// no ZenmetorID, no user base info, just do nothing
			}
			break;

			case State.ValidZenmetorIDNoUserBaseInfo:
			{
				Safe.SetActive(nameText, true);
				Safe.SetText(nameText, ZenmetorID);
			}
			break;

			case State.ValidZenmetorIDValidUserBaseInfo:
			{
				foreach( GameObject go in hideDuringDownloadingInfo )
				{
					Safe.SetActive(go, true);
				}
				Safe.SetActive(nameText, true);
				Safe.SetActive(downloadingPlayerInfoGroup, false);

				float fame = (float)(userBaseInfo.fame) / 100f;
				Safe.SetText(fansText,	StarUtilities.FormatNumber(StarUtilities.GetNumFans(fame), false));
				Safe.SetText(styleText,	userBaseInfo.style.ToString());
				Safe.SetText(guildNameText,	userBaseInfo.guildName);

				Safe.SetText(nameText,	userBaseInfo.username);

				Safe.SetActive(guildGroup, !string.IsNullOrEmpty(userBaseInfo.guildName));
			}
			break;
		}
	}

	protected override void Update()
	{
		base.Update();

		if( string.IsNullOrEmpty(ZenmetorID) )
		{
			ZenmetorID = StarFindIDProcess.GetZenmetorID(facebookID);
		}

		if( userBaseInfo == null )
		{
			userBaseInfo = StarFindUserBaseInfoProcess.GetUserBaseInfo(ZenmetorID);
		}

		if( string.IsNullOrEmpty(ZenmetorID) )
		{
			SetState(State.NoZenmetorIDNoUserBaseInfo);
		}
		else if( !string.IsNullOrEmpty(ZenmetorID) && userBaseInfo == null )
		{
			SetState(State.ValidZenmetorIDNoUserBaseInfo);
		}
		else if( !string.IsNullOrEmpty(ZenmetorID) && userBaseInfo != null )
		{
			SetState(State.ValidZenmetorIDValidUserBaseInfo);
		}
	}
}
