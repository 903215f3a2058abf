/*
 * Plays a video whose file name and URL come from the variable table, then shows a result dialog
 * that offers to close or play again. Start runs as a coroutine loop: it plays the video and shows
 * error or done text. It then waits until OnRightButtonClick sets tryAgain, resets to the
 * downloading state and plays again. The left and middle buttons and the back key leave through
 * OnCancel.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

using pellaNo;
using pellaNo.Manager;


public class StarWatchVideo : MonoBehaviour  {

	public GameObject uiRoot;
	public Text titleText;
	public Text bodyText;
	
	public Button leftButton;
	public Button middleButton;
	public Button rightButton;

	private bool tryAgain;

	private IEnumerator Start ()	{
		Safe.SetActive(leftButton, false);
    	Safe.SetActive(middleButton, true);
    	Safe.SetActive(rightButton, false);

		string VideoFilename = gtVariableTable.GetString("star_watch_video_filename");
		string VideoUrl = gtVariableTable.GetString("star_watch_video_url");

		BackKeyManager.Instance.AddToStack(gameObject, OnCancel);

		while (true)
		{
			tryAgain = false;

			// Waits for the playback routine to finish; StarVideoTools.lastPlaySuccess then
			// decides which dialog to show.
			yield return StarVideoTools.PlayVideo(VideoFilename, true, VideoUrl);

			if (!StarVideoTools.lastPlaySuccess)
			{
				Safe.SetActive(leftButton, true);
    			Safe.SetActive(middleButton, false);
    			Safe.SetActive(rightButton, true);			

				titleText.text = gtVariableTable.GetString("error_playing_video_title");
				bodyText.text = gtVariableTable.GetString("error_playing_video_body");

				leftButton.GetComponentInChildren<Text>().text = gtVariableTable.GetString("about_close");
				rightButton.GetComponentInChildren<Text>().text = gtVariableTable.GetString("general_try_again");
			}
			else
			{
				// After a successful play, the dialog is hidden for 0.3 seconds before the done
				// text appears.
				Safe.SetActive(uiRoot, false);
				yield return new WaitForSeconds(0.3f);
				Safe.SetActive(uiRoot, true);
				Safe.SetActive(leftButton, true);
				Safe.SetActive(middleButton, false);
				Safe.SetActive(rightButton, true);			

				titleText.text = gtVariableTable.GetString("video_done_playing_title");
				bodyText.text = gtVariableTable.GetString("video_done_playing_body");

				leftButton.GetComponentInChildren<Text>().text = gtVariableTable.GetString("about_close");
				rightButton.GetComponentInChildren<Text>().text = gtVariableTable.GetString("one_time_vid_watch_again");
			}

			// Checks every 0.1 seconds. Only the right button sets the flag, and the cancel paths
			// leave the scene instead.
			while (!tryAgain)
			{
				yield return new WaitForSeconds(0.1f);
			}

			Safe.SetActive(leftButton, false);
			Safe.SetActive(middleButton, true);
			Safe.SetActive(rightButton, false);			
			titleText.text = gtVariableTable.GetString("downloading_video_title");
			bodyText.text = gtVariableTable.GetString("downloading_video_body");
		}
	}


	public void OnLeftButtonClick()	{
		OnCancel();
	}


	public void OnMiddleButtonClick ()	{
		OnCancel();
	}


	public void OnRightButtonClick ()	{
		tryAgain = true;
	}


	private void OnCancel ()
	{
		// Unregisters the back-key handler added in Start, then moves to the location
		// StarGameManager reports as the previous one.
		BackKeyManager.Instance.RemoveFromStack(gameObject);
		gtGameManager.StartSceneTransition(StarGameManager.Instance.GetPreviousLocation());
	}

}
