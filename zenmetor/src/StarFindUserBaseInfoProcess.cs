/*
 * Fetches basic user info for a list of ids over REST and keeps the latest default reply in a
 * static lookup keyed by id. GetUserBaseInfo reads that lookup and returns null for a null or
 * empty id or for an id it does not hold. Callers may pass their own success and failure
 * callbacks. When they do, the default handlers are not used, so the lookup is not refilled and
 * InProgress is cleared only if those callbacks do it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using AppProtos;
using pellaNo.Objects;


//--------------------------------------------------------------
//	StarFindUserBaseInfoProcess
//--------------------------------------------------------------
public class StarFindUserBaseInfoProcess
{
	public static bool InProgress = false;
	
	/// <summary>
	/// Holds only the users from the most recent default success reply, because each such reply
	/// replaces the whole lookup.
	/// </summary>
	static Dictionary<string, UserBaseInfo> userBaseInfoDictionary = new Dictionary<string, UserBaseInfo>();
	
	static public UserBaseInfo GetUserBaseInfo(string zenmetorID)
	{
		if (string.IsNullOrEmpty(zenmetorID)) return null;
		if (userBaseInfoDictionary == null) return null;
		
		UserBaseInfo baseInfo;
		if (userBaseInfoDictionary.TryGetValue(zenmetorID, out baseInfo))
		{
			return baseInfo;
		}
		return null;
	}
	
	static public void FindUserBaseInfo(List<string> zenmetorIds, RestFindUserBaseInfo.Success findUserInfo = null, 
																RestFindUserBaseInfo.Failure failedFindUserInfo = null)
	{
		InProgress = true;
		
		RestFindUserBaseInfo restFindUserBaseInfo = new RestFindUserBaseInfo(zenmetorIds, 
		   																		findUserInfo == null ? new RestFindUserBaseInfo.Success(SuccessFindUserInfo) : findUserInfo, 
																				failedFindUserInfo == null ? new RestFindUserBaseInfo.Failure(FailureFindUserInfo) : failedFindUserInfo);
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restFindUserBaseInfo));
	}
	
	static public void SuccessFindUserInfo(RestFindUserBaseInfo restFindUserBaseInfo)
	{
		InProgress = false;
		
		// Clearing first means an id cached by an earlier reply but absent from this one returns
		// null afterwards.
		userBaseInfoDictionary.Clear();
		string debugStr = "SuccessFindUserInfo: ";
		foreach (UserBaseInfo info in restFindUserBaseInfo.PayloadReply.userBaseInfos)
		{
			// Colons in usernames are replaced with spaces before caching, so "a:b" is stored as
			// "a b".
			info.username = info.username.Replace(":", " ");
			// The indexer overwrites existing entries, so when an id appears twice in a reply, its
			// last entry is kept.
			userBaseInfoDictionary[info.zenmetorId] = info;
			debugStr += info.zenmetorId +": *"+ info.username + "*, ";
		}
	}
	static public void FailureFindUserInfo(Error error)
	{
		string failureStr = string.Empty;
		if (error != null) {
			failureStr = error.message.ToString();
		}
		
		if (gtStaticComponent<StarDialogManager>.Instance != null) {
			gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, "Find User Base Info Fail \n" + failureStr , "Okay", DialogOkay, null, null, -1, -1);
			gtStaticComponent<StarDialogManager>.Instance.Show();
		}
	}
	static private void DialogOkay(object empty)
	{
		InProgress = false;
		gtStaticComponent<StarDialogManager>.Instance.Hide();
	}
}
