/*
 * Runs Facebook login and logout for the game through a gtFacebook wrapper. Start builds the
 * wrapper once, with fbResponseCb as its callback. LoginToFB starts a login, or, if a session
 * already exists, shows a dialog that offers to log out. Logging out clears every stored account
 * id and wipes the save. A successful login stores the Facebook user id and token on
 * NetworkUserProxy. It then either continues the normal login or, when ChangeUser is set, wipes
 * the saves and restarts from the load scene.
 */
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.Social;
using UnityEngine;

public class StarFacebookManager : MonoBehaviour
{
  private gtFacebook fb;
  /// <summary>
  /// When true, a successful login discards the current save and restarts the game instead of
  /// continuing the normal login flow.
  /// </summary>
  public bool ChangeUser;

  public gtFacebook facebook
  {
    get
    {
      return this.fb;
    }
  }

  private void Start()
  {
    // Only the first Start creates and initialises the wrapper, and LoginToFB does nothing until
    // it has.
    if (this.fb == null)
    {
      this.fb = new gtFacebook(new gtFacebook.FacebookResponse(this.fbResponseCb));
      this.fb.Init();
    }
    else
      return;
  }

  private void Update()
  {
  }

  public void LoginToFB()
  {
    if (this.fb == null)
      return;
    // An existing session is not logged in again; without a dialog manager the call does nothing
    // at all.
    if (FB.IsLoggedIn)
    {
      if (!gtStaticComponent<StarDialogManager>.Exists())
        return;
      // "No Thanks" only hides the dialog, while "Log Out" runs OnLogoutClicked.
      gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton("Oops!", "You're already logged in to Facebook. Would you like to log out and create a new save?", "No Thanks", "Log Out", new StarDialogManager.ButtonClicked(this.OnNoThanksClicked), new StarDialogManager.ButtonClicked(this.OnLogoutClicked), null, null, -1, -1f);
      gtStaticComponent<StarDialogManager>.Instance.Show();
    }
    else
      this.fb.Login();
  }

  private void OnNoThanksClicked(object data)
  {
    if (!gtStaticComponent<StarDialogManager>.Exists())
      return;
    gtStaticComponent<StarDialogManager>.Instance.Hide();
  }

  private void OnLogoutClicked(object data)
  {
    if (gtStaticComponent<StarDialogManager>.Exists())
      gtStaticComponent<StarDialogManager>.Instance.Hide();
    // The ids are cleared on the proxy and on its PayloadSecurity, so no old identity is left
    // before the save is wiped.
    this.fb.Logout();
    NetworkUserProxy.Instance.FacebookLoginId = string.Empty;
    NetworkUserProxy.Instance.FacebookToken = string.Empty;
    NetworkUserProxy.Instance.ClientLoginId = string.Empty;
    NetworkUserProxy.Instance.PayloadSecurity.userId = string.Empty;
    NetworkUserProxy.Instance.PayloadSecurity.zenmetorId = string.Empty;
    NetworkUserProxy.Instance.ZenmetorId = string.Empty;
    StarGameManager.Instance.WipeSave(false);
  }

  public void fbResponseCb(gtFacebook.EFBResponseType type, gtFacebook.SFacebookUser user, string error, FBResult result)
  {
    switch (type)
    {
      // Both login results are handled the same way, and every other response type is ignored.
      case gtFacebook.EFBResponseType.LoginComplete:
      case gtFacebook.EFBResponseType.LoginSuccess:
        // With no proxy instance, the login result is dropped without storing the id or token.
        if (NetworkUserProxy.Instance == null)
          break;
        NetworkUserProxy.Instance.FacebookLoginId = FB.UserId;
        NetworkUserProxy.Instance.FacebookToken = FB.AccessToken;
        if (this.ChangeUser)
        {
          // Both saves are wiped before the scene reload and the game restart.
          gtSerializationManager.WipeSave();
          StarGameManager.Instance.WipeGameManagerSave();
          Application.LoadLevel("loadscene");
          gtGameManager.instance.Restart();
        }
        else
          StarLoginProcess.LogIn();
        break;
    }
  }

  public void friendResponseCb(string userID, string name, int friendIndex, int totalFriends)
  {
  }
}
