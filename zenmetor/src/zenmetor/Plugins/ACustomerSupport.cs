using System;
using System.Collections.Generic;
using SupportDesk;

namespace Zenmetor.Plugins.ACustomerSupport
{
	public class NotificationReceivedEventArgs : EventArgs
	{
		public int NotificationCount { get; set; }
	}

	/// <summary>
	/// The customer support service: its screen, who the player is, and the count of unread replies.
	/// </summary>
	public static class CustomerSupport
	{
		public static event EventHandler<NotificationReceivedEventArgs> NotificationReceived;

		public static int NotificationCount { get; private set; }

		public static void Init()
		{
		}

		public static void Launch()
		{
			SupportService.Open();
		}

		public static void SetUserId(string userId)
		{
			SupportService.UserId = userId;
		}

		public static void SetUserData(IDictionary<string, string> userData)
		{
			foreach (KeyValuePair<string, string> pair in userData)
			{
				SupportService.UserData[pair.Key] = pair.Value;
			}
		}

		public static void QueryNotifications()
		{
			int count = SupportService.UnreadCount(SupportService.UserId);
			PluginCallbacks.Post(() => {
				NotificationCount = count;
				if (NotificationReceived != null)
					NotificationReceived(null, new NotificationReceivedEventArgs { NotificationCount = count });
			});
		}
	}
}
