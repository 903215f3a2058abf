using System.Collections.Generic;
using UnityEngine;
using Zenmetor.Plugins;
using Device = AndroidDevice.Device;

/// <summary>
/// The game's view of the Android device: the build's properties, the package, the device and the
/// share sheet. Init sets up the plugins GameObject that the platform plugins call back on.
/// </summary>
public static class AJavaTools
{
	private static GameObject pluginsGameObject;

	public static void Init(GameObject gameObject)
	{
		if (gameObject == null)
		{
			gameObject = new GameObject("AJavaTools");
			Object.DontDestroyOnLoad(gameObject);
		}
		if (gameObject.GetComponent<PluginCallbacks>() == null)
		{
			gameObject.AddComponent<PluginCallbacks>();
		}
		pluginsGameObject = gameObject;
	}

	public static GameObject GetPluginsGameObject()
	{
		return pluginsGameObject;
	}

	public static class Properties
	{
		public static string GetProperty(string name, string defaultValue)
		{
			return Device.GetProperty(name) ?? defaultValue;
		}

		public static IDictionary<string, string> GetProperties()
		{
			return Device.GetProperties();
		}

		public static string GetBuildType()
		{
			return GetProperty("BUILD_TYPE", string.Empty);
		}

		public static string GetBuildTag()
		{
			return GetProperty("BUILD_TAG", string.Empty);
		}
	}

	public static class GameInfo
	{
		public static int GetVersionCode()
		{
			return Device.VersionCode;
		}

		public static string GetVersionName()
		{
			return Device.VersionName;
		}

		// Unity's persistent data path on Android is the app's external files folder.
		public static string GetExternalFilesPath()
		{
			return Application.persistentDataPath;
		}
	}

	public static class DeviceInfo
	{
		public static string GetAndroidID()
		{
			return Device.AndroidId;
		}

		public static string GetExternalStorageDirectory()
		{
			return Device.ExternalStorageDirectory;
		}

		public static long GetFreeSpace(string path)
		{
			return Device.GetFreeSpace(path);
		}

		public static string GetDeviceLocale()
		{
			return Device.Language;
		}
	}

	public static class Util
	{
		public static void ShareLocalImage(string path, string title, string text)
		{
			Device.Share(path, title, text);
		}
	}
}
