/*
 * Wraps Facebook login and friend lookup and reports outcomes through one FacebookResponse given
 * to the constructor, plus a FriendResponse stored by GetFriends. Login with no arguments passes a
 * fixed permission scope and LoginCallback as its handler; on success LoginCallback hands the
 * result text to SetFacebookAccessToken, which validates it as JSON, saves it under the
 * PlayerPrefs key token.fb and calls GetFacebookID. OnFacebookIDComplete fills in the user's ID
 * and name, and OnFindFriendComplete parses the friend list for the friend callback. Event
 * callbacks go through a gtEventHandler created on first use.
 */
using Facebook;
using MiniJSON;
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace pellaNo.Social {
    public class FacebookEvent : gtEvent
	{
		/// <summary>
		/// Forwards the EFBEvent_Type and the optional payload to gtEvent unchanged.
		/// </summary>
		public FacebookEvent(EFBEvent_Type type, object obj = null) : base(type, obj) { }
	}

    public class gtFacebook : IGtEventHandler
    {
        public enum EFBResponseType
        {
            LoginSuccess,
            LoginComplete,
            LoginFailure,
            LoginCancel,
            FriendFetchFail,
        }

        /// <summary>
        /// Both constructors leave accessToken null; only SetFacebookAccessToken sets it.
        /// </summary>
        public class SFacebookUser
        {
            public string name;
            public string userID;
            public string accessToken;

            public SFacebookUser()
            {
                name = string.Empty;
                userID = string.Empty;
            }

            public SFacebookUser(string name, string userId)
            {
                this.name = name;
                this.userID = userId;
            }
        }

        /// <summary>
        /// user, error and result can each be null, e.g. the LoginCancel sent from
        /// SetFacebookAccessToken passes null for all three.
        /// </summary>
        public delegate void FacebookResponse(EFBResponseType type, SFacebookUser user, string error, FBResult result);
	    public delegate void FriendResponse(List<SFacebookUser> facebookUsers);

        private static int numFakeFriends = 0;
        private static readonly string[] kFakeFbFriends = new string[] {

        };

        private gtEventHandler m_eventHandler;

        /// <summary>
        /// Created on first access, so AddCallback, RemoveCallbacks and Raise need no setup
        /// beforehand.
        /// </summary>
        public gtEventHandler EventHandler
        {
            get
            {
                if (m_eventHandler == null)
                    m_eventHandler = new gtEventHandler();
                return m_eventHandler;
            }
            protected set { m_eventHandler = value; }
        }

        /// <summary>
        /// When set, an invalid token makes SetFacebookAccessToken delete the stored one, clear
        /// this flag and report LoginCancel.
        /// </summary>
        private bool m_loadedFromPrefs = false;
        private FriendResponse m_friendCallback = null;
        private FacebookResponse m_callback = null;
        /// <summary>
        /// A single instance is filled in place and passed to every callback, so a caller that
        /// keeps it sees later changes to its ID and name.
        /// </summary>
        private SFacebookUser m_user = new SFacebookUser();

        public gtFacebook(FacebookResponse callback = null)
        {
            m_callback = callback;
        }

        public void Init()
        {
        }

        public void Init(InitDelegate initCallback, HideUnityDelegate hideCallback)
        {
        }

        public void Login(string scope, FacebookDelegate callback)
        {
        }

        public void Login()
        {
            // Requests the fixed scope string and passes LoginCallback as the result handler.
            Login("email,publish_actions,read_friendlists,user_friends", LoginCallback);
        }

        public void Logout()
        {
        }

        public void SetFacebookAccessToken(string accessToken)
        {
            Dictionary<string, object> dict = null;
            try
            {
                // Any parse failure, or a result that is not a dictionary and so fails the cast,
                // leaves dict null and counts as invalid.
                dict = (Dictionary<string, object>)Json.Deserialize(accessToken);
            }
            catch
            {
                dict = null;
            }

            // Invalid means unparsable, holding an error key, or lacking access_token; stored
            // state is cleared and LoginCancel sent only when m_loadedFromPrefs is set, otherwise
            // it just returns.
            if (dict == null || dict.ContainsKey("error") || !dict.ContainsKey("access_token"))
            {
                if (m_loadedFromPrefs)
                {
                    PlayerPrefs.DeleteKey("token.fb");
                    PlayerPrefs.Save();
                    m_loadedFromPrefs = false;

                    if (m_callback != null)
                        m_callback(EFBResponseType.LoginCancel, null, null, null);
                }
                return;
            }
            m_user.accessToken = dict["access_token"].ToString();

            // The whole JSON text that was validated is stored, not only the token value.
            PlayerPrefs.SetString("token.fb", accessToken);
            PlayerPrefs.Save();
            GetFacebookID();
        }

        public void GetFacebookID()
        {
        }

        public void GetFriends(FriendResponse callback = null)
        {
            // Only stores the callback; OnFindFriendComplete is what calls it.
            m_friendCallback = callback;
        }

        
        public void GetFriendCount(Action<int> callback)
        {
        }

        #region Events

        public void AddCallback(Enum type, gtEventHandler.CallbackFunction func, object userData)
        {
            EventHandler.AddCallback(type, func, userData);
        }

        public void AddCallback(Enum type, MethodInfo method, object userData)
        {
            EventHandler.AddCallback(type, method, userData);
        }

        public void RemoveCallbacks(Enum type)
        {
            EventHandler.RemoveCallbacks(type);
        }

        public void RemoveCallbacks(Enum type, gtEventHandler.CallbackFunction func)
        {
            EventHandler.RemoveCallbacks(type, func);
        }

        public void Raise(gtEvent pEvent)
        {
            EventHandler.Raise(pEvent);
        }

        #endregion

        private void LoginCallback(FBResult result)
        {
            // An error wins over every other case; without one, FB.IsLoggedIn being false is
            // reported as LoginCancel.
            if (result.Error != null)
            {
                if (m_callback != null)
                    m_callback(EFBResponseType.LoginFailure, null, result.Error, result);
            }
            else if (!FB.IsLoggedIn)
            {
                 if (m_callback != null)
                     m_callback(EFBResponseType.LoginCancel, null, result.Error, result);
            }
            else
            {
                // The token is stored before LoginSuccess is sent, so the callback sees
                // m_user.accessToken set whenever result.Text held a valid token.
                SetFacebookAccessToken(result.Text);
                if (m_callback != null)
                    m_callback(EFBResponseType.LoginSuccess, m_user, result.Error, result);
            }
        }

        private void OnFacebookIDComplete(FBResult result)
        {
            // The reply must contain id and name, or the lookup throws; the ID gets an fb_ prefix,
            // e.g. id 123 becomes fb_123.
            var dict = (Dictionary<string, object>)Json.Deserialize(result.Text);
            m_user.userID = "fb_" + dict["id"].ToString();
            m_user.name = dict["name"].ToString();

            if (m_callback != null)
                m_callback(EFBResponseType.LoginComplete, m_user, null, result);
        }

        private void OnFindFriendComplete(FBResult result)
        {
            gtLogger.Log("social", "OnFindFriendComplete: " + result.Text);
            // A fetch error goes to m_callback as FriendFetchFail, and the friend callback is not
            // called.
            if (result.Error != null)
            {
                if (m_callback != null)
                    m_callback(EFBResponseType.FriendFetchFail, m_user, result.Error, result);
                return;
            }
            // Without a friend callback the reply is not parsed at all.
            if (m_friendCallback != null)
            {
                var dict = (Dictionary<string, object>)Json.Deserialize(result.Text);
                var data = (List<object>)dict["data"];

                var numFriends = data.Count;
                var fbFriends = new List<SFacebookUser>();
                var ids = new List<AppProtos.SocialId>();
                // Debug builds put placeholder users ahead of the real ones; the loop indexes
                // kFakeFbFriends, so numFakeFriends must not exceed its length.
                if (Debug.isDebugBuild)
                {
                    numFriends += numFakeFriends;
                    for (int i = 0; i < numFakeFriends; i++)
                    {
                        var friend = new SFacebookUser("Fake FB " + i, kFakeFbFriends[i]);
                        fbFriends.Add(friend);
                    }
                }
                for (int i = 0; i < data.Count; i++)
                {
                    // Each entry must be a dictionary with id and name; the raw ID is kept without
                    // the fb_ prefix used in OnFacebookIDComplete.
                    var tempDict = (Dictionary<string, object>) data[i];
                    var friend = tempDict["id"].ToString();
                    var name = tempDict["name"].ToString();

                    var id = new AppProtos.SocialId();
                    id.id = friend;
                    id.type = AppProtos.SocialId.SocialIdTypeEnum.FACEBOOK;
                    ids.Add(id);

                    fbFriends.Add(new SFacebookUser(name, friend));
                }
                
                // Only the real friends' IDs go to StarFindIDProcess, and that happens before the
                // list reaches the friend callback.
                StarFindIDProcess.FindFacebookFriendsZenmetorIDs(ids);

                m_friendCallback(fbFriends);
            }
            
        }

    }
}
