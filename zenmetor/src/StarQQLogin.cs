/*
 * Tracks a social-account login whose openID and authToken are kept in PlayerPrefs.
 * LoginSuccessCallback receives semicolon-separated key:value pairs, writes each one to
 * PlayerPrefs, refreshes the label and starts StarLoginProcess.LogIn. Every read of the login
 * state goes straight to PlayerPrefs, so writes and deletions take effect at once. When the player
 * is logged in, Login shows a dialog whose log out button deletes the stored keys, clears the
 * network ids and wipes the save. Click only forwards to Login.
 */
using pellaNo;
using pellaNo.Objects;
using UnityEngine;
using UnityEngine.UI;

public class StarQQLogin : MonoBehaviour
{
    /// <summary>
    /// Optional label: if it is left null, the status text is never updated.
    /// </summary>
    public Text loginStatus;

    public static bool isLoggedIn
    {
        get
        {
            // A missing key reads as the empty default, so if either value is absent the player
            // counts as logged out.
            if (StarQQLogin.openID == string.Empty || StarQQLogin.authToken == string.Empty)
                return false;
            return true;
        }
    }

    public static string openID
    {
        get
        {
            return PlayerPrefs.GetString("openID", string.Empty);
        }
    }

    public static string authToken
    {
        get
        {
            return PlayerPrefs.GetString("authToken", string.Empty);
        }
    }

    public static bool isExpired
    {
        get
        {
            if (PlayerPrefs.GetInt("authExpiration", 0) == 0)
                return false;

            return false;
        }
    }

    public void Start()
    {
        this.UpdateTextWithLoginStatus();
    }

    private void UpdateTextWithLoginStatus()
    {
        if (this.loginStatus == (UnityEngine.Object)null)
            return;
        if (StarQQLogin.isLoggedIn)
            this.loginStatus.text = gtVariableTable.FillInString("%general_log_out%");
        else
            this.loginStatus.text = "QQ";
    }

    public void LoginSuccessCallback(string paramsValues)
    {

        // Example: "openID:abc;authToken:xyz;" yields two entries, because RemoveEmptyEntries
        // drops the empty piece after the last ';'.
        string[] strArray = paramsValues.Split(new char[1]
    {
      ';'
    }, System.StringSplitOptions.RemoveEmptyEntries);
        int index = 0;
        int length = strArray.Length;
        while (index < length)
        {
            // "openID:abc" stores "abc" under openID. An entry without ':' makes the [1] index
            // throw, and text after a second ':' is dropped.
            PlayerPrefs.SetString(strArray[index].Split(':')[0], strArray[index].Split(':')[1]);
            ++index;
        }
        // The label is refreshed before LogIn so that it already shows the logged-in text.
        this.UpdateTextWithLoginStatus();
        StarLoginProcess.LogIn();
    }

    public void LoginFailCallback(string paramsValues)
    {
        if (paramsValues.Contains("canceled"))
        {
           
        }
        else if (paramsValues.Contains("network"))
        {
            
        }
        // On any failure the label is refreshed and the stored values are left unchanged.
        this.UpdateTextWithLoginStatus();
    }

    public void Login()
    {
        if (StarQQLogin.isLoggedIn)
        {
            if (!gtStaticComponent<StarDialogManager>.Exists())
                return;
            // Cancel only hides the dialog, while the log out button runs LogoutClicked.
            gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton(gtVariableTable.FillInString("%leaderboard_empty_my_spot_title%"), gtVariableTable.FillInString("%general_log_out%"), gtVariableTable.FillInString("%general_cancel%"), gtVariableTable.FillInString("%general_log_out%"), new StarDialogManager.ButtonClicked(this.cancelClicked), new StarDialogManager.ButtonClicked(this.LogoutClicked), null, null, -1, -1f);
            gtStaticComponent<StarDialogManager>.Instance.Show();
        }
        else
        {
            
        }

    }

    private void cancelClicked(object data)
    {
        if (!gtStaticComponent<StarDialogManager>.Exists())
            return;
        gtStaticComponent<StarDialogManager>.Instance.Hide();
    }

    private void LogoutClicked(object data)
    {
        // Deleting these keys makes isLoggedIn false. The same network ids as in the Facebook
        // logout are then cleared before the save is wiped.
        PlayerPrefs.DeleteKey("openID");
        PlayerPrefs.DeleteKey("authToken");
        PlayerPrefs.DeleteKey("authExpiration");

        NetworkUserProxy.Instance.FacebookLoginId = string.Empty;
        NetworkUserProxy.Instance.FacebookToken = string.Empty;
        NetworkUserProxy.Instance.ClientLoginId = string.Empty;
        NetworkUserProxy.Instance.PayloadSecurity.userId = string.Empty;
        NetworkUserProxy.Instance.PayloadSecurity.zenmetorId = string.Empty;
        NetworkUserProxy.Instance.ZenmetorId = string.Empty;

        StarGameManager.Instance.WipeSave(false);
    }

    public void Click()
    {
        // Public entry point with no arguments, for wiring to a UI button.
        this.Login();
    }
}
