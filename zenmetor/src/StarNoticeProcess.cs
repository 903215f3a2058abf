/*
 * Builds notification requests for gifts, album broadcasts, and friend, guild and party invites,
 * and sends each one as a REST call run as a coroutine on the game manager. The static senders set
 * InProgress and rely on a success handler or the failure dialog's button to clear it. Gifts
 * follow a separate path: SendGiftsToPlayer queues them on the player info, and the per-frame
 * Update sends the head of that queue one at a time. A gift leaves the queue only when the server
 * accepts it or reports that it already exists.
 */
using UnityEngine;
using System.Collections.Generic;
using pellaNo.Objects;
using AppProtos;
using pellaNo;
using PlayerSave;


//--------------------------------------------------------------
//	StarNoticeProcess
//--------------------------------------------------------------
public class StarNoticeProcess : MonoBehaviour
{	
	public static bool InProgress = false;
	
	
	/// <summary>
	/// Returns without queuing when the target id is null or empty or the key list is null or
	/// empty. Style points are clamped to 1..10000, so 0 becomes 1 and 25000 becomes 10000. Setting
	/// sendTimer to 0 lets the next Update try to send at once instead of waiting out the
	/// countdown.
	/// </summary>
	public void SendGiftsToPlayer(string zenmetorId, List<string> customizationKeys, int stylePoints)
	{
		if (string.IsNullOrEmpty(zenmetorId) || customizationKeys == null || customizationKeys.Count == 0) return;
		
		GiftToSend gift = new GiftToSend();
		gift.targetZenmetorId = zenmetorId;
		gift.stylePoints = Mathf.Clamp(stylePoints, 1, 10000);
		foreach (var key in customizationKeys)
		{
			gift.customizationKeys.Add(key);
		}
		StarPlayerInfo.Instance.m_GiftsToSend.Add(gift);
		sendTimer = 0;
	}
	/// <summary>
	/// True while a gift request is in flight, which blocks further sends until one of its
	/// callbacks runs.
	/// </summary>
	private bool isDoingSendGift = false;
	/// <summary>
	/// Seconds left until the next send attempt. Starting at 10 puts the first attempt about ten
	/// seconds after updates begin.
	/// </summary>
	private float sendTimer = 10; // 10 seconds
	
	
	public void Update()
	{
		UpdateGiftSends();
	}
	
	void UpdateGiftSends()
	{
		// Counts down each frame. Nothing else happens until the countdown reaches zero.
		if ((sendTimer -= Time.deltaTime) > 0) return;
		
		// While a request is pending, the timer is not reset and stays at or below zero. The check
		// therefore repeats every frame, and the next send starts as soon as a callback clears the
		// flag.
		if (isDoingSendGift) return;
		// The timer is reset before the queue is checked, so an empty queue is looked at again
		// only every ten seconds.
		sendTimer = 10; // 10 seconds
		
		var gifts = StarPlayerInfo.Instance.m_GiftsToSend;
		if (gifts == null || gifts.Count == 0) return;
		
		isDoingSendGift = true;
		// Only the head of the queue is sent, and it stays queued until a callback removes it, so
		// a failed send is retried on a later tick.
		GiftToSend gift = gifts[0];
		
		// dispatch notification request
		NotificationRequest request = new NotificationRequest();
		NotificationUserGiftGive notification = new NotificationUserGiftGive();
		request.notificationUserGiftGives.Add(notification);
		foreach (var customizationKey in gift.customizationKeys)
		{
			notification.giftIds.Add(customizationKey);
		}
		notification.receiverIds.Add(gift.targetZenmetorId);
		notification.senderId = NetworkUserProxy.Instance.ZenmetorId;
		notification.source = SourceType.DEFAULT;
		
		notification.dateCreated = gtHelpers.GetCurrentTimeMilliSeconds();
		notification.senderName = StarGameManager.Instance.m_Player.m_CharacterFirstName + " " + StarGameManager.Instance.m_Player.m_CharacterLastName;
		// The style point count travels as the notice title, so 25 is sent as "25".
		notification.title = gift.stylePoints.ToString();
		
		RestNotice rest = new RestNotice(request, // success
											(restNotice) => 
											{
												isDoingSendGift = false;
												// Removes the delivered gift from the head of the
												// queue, which is shared with StarPlayerInfo.
												gifts.RemoveAt(0);
											}, // failure
											(error) => 
											{ 
												isDoingSendGift = false;
												// An already-exists error counts as delivered and
												// the gift is dequeued. Any other error leaves the
												// gift queued for a retry.
												if (error != null && error.message == Error.ErrorMessage.ERR_AlreadyExists)
												{
													gifts.RemoveAt(0);
												}
											});
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(rest));
	}
	
	/// <summary>
	/// PublishAlbumsProcess calls this after a successful publish. The single album id forms the
	/// payload and the song name becomes the title.
	/// </summary>
	static public void NotificationUserAlbumBroadcast(string albumID, string songName)
	{
		InProgress = true;
		
		NotificationRequest request = new NotificationRequest();
		NotificationUserAlbumBroadcast notification = new NotificationUserAlbumBroadcast();
		notification.albumIds.Add(albumID);
		notification.senderId = NetworkUserProxy.Instance.ZenmetorId;
		notification.source = SourceType.DEFAULT;
		notification.dateCreated = gtHelpers.GetCurrentTimeMilliSeconds();
		notification.senderName = StarGameManager.Instance.m_Player.m_CharacterFirstName + " " + StarGameManager.Instance.m_Player.m_CharacterLastName;
		notification.title = songName;
		request.notificationUserAlbumBroadcasts.Add(notification);
		
		RestNotice rest = new RestNotice(request, // success
											new RestNotice.Success(SuccessNotice), 
											new RestNotice.Failure(FailureNotice));
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(rest));
	}
	
	static public void NotificationFriendInvite(string zenmetorID, SourceType sourceType, RestNotice.Success onSuccess = null, RestNotice.Failure onFail = null, bool doUnfriend = false)
	{
		// Inviting your own id shows a localized dialog and returns without sending any request.
		if (zenmetorID == NetworkUserProxy.Instance.ZenmetorId)
		{
			// alert the player!
			if (pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance != null)
			{
				pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(
					string.Empty, 
					gtVariableTable.GetStringWithFailedLoc("friend_invite_cannot_send_to_self"),
					"Okay", DialogOkay, null, null, -1, -1);
				pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Show();
			}
			return;
		}
		
		InProgress = true;
		
		var request = new NotificationRequest();
		var notification = new NotificationUserFriendInvite();
		
		string firstTime = NetworkUserProxy.Instance.ZenmetorId;
		string secondTime = (firstTime + "::" + zenmetorID);
		notification.message = gtHelpers.Hash(secondTime).ToString(); // own ZenmetorId + "::" + target ZenmetorId
		notification.receiverIds.Add(zenmetorID);
		notification.senderName = StarGameManager.Instance.m_Player.m_CharacterFirstName + " " + StarGameManager.Instance.m_Player.m_CharacterLastName;
		notification.senderId = NetworkUserProxy.Instance.ZenmetorId;
		// The timestamp is whole seconds times 1000, so it is in milliseconds with the sub-second
		// part dropped. The gift queue and the album broadcast use the millisecond helper instead.
		notification.dateCreated = 1000L * gtHelpers.GetCurrentTimeSeconds();
		notification.source = sourceType;
		notification.unfriend = doUnfriend;
		
		request.notificationUserFriendInvites.Add(notification);
		
		RestNotice rest;
		// Default-source invites fall back to a handler that confirms the send with a dialog.
		// Other sources fall back to a handler that only clears InProgress. Callbacks passed by
		// the caller replace these defaults, and InProgress is then cleared only if those
		// callbacks do it.
		if (sourceType == SourceType.DEFAULT)
		    rest = new RestNotice(request, 
								onSuccess != null ? onSuccess : new RestNotice.Success(OriginalFriendInviteSuccess), 
								onFail != null ? onFail : new RestNotice.Failure(FailureNotice));
		else 
			rest = new RestNotice(request, 
								onSuccess != null ? onSuccess : new RestNotice.Success(FollowupFriendInviteSuccess), 
								onFail != null ? onFail : new RestNotice.Failure(FailureNotice));
		
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(rest));
	}
	
	
	/// <summary>
	/// Unlike the queued gift path, this sends at once, sets no sender name, date, source or title,
	/// and never retries.
	/// </summary>
	static public void NotificationGiveGift(string zenmetorID, string giftID)
	{
		InProgress = true;
		
		NotificationRequest request = new NotificationRequest();
		NotificationUserGiftGive notification = new NotificationUserGiftGive();
		notification.giftIds.Add(giftID);
		notification.receiverIds.Add(zenmetorID);
		notification.senderId = NetworkUserProxy.Instance.ZenmetorId;
		request.notificationUserGiftGives.Add(notification);
		
		RestNotice rest = new RestNotice(request, // success
											new RestNotice.Success(SuccessNotice), 
											new RestNotice.Failure(FailureNotice));
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(rest));
	}
	
	static public void NotificationGuildInvite(string zenmetorID, string guildID)
	{
		InProgress = true;
		
		NotificationRequest request = new NotificationRequest();
		NotificationUserGuildInvite notification = new NotificationUserGuildInvite();
		notification.guildId = guildID;
		notification.receiverIds.Add(zenmetorID);
		notification.senderId = NetworkUserProxy.Instance.ZenmetorId;
		request.notificationUserGuildInvites.Add(notification);
		
		RestNotice rest = new RestNotice(request, // success
											new RestNotice.Success(SuccessNotice), 
											new RestNotice.Failure(FailureNotice));
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(rest));
	}
	/// <summary>
	/// Follows the same pattern as the guild invite but carries no payload beyond the receiver and
	/// sender ids.
	/// </summary>
	static public void NotificationPartyInvite(string zenmetorID)
	{
		InProgress = true;
		
		NotificationRequest request = new NotificationRequest();
		NotificationUserPartyInvite notification = new NotificationUserPartyInvite();
		notification.receiverIds.Add(zenmetorID);
		notification.senderId = NetworkUserProxy.Instance.ZenmetorId;
		request.notificationUserPartyInvites.Add(notification);
		
		RestNotice rest = new RestNotice(request, // success
											new RestNotice.Success(SuccessNotice), 
											new RestNotice.Failure(FailureNotice));
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(rest));
	}
	
	
	/// <summary>
	/// The default success handler for the album, gift, guild and party senders. It only clears the
	/// flag.
	/// </summary>
	static public void SuccessNotice(RestNotice restNotice)
	{
		InProgress = false;
	}
	static public void OriginalFriendInviteSuccess(RestNotice restNotice)
	{
		InProgress = false;
		
		if (gtStaticComponent<StarDialogManager>.Instance != null)
			{
				var okResponse = gtVariableTable.GetStringWithFailedLoc("friend_invite_has_been_sent");
				var okText = gtVariableTable.GetStringWithFailedLoc("general_ok");
				gtStaticComponent<StarDialogManager>.Instance.SetupDialog(
					string.Empty, 
					okResponse, 
					okText, DialogOkay, null, null, -1, -1);
				gtStaticComponent<StarDialogManager>.Instance.Show();
			}
	}
	
	
	static public void FollowupFriendInviteSuccess(RestNotice restNotice)
	{
		InProgress = false;
	}
	/// <summary>
	/// The default failure handler for every sender here. InProgress stays set until the dialog's
	/// button runs DialogOkay.
	/// </summary>
	static public void FailureNotice(Error error)
	{
		string failureStr = string.Empty;
		if (error != null) {
			failureStr = error.message.ToString();
		}
		
		if (gtStaticComponent<StarDialogManager>.Instance != null) {
			gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, "Notice Fail \n" + failureStr , "Okay", DialogOkay, null, null, -1, -1);
			gtStaticComponent<StarDialogManager>.Instance.Show();
		}
	}
	/// <summary>
	/// Also serves as the button handler for the self-invite dialog and the invite-sent dialog.
	/// </summary>
	static private void DialogOkay(object empty)
	{
		InProgress = false;
		gtStaticComponent<StarDialogManager>.Instance.Hide();
	}
}
