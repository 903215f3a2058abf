/*
 * Plays a full-screen video that is either bundled with the build or downloaded once into the
 * temporary cache. PlayVideo is a coroutine, so it must be driven by StartCoroutine.
 * lastPlaySuccess reports whether the downloaded path reached playback.
 */
using UnityEngine;
using System.Collections;
using pellaNo;
using PlayerSave;


public class StarVideoTools : MonoBehaviour {

    public static bool lastPlaySuccess = false;

    public static IEnumerator PlayVideo(string videoName, bool NotInBuild = false, string url = "") {
        lastPlaySuccess = false;
        if(NotInBuild)
        {
            // Cached as temporaryCachePath/<videoName>.mp4, so "intro" becomes .../intro.mp4; an
            // existing file skips the download.
            string videoPath = Application.temporaryCachePath + "/" + videoName + ".mp4";

            //STEP 1: Check if file Exists before downloading it

            if (!System.IO.File.Exists(videoPath)) {
                WWW www = new WWW(url);
                yield return www;
                // A download error or a failed write ends the coroutine with lastPlaySuccess still
                // false and no playback.
                if (www.error != null)
                {
                    www.Dispose();
                    www = null;
                    yield break;
                }
                try
                {
                    System.IO.File.WriteAllBytes(videoPath, www.bytes );	
                }
                catch (System.Exception e)
                {
                    yield break;
                }
                finally
                {
                    www.Dispose();
                }
            }
            
            lastPlaySuccess = true;
            videoPath = "file://" + videoPath;
            playVideo(videoPath);
        }
        else
        {
            // Bundled videos play from Videos/<name>.mp4 and leave lastPlaySuccess false.
            playVideo("Videos/"+videoName + ".mp4");
        }

        yield break;
        
    }

    private static IEnumerator downloadVideo(string videoName)
    {
        yield break;
    }

    private static void playVideo(string videoName) {
		Handheld.PlayFullScreenMovie(videoName, Color.black, FullScreenMovieControlMode.Full);
    }
}
