/*
 * Keeps a label in step with the Facebook login state and starts login on click. Start, and any
 * Update that finds the state differs from isLoggedIn, set the text to the log-out or Facebook
 * string from gtVariableTable. Click calls FacebookLogin only when ASocialManager exists.
 */
using UnityEngine;
using pellaNo;
using pellaNo.UI;

public class StarFacebookLoginButton : MonoBehaviour {

	private StarFacebookManager fbManager;
	public UnityEngine.UI.Text fbText;

	private bool isLoggedIn = false;

	void Start() {
		if(fbManager == null) {
			fbManager = StarGameManager.Instance.GetComponent<StarFacebookManager>();
		}
		UpdateTextWithLoginStatus();
	}

	void Update() {
		if(ASocialManager.Instance.IsFacebookLoggedIn() != isLoggedIn) {
			UpdateTextWithLoginStatus();
		}
	}

	private void UpdateTextWithLoginStatus() {
		isLoggedIn = (ASocialManager.Exists && ASocialManager.Instance.IsFacebookLoggedIn());
		if(fbText != null) {
			if(isLoggedIn) {
				fbText.text = gtVariableTable.FillInString("%general_log_out%");
			} else {
				fbText.text = gtVariableTable.FillInString("%general_facebook%");
			}
		}
	}

	public void Click() {
		if(ASocialManager.Exists) {
			ASocialManager.Instance.FacebookLogin();
		}
	}
}
