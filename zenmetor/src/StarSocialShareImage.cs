/*
 * Shares the saved album cover from persistentDataPath/main_album.png. ShareMainAlbumPNG stores
 * the path and caption in static fields. It then shows a three-button dialog when Facebook is
 * logged in, or goes straight to the general share. Both share handlers read those static fields,
 * so ShareMainAlbumPNG must run first. Each handler hides the dialog before checking the path.
 * callShareMainAlbum is the instance entry point: it records an analytics event and then shares
 * with a localized caption.
 */
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using System.IO;
using UnityEngine;

public class StarSocialShareImage : MonoBehaviour
{
  private static string photoPath;
  private static string android_share;

  public static void ShareMainAlbumPNG(string localizedCaption)
  {
    string path = Application.persistentDataPath + "/main_album.png";
    // If the image is missing, nothing is shown, and the static fields keep their earlier values.
    if (!File.Exists(path))
      return;
    StarSocialShareImage.photoPath = path;
    StarSocialShareImage.android_share = localizedCaption;
    if (ASocialManager.Instance.IsFacebookLoggedIn())
    {
      // The callbacks follow the label order: "others" runs OnShareToOthers, cancel has no
      // handler, and Facebook runs OnShareToFacebook.
      gtStaticComponent<StarDialogManager>.Instance.SetupDialogTripleButton(gtVariableTable.GetString("general_share_cover"), gtVariableTable.GetString("general_share_to"), gtVariableTable.GetString("general_others"), gtVariableTable.GetString("general_cancel"), gtVariableTable.GetString("general_facebook"), new StarDialogManager.ButtonClicked(StarSocialShareImage.OnShareToOthers), null, new StarDialogManager.ButtonClicked(StarSocialShareImage.OnShareToFacebook), null, null, -1, -1f);
      gtStaticComponent<StarDialogManager>.Instance.Show();
    }
    else
      StarSocialShareImage.OnShareToOthers(null);
  }

  public void callShareMainAlbum()
  {
    StarAnalyticsEvents.AlbumShareEvent();
    StarSocialShareImage.ShareMainAlbumPNG(gtVariableTable.GetStringWithFailedLoc("album_share_ios"));
  }

  private static void OnShareToOthers(object unused)
  {
    gtStaticComponent<StarDialogManager>.Instance.Hide();
    if (string.IsNullOrEmpty(StarSocialShareImage.photoPath))
      return;
    AJavaTools.Util.ShareLocalImage(StarSocialShareImage.photoPath, StarSocialShareImage.android_share, string.Empty);
  }

  private static void OnShareToFacebook(object unused)
  {
    gtStaticComponent<StarDialogManager>.Instance.Hide();
    if (string.IsNullOrEmpty(StarSocialShareImage.photoPath))
      return;
    ASocialManager.Instance.PostPhotoToFacebook(StarSocialShareImage.photoPath);
  }
}
