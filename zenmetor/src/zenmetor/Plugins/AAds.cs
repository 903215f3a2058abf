using System;
using System.Collections.Generic;
using UnityEngine;
using AdNetworks;

namespace Zenmetor.Plugins.AAds
{
	public enum PlacementStatus
	{
		Unknown,
		Enabled,
		Disabled,
		Blocked,
	}

	public interface IReward
	{
		int Amount { get; }
		string Type { get; }
		string Source { get; }
		void Confirm();
	}

	public class Reward : IReward
	{
		public int Amount { get; set; }
		public string Type { get; set; }
		public string Source { get; set; }
		public void Confirm()
		{
		}
	}

	public class RewardsReceivedEventArgs : EventArgs
	{
		public IList<IReward> Rewards { get; set; }
	}

	public class PlacementStatusChangedEventArgs : EventArgs
	{
		public PlacementStatus Status { get; set; }
	}

	public class CustomActionReceivedEventArgs : EventArgs
	{
		public string Action { get; set; }
	}

	/// <summary>
	/// The ad networks behind one facade: Init, then a static class for each network.
	/// </summary>
	public static class AAds
	{
		public static void Init(GameObject gameObject)
		{
		}

		// Takes what the player earned on a network and hands it to the game as one reward.
		internal static void CollectRewards(string network, Func<EventHandler<RewardsReceivedEventArgs>> handler)
		{
			int amount = AdNetwork.TakeRewards(network);
			if (amount <= 0)
				return;
			var args = new RewardsReceivedEventArgs { Rewards = new List<IReward> { new Reward { Amount = amount, Type = "credits", Source = network } } };
			PluginCallbacks.Post(() => {
				EventHandler<RewardsReceivedEventArgs> h = handler();
				if (h != null)
					h(null, args);
			});
		}

		public static class Tapjoy
		{
			private static string callbackObjectName;

			public static void Init(string gameObjectName)
			{
				callbackObjectName = gameObjectName;
			}

			// The points are sent to the callback object's OnTapjoyPointsReceived.
			public static void GetPoints()
			{
				int points = AdNetwork.TakeRewards("tapjoy");
				GameObject target = callbackObjectName == null ? null : GameObject.Find(callbackObjectName);
				if (points > 0 && target != null)
					PluginCallbacks.Post(() => target.SendMessage("OnTapjoyPointsReceived", points.ToString()));
			}

			public static void ClearPoints()
			{
				AdNetwork.TakeRewards("tapjoy");
			}
		}

		public static class PlayHaven
		{
			public static event EventHandler<RewardsReceivedEventArgs> RewardsReceived;
			public static event EventHandler<PlacementStatusChangedEventArgs> PlacementStatusChanged;
			public static event EventHandler<CustomActionReceivedEventArgs> CustomActionReceived;

			// Its rewards, actions and placement changes come with the content it shows; it has none.
			public static void Init(string gameObjectName)
			{
			}
		}
	}

	public static class SponsorPay
	{
		public static event EventHandler<RewardsReceivedEventArgs> RewardsReceived;

		public static void Init()
		{
		}

		public static void QueryRewards()
		{
			AAds.CollectRewards("sponsorpay", () => RewardsReceived);
		}
	}

	public static class VideoAds
	{
		public static event EventHandler<RewardsReceivedEventArgs> RewardsReceived;
		public static event EventHandler<PlacementStatusChangedEventArgs> PlacementStatusChanged;

		public static void Init()
		{
		}

		public static void Preload(string placement)
		{
			AdNetwork.Load("video", placement);
		}

		public static void Show(string placement)
		{
			if (AdNetwork.Show("video", placement))
				AAds.CollectRewards("video", () => RewardsReceived);
		}

		public static void LaunchScreen()
		{
			if (AdNetwork.Show("video", null))
				AAds.CollectRewards("video", () => RewardsReceived);
		}
	}

	public static class Advertising
	{
		public static void ShowInterstitial(string placement)
		{
			AdNetwork.Show("interstitial", placement);
		}

		public static void ShowInterstitialSync(string placement)
		{
			AdNetwork.Show("interstitial", placement);
		}

		public static void LaunchOfferWall()
		{
			AdNetwork.Show("offerwall", null);
		}

		public static void LaunchGetFreeCredits()
		{
			AdNetwork.Show("freecredits", null);
		}
	}
}
