/*
 * While triggering is on, fires triggerAction from Update at growing frame intervals. The first
 * fire comes on the first frame, and the gaps then climb from 200 toward 5000 frames.
 * StartTriggering resets the schedule, and StopTriggering pauses it without resetting.
 */
using UnityEngine;

namespace Zenmetor.VideoAds.Internal
{
	public class PeriodicTrigger : MonoBehaviour
	{
		public event System.Action triggerAction;

		#region MonoBehavior's Methods

		void Update()
		{
			// TriggerOnThisUpdate runs before the listener check, so frames are counted and steps
			// advance even when no one listens.
			if (_triggering && TriggerOnThisUpdate() && triggerAction != null)
			{
				triggerAction();
			}
		}
		
		#endregion
		#region Public Methods

		public void StartTriggering()
		{
			// Setting _nextUpdateToGo to 0 makes the very next Update fire.
			_updatesCount = 0;
			_currentStep = 0;
			_nextUpdateToGo = 0;

			_triggering = true;
		}

		public void StopTriggering()
		{
			// The counters are kept, but StartTriggering resets them, so a restart fires on its
			// first frame.
			_triggering = false;
		}

		#endregion
		#region Internal Methods

		bool TriggerOnThisUpdate()
		{
			_updatesCount++;

			if (_updatesCount >= _nextUpdateToGo)
			{
				_currentStep++;

				// With progress = 1 - 1/step, step 1 gives 0, step 2 gives 0.5 and step 3 about
				// 0.67. The gaps that follow are 200, 2600 and 3400 frames, approaching 5000.
				float progress = 1 - (1.0f / _currentStep);

				_updatesCount = 0;
				_nextUpdateToGo = _minUpdates + (ulong)((_maxUpdates - _minUpdates) * progress);

				return true;
			}

			return false;
		}

		#endregion
		#region Internal: Logger

		class Logger : LoggerSingleton<Logger>
		{
			public Logger()
			{
				SetLoggerName("Package.VideoAds.PeriodicTrigger");
			}
		}

		#endregion
		#region Internal: Fields

		ulong _updatesCount = 0;
		ulong _nextUpdateToGo = 0;
		ulong _currentStep = 0;
		bool _triggering = false;

		const ulong _maxUpdates = 5000; // max loads interval in frames
		const ulong _minUpdates = 200;  // min loads interval in frames

		#endregion
	}
}
