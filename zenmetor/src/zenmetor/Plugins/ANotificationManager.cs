using System;
using Zenmetor.Plugins;
using Zenmetor.Plugins.ANotificationManager;
using Device = AndroidDevice.Device;

/// <summary>
/// The device's local notifications and the push (GCM) registration.
/// </summary>
public static class ANotificationManager
{
	public static event EventHandler<RegisteredEventArgs> RegisteredWithGcm;

	public static void Init()
	{
	}

	public static bool IsEnabled()
	{
		return Device.NotificationsEnabled;
	}

	public static void SetEnabled(bool enabled)
	{
		Device.NotificationsEnabled = enabled;
	}

	public static void RegisterWithGcm()
	{
		string token = Device.RegisterWithGcm();
		if (token == null)
			return;
		PluginCallbacks.Post(() => {
			if (RegisteredWithGcm != null)
				RegisteredWithGcm(null, new RegisteredEventArgs { Token = token });
		});
	}

	public static void ScheduleNotificationSecFromNow(int seconds, string message, string sound)
	{
		if (IsEnabled())
			Device.ScheduleNotification(DateTime.Now.AddSeconds(seconds), message);
	}

	public static void ClearScheduledNotifications()
	{
		Device.ScheduledNotifications.Clear();
	}

	// None is ever shown on this device, so there is nothing on screen to clear.
	public static void ClearActiveNotifications()
	{
	}
}

namespace Zenmetor.Plugins.ANotificationManager
{
	public class RegisteredEventArgs : EventArgs
	{
		public string Token { get; set; }
	}
}
