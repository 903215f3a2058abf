using System;
using System.Collections.Generic;
using SocialSignIn;

namespace Zenmetor.Plugins.ASocial
{
	public class FacebookUser
	{
		public string id;
		public string name;
	}

	public class FacebookEventArgs : EventArgs
	{
		public enum FaceBookLoginStatus
		{
			LOGIN_SUCCESS,
			LOGIN_FAIL,
			LOGOUT_SUCCESS,
			CALLBACK,
		}

		private readonly FaceBookLoginStatus status;

		public FacebookEventArgs(FaceBookLoginStatus status)
		{
			this.status = status;
		}

		public FaceBookLoginStatus GetStatus()
		{
			return status;
		}
	}

	/// <summary>
	/// Facebook sign-in for the game: login state, the player's id and token, friends and photo posts.
	/// </summary>
	public static class Facebook
	{
		public static event EventHandler<FacebookEventArgs> FacebookLoginHandler;
		public static event EventHandler FacebookUserInfoRetrievalSuccessHandler;
		public static event EventHandler FacebookUserInfoRetrievalFailedHandler;

		private static Account account;

		public static void Init()
		{
		}

		public static void Login()
		{
			account = SignInService.SignIn("facebook");
			bool signedIn = account != null;
			PluginCallbacks.Post(() => {
				if (FacebookLoginHandler != null)
					FacebookLoginHandler(null, new FacebookEventArgs(signedIn ? FacebookEventArgs.FaceBookLoginStatus.LOGIN_SUCCESS : FacebookEventArgs.FaceBookLoginStatus.LOGIN_FAIL));
				EventHandler info = signedIn ? FacebookUserInfoRetrievalSuccessHandler : FacebookUserInfoRetrievalFailedHandler;
				if (info != null)
					info(null, EventArgs.Empty);
			});
		}

		public static void Logout()
		{
			account = null;
			PluginCallbacks.Post(() => {
				if (FacebookLoginHandler != null)
					FacebookLoginHandler(null, new FacebookEventArgs(FacebookEventArgs.FaceBookLoginStatus.LOGOUT_SUCCESS));
			});
		}

		public static bool IsLoggedIn()
		{
			return account != null;
		}

		public static string GetID()
		{
			return account != null ? account.Id : string.Empty;
		}

		public static string GetAccessToken()
		{
			return account != null ? account.AccessToken : string.Empty;
		}

		public static IList<FacebookUser> GetFriendsWithApp()
		{
			var friends = new List<FacebookUser>();
			if (account != null)
			{
				foreach (Account friend in account.Friends)
					friends.Add(new FacebookUser { id = friend.Id, name = friend.Name });
			}
			return friends;
		}

		public static void PostPhoto(string localPath)
		{
			if (account != null)
				account.Posts.Add(localPath);
		}
	}

	/// <summary>
	/// Google Play Games sign-in and achievements (progress in percent).
	/// </summary>
	public static class PlayGameServices
	{
		public static event EventHandler onConnectedToPGSHandler;
		public static event EventHandler onConnectionToPGSFailed;
		public static event EventHandler onDisconnectedFromPGSHandler;

		private static Account account;
		private static readonly Dictionary<string, float> progress = new Dictionary<string, float>();

		public static void Init(bool autoSignIn, bool achievements, int clients)
		{
		}

		public static bool IsSignedIn
		{
			get { return account != null; }
		}

		public static void SignIn()
		{
			account = SignInService.SignIn("playgames");
			EventHandler handler = account != null ? onConnectedToPGSHandler : onConnectionToPGSFailed;
			PluginCallbacks.Post(() => {
				if (handler != null)
					handler(null, EventArgs.Empty);
			});
		}

		public static void SignOut()
		{
			account = null;
			progress.Clear();
			PluginCallbacks.Post(() => {
				if (onDisconnectedFromPGSHandler != null)
					onDisconnectedFromPGSHandler(null, EventArgs.Empty);
			});
		}

		public static string GetPlayerID()
		{
			return account != null ? account.Id : null;
		}

		// The achievements screen is the service's own; with no player signed in it does not open.
		public static void ShowAchievements()
		{
		}

		public static void UpdateProgress(string achievementId, float percent)
		{
			if (IsSignedIn)
				progress[achievementId] = Math.Min(100f, percent);
		}

		public static void UnlockAchievement(string achievementId)
		{
			UpdateProgress(achievementId, 100f);
		}

		public static float GetAchievementProgress(string achievementId)
		{
			float percent;
			return progress.TryGetValue(achievementId, out percent) ? percent : 0f;
		}
	}
}
