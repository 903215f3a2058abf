using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Collections;
using pellaNo.UI;

/// <summary>
/// STAR HUD INBOX MESSAGE LIST ENTRY
/// ------------------------------------------------------------------------------------------------------
/// This class handles the list entry in the inbox screen. It is similar to the StarHudContactsListEntry
/// with the expcetion that it has a message associated with it.
/// </summary>
public class StarHudInboxMessageListEntry : gtUIObject
{
	public Text headerText;
	public Text bodyText;
	public Transform iconLocation;
	public List<StarHudInboxMessageButtonGroup> buttonGroups = new List<StarHudInboxMessageButtonGroup>();
	public GameObject waitingOnServerAckGroup;
	public Image thumbnailImage;

	InboxMessage inboxMessage;
	[HideInInspector]
	public int scrollListIndex = -1; // this is the index into the scroll list where this is displayed

	// cached variable
	string thumbnailBundleName = string.Empty;

	/// <summary>
	/// Init the specified inboxMessage and scrollListIndex.
	/// </summary>
	/// <param name="inboxMessage">Inbox message.</param>
	/// <param name="scrollListIndex">this is the index in the scroll list this is being displayed at (starts at 0).</param>
	public void Init(InboxMessage inboxMessage, int scrollListIndex)
	{
		this.scrollListIndex = scrollListIndex;
		this.inboxMessage = inboxMessage;

		// text
		Safe.SetText(headerText, inboxMessage.LocalizedTitle);
		Safe.SetText(bodyText, inboxMessage.LocalizedBody);

		// turn off waiting on ack group by default
		Safe.SetActive(waitingOnServerAckGroup, false);

		// set button text
		foreach( var buttonGroup in buttonGroups )
		{
			if( buttonGroup != null )
			{
				buttonGroup.SetButtonText(inboxMessage);
			}
		}

		// turn on the button group we need
		int buttonGroupIndex = 1;
		if( inboxMessage is WebMsgFriendInvite )
		{
			WebMsgFriendInvite friendInvite = (WebMsgFriendInvite)inboxMessage;
			if( friendInvite.SourceType == AppProtos.SourceType.kHappyfriend )
			{
				buttonGroupIndex = 2;
			}
		}
		for( int i=0; i<buttonGroups.Count; ++i )
		{
			Safe.SetActive(buttonGroups[i], (i==(buttonGroupIndex-1)));
		}

		// clear thumbnail by default
		Safe.SetActive(thumbnailImage, false);
		if( inboxMessage is WebMsgClothingGift )
		{
			WebMsgClothingGift giftMessage = (WebMsgClothingGift)inboxMessage;
			StartCoroutine(SetClothingThumbnail(giftMessage.FindThumbnailImageName()));
		}

		// load icon .. async is ok
		if(iconLocation != null)
		{
			inboxMessage.InstantiateIcon(delegate (GameObject iconInstance)
				{
					if( iconInstance != null )
					{
						iconInstance.transform.parent = iconLocation;
						iconInstance.transform.localScale = Vector3.one;
						iconInstance.transform.localPosition = Vector3.zero;
						iconInstance.transform.localRotation = Quaternion.identity;
					}
				}
			);
		}
	}

	/// <summary>
	/// Sets the clothing thumbnail.
	/// </summary>
	/// <returns>The clothing thumbnail.</returns>
	/// <param name="imageName">Image name.</param>
	public IEnumerator SetClothingThumbnail(string imageName)
	{
		if( thumbnailImage == null )
		{
			yield break;
		}

		Safe.SetActive(thumbnailImage, true);

		// unload clothing thumbnails & load the proper one
		StarAssetBundleManager.Instance.unloadAssetBundle(thumbnailBundleName, true);
		thumbnailBundleName = imageName + "_icon" + ((gtHelpers.GetIs2xDevice()) ? ".2x" : ".1x");
		yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(thumbnailBundleName, false));

		thumbnailImage.sprite = null;
		if(StarAssetBundleManager.Instance.IsAssetBundleLoaded(thumbnailBundleName))
		{
			thumbnailImage.sprite = StarAssetBundleManager.Instance.LoadAssetFile<Sprite>(thumbnailBundleName, imageName);
		}

		// load from file (probably reward icon)
		if( thumbnailImage.sprite == null )
		{
			string x2Name = (gtHelpers.GetIs2xDevice()) ? "_2x/" : "/";
			thumbnailImage.sprite = (Sprite)Resources.Load("Images/StoreThumbnailsInBuild/sprites" + x2Name + imageName, typeof(Sprite));
		}
	}

	/// <summary>
	/// Raises the button pressed event.
	/// </summary>
	/// <param name="buttonIndex">Button index.</param>
	public void OnButtonPressed(int buttonIndex)
	{
		if( inboxMessage == null )
		{
			return;
		}

		foreach( StarHudInboxMessageButtonGroup buttonGroup in buttonGroups )
		{
			Safe.SetActive(buttonGroup, false);
		}
		Safe.SetActive(waitingOnServerAckGroup, true);

		if( inboxMessage is WebMsgFriendInvite )
		{
			WebMsgFriendInvite invite = (WebMsgFriendInvite)inboxMessage;

			// happy friend invite
			if( invite.SourceType == AppProtos.SourceType.kHappyfriend )
			{
				// the first button deletes the invite, the other one accepts it
				if( buttonIndex == 0 )
				{
					invite.AckMessage( AppProtos.AckEntry.AckType.REJECTED, RemoveEntryFromScrollList); 
				}
				else
				{
					invite.AckMessage( AppProtos.AckEntry.AckType.ACCEPTED, RemoveEntryFromScrollList);
				}
			}
			else
			{
				// npcs, friend codes and the other invites only have one button and is always an accept
				invite.AckMessage(AppProtos.AckEntry.AckType.ACCEPTED, RemoveEntryFromScrollList);
			}
		}
		else
		{
			inboxMessage.AckMessage(AppProtos.AckEntry.AckType.ACCEPTED, RemoveEntryFromScrollList);
		}
	}

	private void RemoveEntryFromScrollList()
	{
		GameObject obj = GameObject.Find("ContactsWindow");
		if(obj != null)
		{
			StarContactsWindow window = obj.GetComponent<StarContactsWindow>();
			if(window != null)
			{
				window.DeleteContact(scrollListIndex);
				if(window.bottomRightHUD != null)
				{
					window.bottomRightHUD.UpdateNotifications();
				}
			}
		}
	}
}
