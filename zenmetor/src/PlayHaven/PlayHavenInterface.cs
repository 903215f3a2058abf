using Device = AndroidDevice.Device;

namespace Zenmetor
{
	/// <summary>
	/// Registers the device for PlayHaven's push notifications.
	/// </summary>
	public static class PlayHavenInterface
	{
		public static void RegisterForPushNotifications()
		{
			Device.RegisterWithGcm();
		}
	}
}
