/*
 * Drives an options screen whose public handlers answer UI buttons by showing dialogs through
 * StarDialogManager, opening web pages, toggling sound or notification settings, or changing
 * scene. A shared disableInput flag is raised when a wipe-save request goes to the server and
 * cleared in its completion callback, and most handlers return early while it is set. Start sets
 * button labels from the current settings, shows the music video button only when video data
 * exists, registers the menu with the back key stack, and builds a Play Games button by cloning
 * the notifications button.
 */
using UnityEngine;
using UnityEngine.UI;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;

public class StarOptionsMenu : MonoBehaviour 
{
	// Wipe save data confirm popup
	public GameObject restartGamePopup;
	public GameObject creditsPopup;

	public Text notificationsText;
	public Text soundsText;
	public Button musicVideoButton;
	
	/// <summary>
	/// True only while a reset-player request is pending; guarded handlers ignore clicks until the
	/// request's callback clears it.
	/// </summary>
	private bool disableInput = false;
	
	#region UI Button Clicks

	public void OnRestartButtonClicked()
	{
		if (disableInput) return;

		// Display a dialog to confirm the restart
		string title = gtVariableTable.GetString("wipe_save_data_title");
		string body = gtVariableTable.GetString("wipe_save_data_message");

		// The No button has no callback; only Yes reaches OnConfirmRestartClicked, so the wipe
		// request is sent only after confirmation.
		StarDialogManager.Instance.SetupDialogDoubleButton(
			title,
			body,
			gtVariableTable.GetString("general_no"), gtVariableTable.GetString("general_yes"),
			null, new StarDialogManager.ButtonClicked(OnConfirmRestartClicked));
		StarDialogManager.Instance.Show();
	}
	
	public void OnConfirmRestartClicked(System.Object unused)
	{
		// Raised before the request is sent so no guarded button can act while the server reset is
		// pending; the callback lowers it on both success and failure.
		disableInput = true;

		// send to server to wipe save
		AppProtos.ResetPlayerRequest request = new AppProtos.ResetPlayerRequest();
		request.flag = AppProtos.ResetPlayerType.REPT_WIPE;
		// Invoked when the REST call finishes, carrying the response, a success flag and an error
		// object.
		GenericRestCall<AppProtos.ResetPlayerRequest, AppProtos.ResetPlayerResponse>.OnDone onDone = delegate (AppProtos.ResetPlayerResponse response, bool success, AppProtos.Error error) 
		{
			disableInput = false;

			// Needs both a success flag and a non-null response; anything else falls through to
			// the error dialog.
			if (success && response != null)
			{
				// Show the wipe save and reload popup.
				StarGameManager.Instance.WipeSave(true);
				return;
			}

			// Display error modal.
			string errorMessage = response != null && response.error != null ? response.error.message.ToString() : "Unknown Error";
			string title = gtVariableTable.GetString("reset_player_save_error_title");
			string message = gtVariableTable.GetString("reset_player_save_error_message");

			// The localized message acts as a format string, and errorMessage fills its
			// placeholder.
			message = string.Format(message, errorMessage);
			StarDialogManager.Instance.SetupDialogDoubleButton(
				title,
				message,
				gtVariableTable.GetString("general_okay"), null, null, new StarDialogManager.ButtonClicked(OnConfirmRestartClicked), null, null);
			StarDialogManager.Instance.Show();
        };
		
		GenericRestCall<AppProtos.ResetPlayerRequest, AppProtos.ResetPlayerResponse> call = new GenericRestCall<AppProtos.ResetPlayerRequest, AppProtos.ResetPlayerResponse>(request, "/api/resetplayer", onDone);
		// The coroutine runs on the StarGameManager instance, so its lifetime is not tied to this
		// menu object.
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(call));
	}
	
	public void OnExitOptionsMenuClicked()
	{
        if (disableInput) return;

		// send to server to save
		StarGameManager.Instance.DemandSave(false);
		// A save is requested before returning to the scene that GetPreviousScene reports.
		gtGameManager.StartSceneTransition(StarGameManager.Instance.GetPreviousScene());
	}
	
	public void OnPrivacyClicked()
	{
        if (disableInput) return;

		Application.OpenURL("http://www.studio.example/legal");
	}
	
	public void OnLicenseClicked(System.Object data)
	{
        if (disableInput) return;

		Application.OpenURL("http://www.studio.example/attributions#game");
	}
	
	public void OnForumClicked()
	{
        if (disableInput) return;
		
		Application.OpenURL ("http://forums.studio.example/forumdisplay.php?210-Official-Forums");
	}

	public void OnAboutClicked()
	{
        if (disableInput) return;

		System.Text.StringBuilder about_body = new System.Text.StringBuilder();
		about_body.Append(gtVariableTable.GetString("about_body1")).Append("\n");
		about_body.Append(gtVariableTable.FillInString(gtVariableTable.GetString("about_body2")));
		// Appends the quality tier and then a fallback marker, so tier 2 with fallback set reads "
		// Tier2F", followed by a space and the A/B test code.
		about_body.AppendFormat(" Tier{0}", AndroidQualitySettings.Quality.Tier);
		if (AndroidQualitySettings.Quality.Fallback) { about_body.Append("F"); }
		about_body.Append(" " + APluginManager.ABTestCode);
		about_body.Append("\n\n");
		about_body.Append(gtVariableTable.GetString("about_body3")).Append("\n\n");
		about_body.Append(gtVariableTable.GetString("about_body4")).Append("\n\n");
		about_body.Append(gtVariableTable.GetString("about_body5")).Append("\n\n");
		about_body.Append(gtVariableTable.GetString("about_body6")).Append("\n\n");
		about_body.Append(gtVariableTable.GetString("about_body7"));

		// The second button routes to OnLicenseClicked, which opens the attributions page.
		StarDialogManager.Instance.SetupDialogDoubleButton(
			gtVariableTable.GetString("about_title"), about_body.ToString(),
			gtVariableTable.GetString("about_close"), gtVariableTable.GetString("about_licensing"),
			null, new StarDialogManager.ButtonClicked(OnLicenseClicked), null, null, 22, 0.7f);
		StarDialogManager.Instance.Show();
	}

	public void OnCreditsClicked()
	{
        if (disableInput) return;
	
		creditsPopup.SetActive(true);

		// Pairs with RemoveFromStack in OnCreditsCloseClicked, so the back key closes the popup
		// and the entry is removed once it is closed.
		BackKeyManager.Instance.AddToStack(creditsPopup, OnCreditsCloseClicked);
	}

	public void OnCreditsCloseClicked()
	{
		creditsPopup.SetActive(false);

		BackKeyManager.Instance.RemoveFromStack(creditsPopup);
	}

	public void OnVideoClicked()
	{
        if (disableInput) return;

		StarGameManager.Instance.StartCoroutine(StarIntroVideo.ReplayLastIntroVideo());
    }

	public void OnMusicVideoClicked()
	{
		StarAnalyticsEvents.MusicVideoReplayEvent();
		pellaNo.Manager.gtGameManager.StartSceneTransition("watch_video");
	}

	public void OnSoundClicked()
	{
		if (disableInput) return;

		// Flips the global mute flag and passes the new state to the label so the text matches it.
		bool isMuted = !StarSFXManager.isMuted;
		StarSFXManager.isMuted = isMuted;
		UpdateMuteButtonText(isMuted);
	}
	
	public void OnNotificationsClicked()
	{
		if (disableInput) return;

		Zenmetor.PlayHavenInterface.RegisterForPushNotifications();

		// The player-info flag and the notification manager are each flipped on their own, and the
		// stats event reports the manager's state after the flip.
		StarPlayerInfo.Instance.m_sendPushNotifications = !StarPlayerInfo.Instance.m_sendPushNotifications;

		ANotificationManager.SetEnabled(!ANotificationManager.IsEnabled());
		AStatsManager.Instance.NotificationToggleEvent(ANotificationManager.IsEnabled());

		// send to server to save
		StarGameManager.Instance.DemandSave(false);

		UpdateNotificationsButtonText();
	}

	public void OnCopyClicked()
    {
        if (disableInput) return;
    }

	#endregion // UI Button Clicks

	#region Update UI

	private void UpdateNotificationsButtonText()
	{
		if (notificationsText != null)
		{
			// The label follows ANotificationManager's state, not the player-info flag.
			notificationsText.text = gtVariableTable.GetString(ANotificationManager.IsEnabled() ?
				"notifications_enabled_button" : "notifications_disabled_button");
		}
	}

	private void UpdateMuteButtonText(bool isMutedNow)
	{
		if (soundsText != null)
		{
			soundsText.text = gtVariableTable.GetString(isMutedNow ?
				"mute_button_soundoff" : "mute_button_soundon");
		}
	}

	#endregion // Update UI
	#region Mono

	private void Start() 
	{
		UpdateNotificationsButtonText();
		UpdateMuteButtonText(StarSFXManager.isMuted);

		if (musicVideoButton != null)
		{
			string videoName;
			string videoURL;
			StarOneTimeSaleManager.Instance.GetLastJalvizoVideoVars(out videoName, out videoURL);
			// The button appears only when both name and URL are non-empty; both values are
			// written to the variable table either way.
			bool videoDataPresent = !string.IsNullOrEmpty(videoName) && !string.IsNullOrEmpty(videoURL);
			musicVideoButton.gameObject.SetActive(videoDataPresent);

			gtVariableTable.SetString("star_watch_video_filename", videoName);
			gtVariableTable.SetString("star_watch_video_url", videoURL);
		}

		// The back key calls OnExitOptionsMenuClicked, which still honours disableInput.
		BackKeyManager.Instance.AddToStack(gameObject, OnExitOptionsMenuClicked);
		CreatePlayGamesButton();
	}
	

	void Update () 
	{
	}

    void CreatePlayGamesButton()
    {
        // The Play Games button is a clone of NotificationsButton, parented under Buttons, scaled
        // like CreditsButton, and placed at the notifications column's x and the credits row's y.
        GameObject buttonObj = (GameObject)Instantiate(gameObject.transform.Find("Buttons/NotificationsButton").gameObject);
        buttonObj.name = "PlayGamesButton";
        buttonObj.transform.SetParent(gameObject.transform.Find("Buttons"));
        buttonObj.AddComponent<StarChinaToggleActive>();

        buttonObj.transform.localScale = gameObject.transform.Find("Buttons/CreditsButton").localScale;

        float x = gameObject.transform.Find("Buttons/NotificationsButton").transform.localPosition.x;
        float y = gameObject.transform.Find("Buttons/CreditsButton").transform.localPosition.y;
        buttonObj.transform.localPosition = new Vector2(x, y);
        
		// The green sprite shows a signed-in Play Games session, and the grey sprite shows one
		// that is not signed in.
		if (ASocialManager.Instance.isSignedInPGS())
		{
			buttonObj.GetComponent<StarUIImage>().m_SpriteName = "GoogleBtnGreen";
		}
		else
		{
			buttonObj.GetComponent<StarUIImage>().m_SpriteName = "GoogleBtnGrey";
		}

        buttonObj.GetComponentInChildren<Text>().text = "Play Games ";
        buttonObj.GetComponentInChildren<Text>().alignment = TextAnchor.MiddleRight;

        // Replacing the event drops the listeners copied from the cloned notifications button, so
        // a click runs only OnGPGSClicked.
        buttonObj.GetComponent<Button>().onClick = new Button.ButtonClickedEvent();
        buttonObj.GetComponent<Button>().onClick.AddListener(delegate { OnGPGSClicked(); });
    }
    #endregion

    public void OnGPGSClicked()
    {
        if (disableInput) return;

        // Set before either branch, marking that the sign-in or dialog came from this button.
        ASocialManager.Instance.isPGSLoggedInFromButton = true;

        // A signed-in user gets the Play Games dialog, and anyone else is sent to sign in.
        if (ASocialManager.Instance.isSignedInPGS())
        {
            ASocialManager.Instance.ShowDialogGPGS();
        }
        else
        {
            ASocialManager.Instance.SignInPGS();
        }
    }
}
