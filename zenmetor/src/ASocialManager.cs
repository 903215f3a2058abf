/*
 * Wraps the Facebook and Play Games Services plugins behind one lazily created singleton, which
 * game code uses for login, logout, friend lookup, photo posting and achievements. Init creates
 * the instance, initializes both plugins and subscribes the instance's handlers to their events,
 * so plugin callbacks later flow back into these methods. Facebook user-info success feeds the
 * Facebook ID and token into NetworkUserProxy and starts StarLoginProcess, except in the load
 * scene. A Play Games sign-in started from the options menu button pushes current level and fan
 * achievements, turns the button green and opens the achievements screen.
 */
using AppProtos;
using pellaNo.Social;
using static pellaNo.Social.gtFacebook;
using pellaNo.Objects;
using System.Collections.Generic;
using UnityEngine;
using Zenmetor.Plugins.ASocial;
using System;
using UnityEngine.SceneManagement;

public class ASocialManager
{
    /// <summary>
    /// Set only by Init, and Instance calls Init on first use, so the plugins and event
    /// subscriptions are set up exactly once.
    /// </summary>
    private static ASocialManager mInstance;
    /// <summary>
    /// Number of placeholder friends added in debug builds; OnFindFriendComplete indexes
    /// kFakeFbFriends with it, so it must not exceed that array's length.
    /// </summary>
    private static int numFakeFriends = 0;
    private static readonly string[] kFakeFbFriends = new string[0];

    private bool isChangeUser;
    /// <summary>
    /// Filled by GetFriendsWithApp and read straight after by OnFindFriendComplete; stays null
    /// until a fetch returns a list.
    /// </summary>
    private IList<FacebookUser> fbFriendsList;
    /// <summary>
    /// Set by the caller before starting a sign-in from the options menu button; OnPGSSignInSuccess
    /// only reacts while it is true and then clears it.
    /// </summary>
    public bool isPGSLoggedInFromButton = false;

    /// <summary>
    /// Parallel to achieveLevelValues: the ID at index i unlocks once the level reaches the value
    /// at the same index.
    /// </summary>
    readonly string[] achieveLevelIds = { "JALVIZO_ACHIEVE_LEVEL_5", "JALVIZO_ACHIEVE_LEVEL_10", "JALVIZO_ACHIEVE_LEVEL_15", "JALVIZO_ACHIEVE_LEVEL_20" };
    readonly int[] achieveLevelValues = { 5, 10, 15, 20 };

    /// <summary>
    /// Parallel to achieveFansValues: the ID at index i is complete at the fan count at the same
    /// index.
    /// </summary>
    readonly string[] achieveFansIds = { "JALVIZO_ACHIEVE_FANS_5K", "JALVIZO_ACHIEVE_FANS_10K", "JALVIZO_ACHIEVE_FANS_15M", "JALVIZO_ACHIEVE_FANS_200M" };
    readonly int[] achieveFansValues = { 5000, 10000, 15000000, 200000000 };

    // For getting the Singleton Instance
    public static ASocialManager Instance
    {
        get
        {
            if (!Exists)
            {
                Init();
            }
            return mInstance;
        }
    }

    // For checking if an Instance exist
    public static bool Exists
    {
        get { return mInstance != null; }
    }

    // For initializing the Singleton manager
    public static void Init()
    {
        if (mInstance == null)
        {
            // The instance is stored before the plugin calls so the handlers below are attached to
            // this object, and the null check keeps them from being attached twice.
            mInstance = new ASocialManager();
            Zenmetor.Plugins.ASocial.Facebook.Init();
            Zenmetor.Plugins.ASocial.Facebook.FacebookLoginHandler += mInstance.FacebookLoginHandler;

            Zenmetor.Plugins.ASocial.Facebook.FacebookUserInfoRetrievalSuccessHandler += mInstance.FacebookInfoRetrievalSuccessHandler;
            Zenmetor.Plugins.ASocial.Facebook.FacebookUserInfoRetrievalFailedHandler += mInstance.FacebookInfoRetrievalFailedHandler;

            Zenmetor.Plugins.ASocial.PlayGameServices.Init(false, true, 1);
            Zenmetor.Plugins.ASocial.PlayGameServices.onConnectedToPGSHandler += mInstance.OnPGSSignInSuccess;
            Zenmetor.Plugins.ASocial.PlayGameServices.onConnectionToPGSFailed += mInstance.OnPGSSignInFailed;
            Zenmetor.Plugins.ASocial.PlayGameServices.onDisconnectedFromPGSHandler += mInstance.OnDisconnectedFromPGS;

        }
    }

    public void FacebookLogin()
    {
        // An already logged-in player gets a dialog offering logout, and only if StarDialogManager
        // exists; otherwise nothing happens and no second login starts.
        if (IsFacebookLoggedIn())
        {
            if (StarDialogManager.Exists())
            {
                StarDialogManager.Instance.SetupDialogDoubleButton("Oops!", "You're already logged in to Facebook. Would you like to log out and create a new save?",
                    "No Thanks", "Log Out",
                    OnNoThanksClicked, OnLogoutClicked);

                StarDialogManager.Instance.Show();
            }
        }
        else
        {
            Zenmetor.Plugins.ASocial.Facebook.Login();
        }
    }
    public bool IsFacebookLoggedIn()
    {
        return Zenmetor.Plugins.ASocial.Facebook.IsLoggedIn();
    }

    private void OnNoThanksClicked(object data)
    {
        if (StarDialogManager.Exists())
        {
            StarDialogManager.Instance.Hide();
        }
    }

    private void OnLogoutClicked(object data)
    {
        if (StarDialogManager.Exists())
        {
            StarDialogManager.Instance.Hide();
        }

        // After logout, every stored account ID and token is cleared before the save is wiped, so
        // no later request carries the old identity.
        Zenmetor.Plugins.ASocial.Facebook.Logout();

        //update the info in the proxy
        NetworkUserProxy.Instance.FacebookLoginId = string.Empty;
        NetworkUserProxy.Instance.FacebookToken = string.Empty;
        NetworkUserProxy.Instance.ClientLoginId = string.Empty;
        NetworkUserProxy.Instance.PayloadSecurity.userId = string.Empty;
        NetworkUserProxy.Instance.PayloadSecurity.zenmetorId = string.Empty;
        NetworkUserProxy.Instance.ZenmetorId = string.Empty;

        StarGameManager.Instance.WipeSave(false);
    }

    public void GetFriendsWithApp(FriendResponse m_friendCallback)
    {
        // The plugin returns the list synchronously, so the callback is run within this call; a
        // null list means the callback is never called.
        fbFriendsList = Zenmetor.Plugins.ASocial.Facebook.GetFriendsWithApp();
        OnFindFriendComplete(m_friendCallback);
    }

    public void FacebookLoginHandler(System.Object sender, FacebookEventArgs e)
    {
        switch (e.GetStatus())
        {
            case FacebookEventArgs.FaceBookLoginStatus.LOGIN_FAIL:
                {
                    break;
                }

            case FacebookEventArgs.FaceBookLoginStatus.CALLBACK:
                {
                    break;
                }

            case FacebookEventArgs.FaceBookLoginStatus.LOGIN_SUCCESS:
                {
                    break;
                }
            case FacebookEventArgs.FaceBookLoginStatus.LOGOUT_SUCCESS:
                {
                    break;
                }
        }
    }

    private void FacebookInfoRetrievalSuccessHandler(System.Object sender, EventArgs e)
    {
        if (ACSManager.Exists)
        {
            ACSManager.Instance.SetUserData();
        }

        //update the info in the proxy
        if (NetworkUserProxy.Instance != null)
        {
            // In the load scene only the ACS user data is refreshed; the proxy update and
            // StarLoginProcess.LogIn are skipped.
            if (!SceneManager.GetActiveScene().name.Equals("loadscene"))
            {
                NetworkUserProxy.Instance.FacebookLoginId = Zenmetor.Plugins.ASocial.Facebook.GetID();
                NetworkUserProxy.Instance.FacebookToken = Zenmetor.Plugins.ASocial.Facebook.GetAccessToken();

                StarLoginProcess.LogIn();
            }
        }
    }

    private void FacebookInfoRetrievalFailedHandler(System.Object sender, EventArgs e)
    {

    }

    private void OnFindFriendComplete(FriendResponse m_friendCallback)
    {
        if (fbFriendsList == null)
            return;

        int numFriends = fbFriendsList.Count;
        List<SFacebookUser> friendList = new List<SFacebookUser>();
        List<SocialId> socialIdList = new List<SocialId>();

        // Debug builds put the placeholder friends ahead of the real ones; with a null callback
        // the method returns before any lookup, but only when the count is above zero.
        if (Debug.isDebugBuild)
        {
            numFriends += numFakeFriends;

            for (int i = 0; i < numFakeFriends; i++)
            {
                if (m_friendCallback != null)
                {
                    SFacebookUser tmpUser = new SFacebookUser("Fake FB " + i, kFakeFbFriends[i]);
                    friendList.Add(tmpUser);
                }
                else { return; }
            }
        }
        // Each real friend gives one FACEBOOK SocialId for the server lookup and one SFacebookUser
        // for the callback, both in list order.
        for (int i = 0; i < fbFriendsList.Count; ++i)
        {
            string tmpID = fbFriendsList[i].id;
            string tmpName = fbFriendsList[i].name;
            SocialId id = new SocialId();
            id.id = tmpID;
            id.type = SocialId.SocialIdTypeEnum.FACEBOOK;
            socialIdList.Add(id);
            friendList.Add(new SFacebookUser(tmpName, tmpID));
        }

        // The Zenmetor ID lookup is started before the callback gets the friend list.
        StarFindIDProcess.FindFacebookFriendsZenmetorIDs(socialIdList);
        m_friendCallback(friendList);
        
    }

    public string getFacebookId()
    {
        // Returns an empty string, not null, when logged out; getPGSPlayerId uses null for the
        // same case.
        return IsFacebookLoggedIn() ? Zenmetor.Plugins.ASocial.Facebook.GetID() : string.Empty;
    }

    public void PostPhotoToFacebook(string photoLocalPath)
    {
        Zenmetor.Plugins.ASocial.Facebook.PostPhoto(photoLocalPath);
    }

    /*
     * Play Games Services
     */
    public bool isSignedInPGS()
    {
        return PlayGameServices.IsSignedIn;
    }

    public void SignInPGS()
    {
        PlayGameServices.SignIn();
    }

    public void SignOutPGS()
    {
        PlayGameServices.SignOut();
    }

    public string getPGSPlayerId()
    {
        return isSignedInPGS() ? PlayGameServices.GetPlayerID() : null;
    }

    public void OnPGSSignInSuccess(System.Object sender, EventArgs e)
    {
        // Sign-ins reported outside the options menu, such as automatic ones, change nothing here.
        if (!SceneManager.GetActiveScene().name.Equals("options_menu"))
        {
            return;
        }

        if (isPGSLoggedInFromButton)
        {
            // Cleared first so a later sign-in event that was not started from the button does not
            // repeat the achievement update and dialog.
            isPGSLoggedInFromButton = false;

            if (ACSManager.Exists)
            {
                ACSManager.Instance.SetUserData();
            }

            UpdateAllAchievements();
            TogglePGSButtonImage(true);
            ShowDialogGPGS();
        }
    }

    public void OnPGSSignInFailed(System.Object sender, EventArgs e)
    {
    }

    public void OnDisconnectedFromPGS(System.Object sender, EventArgs e)
    {
        TogglePGSButtonImage(false);
    }

    public void ShowDialogGPGS()
    {
        OnAchievementsClicked(null);
    }

    public void OnLeaderBoardsClicked(object unused)
    {
    }

    public void OnAchievementsClicked(object unused)
    {
        ASocialManager.Instance.ShowAchievements();
    }

    void TogglePGSButtonImage(bool isLoggedIn)
    {
        if (!SceneManager.GetActiveScene().name.Equals("options_menu"))
        {
            return;
        }

        if (isLoggedIn)
        {
            GameObject pgsButton = GameObject.Find("PlayGamesButton");
            // The sprite is swapped only from the opposite colour, so repeated calls with the same
            // state leave the button alone; both the stored name and the displayed sprite are
            // changed.
            if (pgsButton != null && pgsButton.GetComponent<StarUIImage>().m_SpriteName.Equals("GoogleBtnGrey"))
            {
                pgsButton.GetComponent<StarUIImage>().m_SpriteName = "GoogleBtnGreen";
                pgsButton.GetComponent<StarUIImage>().SwapSprite("GoogleBtnGreen");
            }
        }
        else
        {
            GameObject pgsButton = GameObject.Find("PlayGamesButton");
            if (pgsButton != null && pgsButton.GetComponent<StarUIImage>().m_SpriteName.Equals("GoogleBtnGreen"))
            {
                pgsButton.GetComponent<StarUIImage>().m_SpriteName = "GoogleBtnGrey";
                pgsButton.GetComponent<StarUIImage>().SwapSprite("GoogleBtnGrey");
            }
        }
    }

    public void ShowAchievements()
    {
        PlayGameServices.ShowAchievements();
    }

    public void UpdateProgress(string achievementId, float progress)
    {
        PlayGameServices.UpdateProgress(achievementId, progress);
    }

    public void UnlockAchievement(string achievementId)
    {
        PlayGameServices.UnlockAchievement(achievementId);
    }

    public float GetAchievementProgress(string achievementId)
    {
        return PlayGameServices.GetAchievementProgress(achievementId);
    }

    public void UnlockLevelAchievement(int curLevel)
    {
        // Every threshold at or below the level is unlocked, not just the highest; level 12
        // unlocks the level 5 and level 10 achievements.
        for (int i = 0; i < achieveLevelIds.Length; i++)
        {
            if (curLevel >= achieveLevelValues[i])
            {
                UnlockAchievement(achieveLevelIds[i]);
            }
        }
    }

    public void UpdateFansProgress(int fans)
    {
        for (int i = 0; i < achieveFansIds.Length; i++)
        {
            // Achievements already at 100 percent are skipped so their progress is not rewritten.
            if (GetAchievementProgress(achieveFansIds[i]).Equals(100))
            {
                continue;
            }

            if (fans >= achieveFansValues[i])
            {
                UpdateProgress(achieveFansIds[i], 100f);
            }
            else
            {
                // Progress is the percentage of the threshold; 7500 fans give 75 for the 10K
                // achievement and 0.05 for the 15M one, while the 5K one is set to 100.
                UpdateProgress(achieveFansIds[i], ((float)fans / (float)achieveFansValues[i]) * 100f);
            }
        }
    }

    public void UpdateAllAchievements()
    {
        // Level and fan updates each run only when the player info exists and the value is above
        // zero; fame is turned into a fan count first.
        if (StarPlayerInfo.Instance != null && StarPlayerInfo.Instance.m_CurLevel > 0)
        {
            mInstance.UnlockLevelAchievement((int)StarPlayerInfo.Instance.m_CurLevel);
        }

        if (StarPlayerInfo.Instance != null && StarPlayerInfo.Instance.m_CurFame > 0)
        {
            mInstance.UpdateFansProgress((int)StarUtilities.GetNumFans(StarPlayerInfo.Instance.m_CurFame));
        }
    }
}
