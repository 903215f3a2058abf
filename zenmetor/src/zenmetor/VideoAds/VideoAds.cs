/*
 * Runs rewarded video ads over a list of providers, keeping one provider active through a small
 * state machine. Init creates each provider once, relays their rewards and activates the first
 * available one. Show, isAvailable and GetExpectedReward each first re-check availability and
 * switch to the first available provider, or to a state that offers nothing when none is ready.
 * The active provider's start and finish events are relayed to the static events, and a finished
 * video triggers another re-check. Init must run before any other member, because _context is
 * created there.
 */
using System.Collections.Generic;
using System;
using System.Text;
using Zenmetor.VideoAds.Internal;

namespace Zenmetor.VideoAds
{
	public class VideoAds
	{
		#region Interface

		public static void Init(IProvider[] providers)
		{
			// Only the first call has any effect; later calls are ignored, even when they pass
			// other providers.
			if (_providers == null)
			{
				_providers = new List<Providers.IProviderImpl>();

				var sb = new StringBuilder(string.Empty);
				foreach (var provider in providers)
				{
					var impl = provider.Init();
					// Rewards are relayed from every provider, not only the active one.
					impl.onReward += OnReward;

					_providers.Add(impl);
					sb.Append(impl.debugInfo).Append("\n");
				}

				_debugInfo = sb.ToString();

				_context = new StateContext<IVideoAdsState>();
				// Activates the first available provider, or the empty state if none is ready yet.
				ActivateNextProvider();
			}
		}

		public static event Action onStarted = () => { };
		public static event Action onFinished = () => { };
		public static event Action<uint> onReward = (i) => { };

		public static void Show()
		{
			ActivateNextProvider();
			// If no provider is available, the empty state's Show does nothing.
			_context.state.Show();
		}

		public static bool isAvailable
		{
			get
			{
				// Reading this property can switch the active provider as a side effect.
				ActivateNextProvider();
				return _context.state.isAvailable;
			}
		}

		public static string debugInfo
		{
			get { return _debugInfo; }
		}

		public static uint GetExpectedReward()
		{
			ActivateNextProvider();
			return _context.state.GetExpectedReward();
		}

		#endregion
		#region Internal

		class Logger : LoggerSingleton<Logger>
		{
			public Logger()
			{
				SetLoggerName("Package.VideoAds");
			}
		}

		static void OnReward(uint amount)
		{
			if (onReward != null)
				onReward(amount);
		}

		#endregion
		#region Internal: Activating available provders

		/// <summary>
		/// Transit exits the old state, leaves state null while transitionFunc runs, then enters
		/// the new state, so no state is current during the transition.
		/// </summary>
		class StateContext<TState> where TState : class, IVideoAdsState
		{
			public TState state { get; private set; }

			public void Transit(TState toState, Action transitionFunc)
			{
				if (state != null)
					state.Exit();

				state = null;

				if (transitionFunc != null)
					transitionFunc();

				state = toState;

				if (state != null)
					state.Enter();
			}
		}

		class ActiveProviderState : IVideoAdsState
		{
			public ActiveProviderState(Providers.IProviderImpl provider)
			{
				_provider = provider;
			}
			
			public void Enter()
			{
				_provider.Activate();
				
				// Enter activates the provider before subscribing to it; Exit deactivates it and
				// unsubscribes.
				_provider.onStarted += OnStarted;
				_provider.onFinished += OnFinished;

			}

			public void Exit()
			{
				_provider.Deactivate();

				_provider.onStarted -= OnStarted;
				_provider.onFinished -= OnFinished;
			}

			public void Show()
			{
				// A provider that is not ready ignores the call. Otherwise _videoIsPlaying keeps
				// isAvailable true during playback, so re-checks do not swap providers in the
				// middle of a video.
				if (_provider.isAvailable)
				{
					_videoIsPlaying = true;
					_provider.Show();
				}
			}

			public bool isAvailable
			{
				get { return _provider.isAvailable || _videoIsPlaying; }
			}

			public uint GetExpectedReward()
			{
				return _provider.GetExpectedReward();
			}

			void OnStarted()
			{
				if(onStarted != null)
					onStarted();
			}

			void OnFinished()
			{
				// The flag is cleared before the re-check, so a provider that is no longer
				// available can be replaced.
				_videoIsPlaying = false;

				if(onFinished != null)
					onFinished();

				// This may Exit the current state, which removes this handler while it is still
				// running.
				ActivateNextProvider();
			}

			Providers.IProviderImpl _provider;

			bool _videoIsPlaying = false;
		}

		/// <summary>
		/// Used when no provider is available: it shows nothing, reports unavailable and promises a
		/// reward of 0. Since it always reports unavailable, every re-check scans the providers
		/// again and picks up one that has become ready.
		/// </summary>
		class NoAvailableProvidersState : IVideoAdsState
		{
			public void Enter()
			{
			}

			public void Exit()
			{
			}

			public void Show()
			{
			}

			public bool isAvailable
			{
				get { return false; }
			}

			public uint GetExpectedReward()
			{
				return 0;
			}
		}

		interface IVideoAdsState
		{
			void Enter();
			void Exit();

			void Show();
			bool isAvailable { get; }
			uint GetExpectedReward();
		}

		static void ActivateNextProvider()
		{
			// if the active provider becomes unavailable the provider 
			//  should be changed

			if (_context.state == null || !_context.state.isAvailable)
			{
				// Providers are scanned in list order, so earlier ones win: with A unavailable and
				// B available, B becomes active.
				foreach (var provider in _providers)
				{
					if (provider.isAvailable)
					{
						_context.Transit(new ActiveProviderState(provider), null);
						return;
					}
				}

				//all the modules failed to initialize

				if (_context.state == null || !(_context.state is NoAvailableProvidersState))
				{
					// Moving from the empty state to the empty state again is skipped, so repeated
					// checks with nothing available add no Exit and Enter calls.
					_context.Transit(new NoAvailableProvidersState(), null);
				}
			}
		}

		#endregion
		#region Internal: Fields

		static List<Providers.IProviderImpl> _providers = null;
		static string _debugInfo = string.Empty;

		static StateContext<IVideoAdsState> _context;
		static IVideoAdsState _activeState;

		#endregion
	}
}
