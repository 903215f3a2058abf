/*
 * Takes the reply of an album upsert, stores the id of its first album on the current song, and
 * publishes that album with a REST call run as a coroutine on the game manager. On success, the
 * bracket and global keys from the reply are stored on the current song and an album broadcast
 * notice is sent. On failure, a dialog shows the error. InProgress is set when the publish request
 * starts and is cleared by the success callback or by the failure dialog's button.
 */
using UnityEngine;

using AppProtos;
using PlayerSave;

public class PublishAlbumsProcess
{
	public static bool InProgress = false;
	
	
	static public void PublishAlbum(RestUpsertAlbums restUpsertAlbums)
	{
		// When the upsert reply is missing or holds no albums, nothing is sent and InProgress is
		// left unchanged. Only the first album of the reply is ever used.
		if (restUpsertAlbums != null && restUpsertAlbums.PayloadReply != null && restUpsertAlbums.PayloadReply.albums.Count > 0) {
			
			InProgress = true;
			Album album = restUpsertAlbums.PayloadReply.albums[0];
			// The id is written before publishing, so the current song keeps it even when
			// publishing later fails.
			StarPlayerInfo.Instance.GetCurrentSong().m_AlbumID = album.id;
			
			RestPublishAlbums restPublishAlbums = new RestPublishAlbums(album, new RestPublishAlbums.Success(SuccessPublishAlbum),
																			 new RestPublishAlbums.Failure(FailurePublishAlbum));
			
			StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restPublishAlbums));
		}
	}
	
	static private void SuccessPublishAlbum(RestPublishAlbums restPublishAlbums)
	{
		InProgress = false;
		
		// A reply with no albums still clears InProgress but leaves the song's keys unchanged and
		// sends no broadcast.
		if (restPublishAlbums != null && restPublishAlbums.PayloadReply != null && 
			restPublishAlbums.PayloadReply.albums != null && restPublishAlbums.PayloadReply.albums.Count > 0) 
		{
			StarPlayerInfo.Instance.GetCurrentSong().m_BracketKey = restPublishAlbums.PayloadReply.albums[0].bracketKey;
			StarPlayerInfo.Instance.GetCurrentSong().m_GlobalKey = restPublishAlbums.PayloadReply.albums[0].globalKey;
			
			// The broadcast takes the album id from the publish reply and uses the current song's
			// name as the notice title.
			StarNoticeProcess.NotificationUserAlbumBroadcast(restPublishAlbums.PayloadReply.albums[0].id, StarPlayerInfo.Instance.GetCurrentSong().m_SongName);
		}
	}
	static private void FailurePublishAlbum(Error error)
	{
		string failureStr = string.Empty;
		if (error != null) {
			failureStr = error.message.ToString();
		}
		
		if (pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance != null) {
			pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, "Publish Album Fail \n" + failureStr , "Okay", DialogOkay, null, null, -1, -1);
			pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Show();
		}
	}
	static private void DialogOkay(object empty)
	{
		InProgress = false;
		pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
	}
}
