using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zenmetor.Plugins
{
	/// <summary>
	/// Sits on the plugins GameObject (AJavaTools.GetPluginsGameObject) and hands the platform
	/// services' answers to the game on a later frame, as a device plugin's callbacks arrive.
	/// </summary>
	public class PluginCallbacks : MonoBehaviour
	{
		private static readonly Queue<Action> pending = new Queue<Action>();

		public static void Post(Action callback)
		{
			pending.Enqueue(callback);
		}

		void Update()
		{
			// Callbacks posted while these run wait for the next frame.
			for (int count = pending.Count; count > 0; count--)
			{
				pending.Dequeue()();
			}
		}
	}
}
