/*
 * Looks up zenmetor ids for a list of Facebook social ids through a REST request. Once they
 * arrive, it starts the outfit and base-info lookups for those friends together with the local
 * friend list. ProcessStatus goes to InProgress when the request starts, then to Done on success,
 * or to Done once the failure dialog is dismissed. FriendSocialIDs stays null until the first
 * success, is rebuilt on each later one, and is read by GetZenmetorID.
 */
using UnityEngine;
using pellaNo;
using Facebook;
using System.Collections.Generic;
using AppProtos;
using PlayerSave;
using pellaNo.Objects;
using ProtoBuf.Meta;

//--------------------------------------------------------------
//	StarFindIDProcess
//--------------------------------------------------------------
public class StarFindIDProcess
{
	public static Status ProcessStatus = Status.Idle;
	
	/// <summary>
	/// Keyed by each reply entry's socialId.id; if a social id repeats, the last entry is kept.
	/// </summary>
	public static Dictionary<string, SocialIdZenmetorId> FriendSocialIDs { get; private set; }
	
	public enum Status {
		Idle,
		InProgress,
		Done
	}
	
	static public string GetZenmetorID(string facebookID)
	{
		// Returns an empty string both before any successful lookup and when the id is unknown.
		if (FriendSocialIDs == null)
			return string.Empty;
		
		SocialIdZenmetorId socialIdZenmetorId;
		if (FriendSocialIDs.TryGetValue(facebookID, out socialIdZenmetorId))
		{
			return socialIdZenmetorId.zenmetorId;
		}
		return string.Empty;
	}
	
	static public void FindFacebookFriendsZenmetorIDs(List<SocialId> facebookSocialIds)
	{
		ProcessStatus = Status.InProgress;
		RestFindID restFindID = new RestFindID(facebookSocialIds, 
		  									new RestFindID.Success(SuccessFindFacebookFriendZenmetorID), 
											new RestFindID.Failure(FailureFindID));
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restFindID));
	}
	
	static private void SuccessFindFacebookFriendZenmetorID(RestFindID restFindID)
	{
		ProcessStatus = Status.Done;
		
		FriendSocialIDs = new Dictionary<string, SocialIdZenmetorId>();
		foreach (SocialIdZenmetorId socialZenmetorID in restFindID.PayloadReply.socialIdZenmetorIds)
		{
			FriendSocialIDs[socialZenmetorID.socialId.id] = socialZenmetorID;
		}
		
		var zenmetorIdList = new System.Collections.Generic.List<string>(System.Linq.Enumerable.Select(FriendSocialIDs.Values, x => x.zenmetorId));
		
		var finalList = new List<string>();
		finalList.AddRange(zenmetorIdList);
		// Ids from the reply come first, then local friends; duplicates are not removed.
		finalList.AddRange(StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs);
		
		// Both lookups receive the same list and run independently of each other.
		StarClothingFindCurrentProcess.FindCurrentClothing(finalList);
		StarFindUserBaseInfoProcess.FindUserBaseInfo(finalList);
	}
	
	static public void FailureFindID(Error error)
	{
		string failureStr = string.Empty;
		if (error != null) {
			failureStr = error.message.ToString();
		}
		
		if (gtStaticComponent<StarDialogManager>.Instance != null) {
			gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, "Find ID Fail \n" + failureStr, "Okay", DialogOkay, null, null, -1, -1);
			gtStaticComponent<StarDialogManager>.Instance.Show();
		}
	}
	static private void DialogOkay(object empty)
	{
		// Done is also reached after a failure, so Done alone does not mean FriendSocialIDs has
		// been filled.
		ProcessStatus = Status.Done;
		gtStaticComponent<StarDialogManager>.Instance.Hide();
	}
}
