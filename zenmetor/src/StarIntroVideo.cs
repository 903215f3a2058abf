/*
 * Chooses intro videos from the "video_feed:video_name" list in order. A video counts as seen when
 * the variable table value for its lowercased name is 1. PlayIntroVideo plays the first unseen
 * video, waits for it to finish, marks it as seen and advances the load stage.
 * ReplayLastIntroVideo plays the last seen video that comes before the first unseen one, or shows
 * a dialog when there is none.
 */
using pellaNo;
using pellaNo.Objects;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StarIntroVideo : MonoBehaviour
{
  public static IEnumerator PlayIntroVideo()
  {
    string current = StarIntroVideo.GetCurrentVideo();
    if (current != string.Empty)
      yield return StarGameManager.Instance.StartCoroutine(StarVideoTools.PlayVideo(current, false, string.Empty));

    // The video is marked only after the yield, so only once playback has finished.
    gtVariableTable.SetValue(current, 1);
    StarProjectLoadScene.NextLoadStage(null);
  }

  public static IEnumerator ReplayLastIntroVideo()
  {
    string lastVideo = StarIntroVideo.GetLastVideo();
    if (lastVideo == string.Empty)
    {
      gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog(string.Empty, "Sorry, no videos were found.", -1, -1f, null);
      yield break;
    }
    // This is not yielded, so this coroutine ends at once while the video plays on the game
    // manager.
    StarGameManager.Instance.StartCoroutine(StarVideoTools.PlayVideo(lastVideo, false, string.Empty));
  }

  private static string GetCurrentVideo()
  {
    string videoName = string.Empty;
    string videoDate = string.Empty;
    for (int listSize = gtVariableTable.ListManager.GetListSize("video_feed:video_name"), index = 0; index < listSize; ++index)
    {
      videoName = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("video_feed:video_name"), index);
      videoDate = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("video_feed:video_date"), index);
      // Example: with A and B seen and C unseen, A and B are cleared and the loop breaks on C,
      // returning C. If every video is seen, it returns empty.
      if (gtVariableTable.GetValue(videoName.ToLower()) == 1)
        videoName = string.Empty;
      else
        break;
    }
    return videoName;
  }

  private static string GetLastVideo()
  {
    string lastVideo = string.Empty;
    for (int listSize = gtVariableTable.ListManager.GetListSize("video_feed:video_name"), index = 0; index < listSize; ++index)
    {
      string videoName = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("video_feed:video_name"), index);
      // With A and B seen and C unseen, this returns B. Seen entries after the first unseen one
      // are never reached.
      if (gtVariableTable.GetValue(videoName.ToLower()) == 1)
        lastVideo = videoName;
      else
        break;
    }
    return lastVideo;
  }
}
