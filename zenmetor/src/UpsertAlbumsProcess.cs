/*
 * Builds a new Album from the player's song data, uploads it and then hands the result to
 * PublishAlbumsProcess. The coroutine sets InProgress and fetches the player's existing albums to
 * find their best vote count. It combines that with the friend count to set popularIndex and then
 * starts the upsert call. InProgress is cleared on success, or when the failure dialog is
 * dismissed.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AppProtos;
using pellaNo.Objects;
public class UpsertAlbumsProcess
{
	public static bool InProgress = false;

	public static IEnumerator UpsertAlbum(string songName, string genre, int bracketWeight, List<byte[]> content)
	{
        InProgress = true;
		
        Album newAlbum = new Album();
        newAlbum.authorId = NetworkUserProxy.Instance.ZenmetorId;
        newAlbum.bracketWeight = bracketWeight;
        // Converts the current time from seconds to milliseconds using long arithmetic.
        newAlbum.dateCreated = 1000L*gtHelpers.GetCurrentTimeSeconds();
        newAlbum.content.AddRange(content);
        newAlbum.songName = songName;
        newAlbum.genre = genre;
		newAlbum.guildName = NetworkUserProxy.Instance.GuildId;
        newAlbum.baseSales = (int)StarSongSales.GetPlayerBaseSales();

        // -1 means no count has arrived yet. The loop below does not wait for it, so a late count
        // leaves -1, which CalculatePopularIndex treats like having no friends.
        int friendCount = -1;
        StarFacebookManager facebookManager = StarGameManager.Instance.GetComponent<StarFacebookManager>();
        facebookManager.facebook.GetFriendCount((count) =>
        {
            friendCount = count;
        });

        int bestAlbumVoteCount = -1;
        RestFindUserAlbums.Success onGetMyAlbumSuccess = (success) =>
        {
            bestAlbumVoteCount = 0;
            foreach (Album album in success.PayloadReply.albums)
            {
                bestAlbumVoteCount = Mathf.Max(bestAlbumVoteCount, album.finalVoteCounter);
            }
        };
        RestFindUserAlbums.Failure onGetMyAlbumFail = (fail) =>
        {
            bestAlbumVoteCount = 0;
        };
        RestFindUserAlbums requestMyAlbums = new RestFindUserAlbums(onGetMyAlbumSuccess, onGetMyAlbumFail);
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(requestMyAlbums));

        // Both delegates set a value of 0 or more, which ends this per-frame wait.
        while (bestAlbumVoteCount == -1)
        {
            yield return null;
        }
        newAlbum.popularIndex = CalculatePopularIndex(friendCount, bestAlbumVoteCount);


        RestUpsertAlbums.Success onSuccess = SuccessUpsertAlbum;
        RestUpsertAlbums.Failure onFailure = FailureUpsertAlbum;
        RestUpsertAlbums requestUpsertAlbum = new RestUpsertAlbums(newAlbum,
            onSuccess, onFailure);

        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(requestUpsertAlbum));
        yield break;
	}
    /// <summary>
    /// Vote thresholds are checked before friend thresholds. For example, 250 votes and 5 friends
    /// give 3, 100 votes and 60 friends give 2, 1001 votes give 4, and 11 friends with no votes
    /// give 1.
    /// </summary>
    private static int CalculatePopularIndex(int friendCount, int highestAlbumVotes)
    {
        if (highestAlbumVotes > 1000)
        {
            return 4;
        }
        if (highestAlbumVotes > 200)
        {
            return 3;
        }
        if (friendCount > 50)
        {
            return 2;
        }
        if (friendCount > 10)
        {
            return 1;
        }
        return 0;
    }
	private static void SuccessUpsertAlbum(RestUpsertAlbums restUpsertAlbums)
	{
        InProgress = false;
        PublishAlbumsProcess.PublishAlbum(restUpsertAlbums);
	}

	/// <summary>
	/// While the failure dialog is shown, InProgress stays true until DialogOkay clears it. Without
	/// a dialog manager it is cleared at once.
	/// </summary>
	private static void FailureUpsertAlbum(Error error)
	{
		String message = String.Empty;
		if(error != null)
		{
			message = error.message.ToString();
		}

		if(StarDialogManager.Instance != null)
		{
    		StarDialogManager.Instance.SetupDialog(String.Empty, "Upsert Album Fail \n" + message, 
    		"Okay", DialogOkay, null, null);
    		StarDialogManager.Instance.Show();
		}
		else
		{
			InProgress = false;
		}
	}

	private static void DialogOkay(object empty)
	{
        InProgress = false;
		StarDialogManager.Instance.Hide();
	}
}
