/*
 * Schedules delayed callbacks and drives property tweens on game objects, timed in milliseconds
 * taken from Unity's game or fixed-step clock. gtTimer is a static scheduler: Create builds its
 * list and snapshots the clocks, AddDelay queues callbacks against an absolute end time, and
 * Update refreshes the clocks each frame, then fires and drops each entry whose end time has
 * passed. gtTweenObject takes its start time from gtTimer and reads the target's starting values
 * when constructed, and chained Tween calls choose which properties to animate. Each frame,
 * HandleTween maps elapsed time through a progress style and an effect onto those properties;
 * Finish snaps them to their final values and fires the completion callback. Because a tween reads
 * gtTimer's stored clocks, gtTimer.Create and its Update must run for tween start times to be
 * current.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace pellaNo
{
	/// <summary>
	/// Static, so every caller shares one timer list and one set of clock snapshots; the list
	/// exists only after Create, so AddDelay, RemoveDelay and Update need Create to have run first.
	/// </summary>
	public static class gtTimer
	{
		//////////////////////////////////////////////
		/// PUBLIC
		//////////////////////////////////////////////

		public static ulong		CurrentRealTime
		{
			// Wall-clock seconds from gtHelpers, widened from the stored uint; it is refreshed
			// only by Create and Update, so it holds the value from the latest of those calls.
			get { return nowTimeInSeconds; }
		}

		public static double	CurrentRealTimeInMilliseconds
		{
			get{ return nowTimeInMilliseconds; } 
		}

		/// <summary>
		/// Time.time in milliseconds (2.5 s reads as 2500), refreshed by Create and Update; delays
		/// and tweens on the normal clock are measured against this.
		/// </summary>
		public static double	CurrentGameTime 
		{
			get { return currentGameTime; }
		}

		/// <summary>
		/// Same as CurrentGameTime but taken from Time.fixedTime, for entries and tweens that opt
		/// into the fixed-step clock.
		/// </summary>
		public static double	CurrentFixedGameTime 
		{
			get { return currentFixedGameTime; }
		}

		/**
		*  Create tween manager
		*/
		public static void 		Create()
		{
			// Replaces the list, so delays queued before a second Create are dropped; the clock
			// snapshots taken here let AddDelay compute end times before the first Update.
			timedObjectList			= new List<STimedObject>();
			currentGameTime			= Time.time * 1000.0f;
			currentFixedGameTime	= Time.fixedTime * 1000.0f;
			nowTimeInSeconds		= gtHelpers.GetCurrentTimeSeconds();
			nowTimeInMilliseconds	= gtHelpers.MillisecondsSince1970(false);
		}
		
		/**
		*  Add tween delay call
		*  delayMS: milliseconds until callback function is called
		*  persistentId: Id delay can be removed with (0 if not used)
		*  refObj: reference object sent back
		*  timedCallback: Function called on delat callback
		*  userData: object sent back with callback
		*  overrideMS: DEPRECATED - don't use this
		*  useFixedUpdate: should use fixed tween time or game time
		*/
		public static void 	AddDelay(double delayMS, int persistentID, object refObj, gtEventHandler.CallbackFunction timedCallback, System.Object userData, double overrideDelayMS, bool useFixedUpdate = false)
		{
			//Create struct / class to hold data.
			STimedObject timeData	= new STimedObject();
			// The shorter overload passes 0 here, so RemoveDelay(0) clears every entry queued
			// through it.
			timeData.PersistentID	= persistentID;
			// The end time is absolute on the entry's clock: with the game clock at 1000 ms and a
			// 500 ms delay, EndTime becomes 1500, and Update fires the entry on the first refresh
			// where that clock is at or past 1500.
			timeData.EndTime 		= currentGameTime + delayMS;
			// Fixed-time entries overwrite the game-clock end time, so EndTime and UseFixedTime
			// always refer to the same clock.
			if (useFixedUpdate)
			{
				timeData.EndTime = currentFixedGameTime + delayMS;
			}
			timeData.Callback  		= timedCallback;
			timeData.Reference		= refObj;
			timeData.UseFixedTime	= useFixedUpdate;
			timeData.UserData		= userData;
			// Delaytime only feeds the amount that Update reports; it does not change when the
			// entry fires.
			timeData.Delaytime		= delayMS;
			
			//Add data to list.
			timedObjectList.Add(timeData);
			
			// STimedObject is a class, so changing Delaytime after the Add still changes the entry
			// held in the list; EndTime stays based on delayMS.
			if (overrideDelayMS > 0)
			{
				timeData.Delaytime = overrideDelayMS;
			}
		}
		
		public static void	AddDelay(double delayMS, object refObj, gtEventHandler.CallbackFunction timedCallback, System.Object userData, double overrideDelayMS, bool useFixedUpdate)
		{
			// Forwards with ID 0, so these delays can be removed only by RemoveDelay(0), which
			// also removes every other entry with ID 0.
			AddDelay(delayMS, 0, refObj, timedCallback, userData, overrideDelayMS, useFixedUpdate);
		}
		
		public static void RemoveDelay(int persistentID)
		{
			if (timedObjectList.Count < 1)
			{
				return;
			}
			// Walks backwards so that RemoveAt does not shift entries not yet checked; every entry
			// with a matching ID is removed, not just the first one.
			for (int i = timedObjectList.Count - 1; i >= 0; i--)
			{
				if (timedObjectList[i].PersistentID == persistentID)
				{
					timedObjectList.RemoveAt(i);
				}
			}
		}
		
		/**
		*  Update persistent tween managment
		*/
		public static void Update()
		{
			//Update the incrementing time this instance has experienced
			currentGameTime			= Time.time * 1000.0f;
			// All four snapshots are refreshed before the due checks, so the checks below, and any
			// tweens started from callbacks, see this frame's times.
			currentFixedGameTime 	= Time.fixedTime * 1000.0f;
			nowTimeInSeconds		= gtHelpers.GetCurrentTimeSeconds();
			nowTimeInMilliseconds	= gtHelpers.MillisecondsSince1970(false);
			
			double currentTime = currentGameTime;
			//Iterate through list and remove done tweens
			for (int i=0; i<timedObjectList.Count; i++)
			{
				STimedObject sTimedObject = timedObjectList[i];
				// Null entries are skipped and left in the list.
				if (sTimedObject == null)
				{
					continue;
				}
				
				currentTime = currentGameTime;
				// Each entry is judged against the clock it was scheduled on.
				if (sTimedObject.UseFixedTime)
				{
					currentTime = currentFixedGameTime;
				}
				
				//Increasing order elapsed time
				if (sTimedObject.EndTime <= currentTime)
				{
					//Progress from 0...1
					float amount = sTimedObject.Delaytime > 0 ? (float)(currentTime - sTimedObject.EndTime) / (float)sTimedObject.Delaytime + 1 : 1f;
					// The amount computed above is 1 plus the overshoot as a fraction of
					// Delaytime: an entry due at 1500 ms with Delaytime 500, checked at 1600 ms,
					// gives (1600 - 1500) / 500 + 1 = 1.2. A Delaytime of 0 or less gives exactly
					// 1.
					gtTimerEvent pEvent = new gtTimerEvent(ETimerEvent_Type.Default, amount, 0);
					pEvent.UserData = sTimedObject.UserData;
					
					//Call callback and remove delayCall object
					sTimedObject.Callback(pEvent);
					// The callback runs before removal, and the loop rereads Count, so entries the
					// callback appends are checked later in this same pass; Remove finds this
					// entry by reference.
					timedObjectList.Remove(sTimedObject);	
					// Stepping i back makes the next iteration revisit this index, which now holds
					// the entry that followed the removed one.
					i--;
				}
			}
		}

		//////////////////////////////////////////////
		/// PRIVATE
		//////////////////////////////////////////////

		private static uint				nowTimeInSeconds = 0;
		private static double			nowTimeInMilliseconds;
		private static double			currentGameTime;
		private static double			currentFixedGameTime;
		/// <summary>
		/// Pending entries in insertion order; Update scans all of them each frame rather than
		/// sorting them by end time.
		/// </summary>
		private static List<STimedObject> timedObjectList;

		/// <summary>
		/// A class rather than a struct, so entries are held by reference; AddDelay relies on this
		/// to adjust Delaytime after adding, and Update's Remove finds the entry by reference.
		/// </summary>
		private class STimedObject
		{
			public gtEventHandler.CallbackFunction	Callback;				//Called when object is being removed / destroyed
			public int								PersistentID;			//Id sent back with delayed-call
			public double							EndTime;				//End time in milliseconds when delayed-call is used
			public bool								UseFixedTime;			//Use fixed object timestep update
			public double							Delaytime;				//Delay time
			public object 							UserData;				//User data sent back from call
			public object							Reference;				//Object reference sent back with cell
		}
	}

	/// <summary>
	/// One tween on one IGtTweenable. The constructor fixes the start time and start values, and
	/// each property type is registered at most once; HandleTween expects a time on the same
	/// millisecond clock that was chosen in the constructor.
	/// </summary>
	public class gtTweenObject
	{
		/**
		*  Public methods and properties
		*/
		public delegate bool 				ProgressCallback(gtTweenEvent pEvent);
		public delegate void 				TweenCallbackFunction(gtTweenEvent pEvent);
		/// <summary>
		/// Property kinds to animate, in the order they were added; HandleTween and Finish apply
		/// them in this order.
		/// </summary>
		private List<gtTweener.ETweenType>	tweenTypeList;
		/// <summary>
		/// One threshold entry of a progress callback; WithProgressCallback creates one entry per
		/// threshold, and all of them share the callback and user data.
		/// </summary>
		public class SProgressTweenEvent
		{
			public ProgressCallback			progressCustomCb;
			public object					pUserData;
			public float					progressAmount;
			public bool						wasCalled;
		}
		/// <summary>
		/// Created on the first WithProgressCallback; while it is null, Call skips progress
		/// notifications.
		/// </summary>
		private List<SProgressTweenEvent> 	progressEventList;

		private object						callbackData;
		private TweenCallbackFunction		tweenCallback;
		/// <summary>
		/// The target written on each HandleTween; the constructor reads its current values, so it
		/// must not be null there.
		/// </summary>
		private IGtTweenable 				tweenedObject;
		private gtTweener.EProgressStyle	progressStyle;
		private gtTweener.EEffectType		effect;
		private double						tweenStartTime;
		private double						tweenEndTime;
		
		/// <summary>
		/// Start values come from Setup unless an overload takes an explicit start; final values
		/// come from the matching Tween call and are only used for types added to tweenTypeList.
		/// </summary>
		private float						initialAlpha, finalAlpha;
		private float						initialFade, finalFade;
	    private float						initialX, finalX;
	    private float						initialY, finalY;
	    private float						initialScaleX, finalScaleX;
	    private float						initialScaleY, finalScaleY;
	    private float						initialZ, finalZ;
		
		/// <summary>
		/// Settings for the Curved type, all set together by TweenCurved.
		/// </summary>
		private int 	curvedTweenObjectIndex;
		private bool	curvedTweenInverted;
		private bool	curvedTweenBack;
		private float	curvedTweenXOffset;
		private float	curvedTweenYOffset;
		private Rect	curvedTweenBaseRect;
		private float	curvedTweenBubbleWidth;
		
		/// <summary>
		/// HandleTween reports the end once progress reaches this; Setup sets it to 2, the same
		/// value as the final clamp in HandleTween.
		/// </summary>
		private float                   	progressCap;
		/// <summary>
		/// Only x and y are written and read by the Dims type; z stays 0.
		/// </summary>
		private Vector3						initialDims = Vector3.zero;
		private Vector3						finalDims;
		
		private Color						initialColour = Color.white;
		private Color						finalColour;
		
		/// <summary>
		/// The last progress from HandleTween after style, effect and clamping, which progress
		/// callbacks compare against their thresholds; a value set from outside is overwritten on
		/// the next HandleTween.
		/// </summary>
		private float                   	progress;
		private bool						useFixedUpdateTime;

		/*
		*  Tween delegates
		*/
		public gtTweenObject(IGtTweenable gameObject, double durationMS, bool useFixedTime, bool rect)
		{
			// Must be assigned before Setup, which reads the object's current values.
			this.tweenedObject = gameObject;
			Setup(durationMS, useFixedTime, rect);
		}
		
		/// <summary>
		/// An index past the end returns ETweenType.Count instead of throwing; a negative index is
		/// passed on to the list, which throws.
		/// </summary>
		public gtTweener.ETweenType this [int index]
		{
			get { return GetTypeAt(index); }
		}
	
		public gtTweener.EEffectType TweenEffect
		{
			get { return effect;  }
		}
	
		public gtTweener.EProgressStyle TweenProgressStyle
		{
			get { return progressStyle;  }
		}
		
		public IGtTweenable	SceneObject
		{
			get { return tweenedObject; }
		}
		
		public float ProgressCap
		{
			get { return progressCap; }
		}
		
		//Get number of tween types we're actually performing
		public int	TweenTypesCount
		{
			get { return tweenTypeList.Count; }
		}
		
		//Are we using fixed time?
		public bool	UseFixedUpdateTime
		{
			get { return useFixedUpdateTime; }
		}
		
		public float Progress
		{
			get{ return progress; }
			set{ progress = value; }
		}
		
		public double Duration
		{
			// Equals the durationMS passed to the constructor, since the end time is start plus
			// duration.
			get{ return (tweenEndTime - tweenStartTime); }
		}
		
		public double EndTime
		{
			get{ return tweenEndTime; }
		}
	
		public bool IsDeadTween()
		{
			// gameObject is compared with Unity's overloaded ==, so an object that has been
			// destroyed also counts as dead.
			return (tweenedObject == null || tweenedObject.gameObject == null);
		}
		
		public GameObject GetGameObject()
		{
			if (tweenedObject != null)
			{
				return tweenedObject.gameObject;
			}
			return null;
		}
		
		public gtTweener.ETweenType GetTypeAt(int index)
		{
			if (index >= tweenTypeList.Count)
			{
				return gtTweener.ETweenType.Count;
			}
			return tweenTypeList[index];
		}
	
		/*
		*  Set tween progress style, must be called before tween is started
		*/
		public gtTweenObject SetProgressStyle(gtTweener.EProgressStyle progressStyle)
		{
			this.progressStyle = progressStyle;
			return this;
		}
	
		/*
		*  Set tween effect, must be called before tween is started
		*/ 
		public gtTweenObject SetEffect(gtTweener.EEffectType effect)
		{
			this.effect = effect;
			return this;
		}
	
		/*
		*  Setup tween parameters
		*/
		public gtTweenObject TweenX(float finalX)
		{
			// Every Tween method returns early if its type is already registered, so the first
			// call for a type wins and later values are ignored; each returns this for chaining.
			if (tweenTypeList.Contains(gtTweener.ETweenType.X))
			{
				return this;
			}
			// The start value stays the one Setup captured from the object.
			this.finalX = finalX;
			tweenTypeList.Add(gtTweener.ETweenType.X);
			return this;
		}
	
		public gtTweenObject TweenX(float finalX, float initX)
		{
			if (tweenTypeList.Contains(gtTweener.ETweenType.X))
			{
				return this;
			}
			this.finalX 	= finalX;
			// An explicit start replaces Setup's capture; the object isn't moved there until the
			// first HandleTween.
			this.initialX 	= initX;
			tweenTypeList.Add(gtTweener.ETweenType.X);
			return this;
		}

		/// <summary>
		/// Shares initialX and finalX with TweenX but writes anchoredPosition; initialX is the
		/// anchored x only if the constructor's rect flag was true, and otherwise it is the local
		/// position x.
		/// </summary>
		public gtTweenObject TweenXRect(float finalX)
		{
			if (tweenTypeList.Contains(gtTweener.ETweenType.RectX))
			{
				return this;
			}
			this.finalX	= finalX;
			tweenTypeList.Add(gtTweener.ETweenType.RectX);
			return this;
		}
	
		public gtTweenObject TweenY(float finalY)
		{
			if (tweenTypeList.Contains(gtTweener.ETweenType.Y))
			{
				return this;
			}
			this.finalY	= finalY;
			tweenTypeList.Add(gtTweener.ETweenType.Y);
			return this;
		}

		public gtTweenObject TweenY(float finalY, float initY)
		{
			if (tweenTypeList.Contains(gtTweener.ETweenType.Y))
			{
				return this;
			}
			this.finalY 	= finalY;
			this.initialY 	= initY;
			tweenTypeList.Add(gtTweener.ETweenType.Y);
			return this;
		}

		/// <summary>
		/// Same rule as TweenXRect, for the anchored y.
		/// </summary>
		public gtTweenObject TweenYRect(float finalY)
		{
			if (tweenTypeList.Contains(gtTweener.ETweenType.RectY))
			{
				return this;
			}
			this.finalY	= finalY;
			tweenTypeList.Add(gtTweener.ETweenType.RectY);
			return this;
		}
	
		/// <summary>
		/// Rotation runs from the z captured in Setup to finalZ; x and y rotation are kept.
		/// </summary>
		public gtTweenObject TweenZRotate(float finalZ)
		{
			if (tweenTypeList.Contains(gtTweener.ETweenType.RotateZ))
			{
				return this;
			}
			this.finalZ	= finalZ;
			tweenTypeList.Add(gtTweener.ETweenType.RotateZ);
			return this;
		}
	 
		[Obsolete("This function for curve tween doesn't take into account that object will not always be the same size.")]
		public gtTweenObject TweenCurved(int index, float xOffset, float yOffset, bool backTween = false, bool inverted = false)
		{
			// Supplies a fixed 410 by 65 rect and a bubble width of 450 for callers that don't
			// pass sizes.
			return TweenCurved( index, xOffset, yOffset, new Rect(0f, 0f, 410f, 65f), 450f, backTween, inverted );
		}

		/// <summary>
		/// Only stores the path settings; the motion is computed in HandleTween's Curved case from
		/// these values and the eased progress.
		/// </summary>
		public gtTweenObject TweenCurved(int index, float xOffset, float yOffset, Rect objectRect, float bubbleWidth, bool backTween, bool inverted)
		{
			if (tweenTypeList.Contains(gtTweener.ETweenType.Curved))
			{
				return this;
			}
			
			curvedTweenObjectIndex	= index;
			curvedTweenBack			= backTween;
			curvedTweenInverted		= inverted;
			curvedTweenXOffset		= xOffset;
			curvedTweenYOffset		= yOffset;
			curvedTweenBaseRect		= objectRect;
			curvedTweenBubbleWidth	= bubbleWidth;

			tweenTypeList.Add(gtTweener.ETweenType.Curved);
			return this;
		}
	
		/// <summary>
		/// The start colour is the one Setup read from the object.
		/// </summary>
		public gtTweenObject TweenColour(Color finalColour)
		{
			if (tweenTypeList.Contains(gtTweener.ETweenType.Colour))
			{
				return this;
			}
			
			this.finalColour	= finalColour;
			tweenTypeList.Add(gtTweener.ETweenType.Colour);
			return this;
		}
	
		/// <summary>
		/// Unlike the other Tween methods, this writes the given start alpha to the object at once,
		/// so the object shows it before the first HandleTween.
		/// </summary>
		public gtTweenObject TweenAlpha(float finalAlpha, float initAlpha)
		{
			if (tweenTypeList.Contains(gtTweener.ETweenType.Alpha))
			{
				return this;
			}
			
			this.initialAlpha	= initAlpha;
			this.finalAlpha 	= finalAlpha;
			tweenTypeList.Add(gtTweener.ETweenType.Alpha);
			(this.tweenedObject as IGtTweenable).Alpha = initialAlpha;
			return this;
		}
		
		/// <summary>
		/// The start alpha stays the value Setup read from the object.
		/// </summary>
		public gtTweenObject TweenAlpha(float finalAlpha)
		{
			if (tweenTypeList.Contains(gtTweener.ETweenType.Alpha))
			{
				return this;
			}
			this.finalAlpha = finalAlpha;
			tweenTypeList.Add(gtTweener.ETweenType.Alpha);
			return this;
		}
	
		public gtTweenObject TweenScaleX(float finalScaleX)
		{
			if (tweenTypeList.Contains(gtTweener.ETweenType.ScaleX))
			{
				return this;
			}
			
			this.finalScaleX	= finalScaleX;
			tweenTypeList.Add(gtTweener.ETweenType.ScaleX);
			return this;
		}
	
		public gtTweenObject TweenScaleY(float finalScaleY)
		{
			if (tweenTypeList.Contains(gtTweener.ETweenType.ScaleY))
			{
				return this;
			}
			this.finalScaleY	= finalScaleY;
			tweenTypeList.Add(gtTweener.ETweenType.ScaleY);
			return this;
		}

		/// <summary>
		/// The start fade defaults to 0 rather than a value read from the object, since Setup
		/// captures none.
		/// </summary>
		public gtTweenObject TweenFade(float finalFade, float initialFade=0)
		{
			if (tweenTypeList.Contains(gtTweener.ETweenType.Fade))
			{
				return this;
			}
			
			this.finalFade		= finalFade;
			this.initialFade 	= initialFade;
			tweenTypeList.Add(gtTweener.ETweenType.Fade);
			return this;
		}
	
		/// <summary>
		/// Only x and y are copied; the start comes from Setup's reading of Dimensions.
		/// </summary>
		public gtTweenObject TweenDimensions(Vector2 finalDims)
		{
			if (tweenTypeList.Contains(gtTweener.ETweenType.Dims))
			{
				return this;
			}
			
			this.finalDims.x 	= finalDims.x;
			this.finalDims.y 	= finalDims.y;
			tweenTypeList.Add(gtTweener.ETweenType.Dims);
			return this;
		}
	
		/*
		*  Add a callback to be invoked when tween is complete
		*/
		public gtTweenObject WithCallback(TweenCallbackFunction tweenCb, System.Object userData = null)
		{
			// A second call replaces the earlier callback and data; this callback receives only
			// the Complete and EarlyTermination events.
			tweenCallback		= tweenCb;
			callbackData		= userData;			
			return this; 
		}
	
		/// <summary>
		/// Appends one entry per threshold, so repeated calls accumulate; with no thresholds, a
		/// single entry at 0 is added, which fires on every progress update where progress is at
		/// least 0.
		/// </summary>
		public gtTweenObject WithProgressCallback(ProgressCallback tweenCb, System.Object userData, params float[] progressList)
		{
			if (progressEventList == null)
			{
				progressEventList = new List<SProgressTweenEvent>();
			}

			if (progressList.Length == 0)
			{
				SProgressTweenEvent tweenEvent 		= new SProgressTweenEvent();
				tweenEvent.progressAmount			= 0; //Default progress count
				tweenEvent.pUserData				= userData;
				tweenEvent.progressCustomCb			= tweenCb;

				progressEventList.Add(tweenEvent);
			}
			else for (int i = 0; i < progressList.Length; i++)
			{
				SProgressTweenEvent tweenEvent 		= new SProgressTweenEvent();
				tweenEvent.progressAmount			= progressList[i];
				tweenEvent.pUserData				= userData;
				tweenEvent.progressCustomCb			= tweenCb;

				progressEventList.Add(tweenEvent);
			}

			return this; 
		}
	
		/*
		* Progress the tween of object
		*/
		public bool HandleTween(double currentTime)
		{
			// Returns true when the tween should stop: either the target is null or progress has
			// reached ProgressCap. Raw progress is elapsed time over duration, so start 1000,
			// duration 500 and currentTime 1250 give 0.5; before the start it is 0.
			if (tweenedObject == null)
			{
				gtLogger.LogError("pellaNo", "Trying to tween a null object!");
				return true;
			}

			float prog 	= 0;
			double tStart = tweenStartTime;
			double dur = Duration;
				
			if (tStart > currentTime)
			{
				prog = 0;
			}
			else
			{
				prog = (float)((currentTime - tStart) / dur);
			}
		
			// Every style except Cubic clamps to 0..1 after easing; Cubic leaves raw progress
			// unclamped, so it keeps growing past 1 after the duration.
			switch (progressStyle)
			{
				case gtTweener.EProgressStyle.Linear: prog = Mathf.Clamp(prog, 0f, 1f);
				break;
				case gtTweener.EProgressStyle.EaseIn: prog = Mathf.Clamp(pellaNo.Utilities.gtMath.EaseIn(prog), 0f, 1f);
				break;
				case gtTweener.EProgressStyle.EaseOut: prog = Mathf.Clamp(pellaNo.Utilities.gtMath.EaseOut(prog), 0f, 1f);
				break;
				case gtTweener.EProgressStyle.EaseInOut: prog = Mathf.Clamp(pellaNo.Utilities.gtMath.EaseInEaseOut(prog), 0f, 1f);
				break;
				case gtTweener.EProgressStyle.Cubic:
				break;
			}
			
			// Effects reshape the value, and 0.017453289 converts degrees to radians. Sine runs
			// one full wave (0, 1, 0, -1, 0), HalfSine rises to 1 and falls back to 0, and UpDown
			// is a triangle, so 0.75 becomes 0.5; with None the value passes through.
			switch (effect)
			{
				case gtTweener.EEffectType.Sine: 		prog = Mathf.Sin(prog * 360 * 0.017453289f);
				break;
				case gtTweener.EEffectType.HalfSine:	prog = Mathf.Sin(prog * 180 * 0.017453289f);
				break;
				case gtTweener.EEffectType.UpDown: 		if (prog <= 0.5f) prog *= 2; else prog = (1f - prog) * 2f;
				break;
				// Piecewise parabolas over four bands: 0.2 gives 7.5625 × 0.04 = 0.3025, while 0.5
				// falls in the second band, shifts to about -0.045 and gives about 0.766; 1 gives
				// exactly 1.
				case gtTweener.EEffectType.Bounce:		float s = 0f;
														if (prog < (1f/ 2.75f))
														{
															s = 0;
														}
														else if (prog < (2f/ 2.75f))
														{	
															prog -= (1.5f/ 2.75f);
															s = 0.75f;
														}
														else if (prog < (2.5f/ 2.75f))
														{
															prog -= (2.25f / 2.75f);
															s = 0.9375f;
														}
														else
														{
															prog -= (2.625f / 2.75f);
															s = 0.984375f;
														}
														prog = 7.5625f * prog * prog + s;
				break;
			}

			// Bounds overshooting values such as unclamped Cubic; under Cubic with no effect, this
			// gives exactly 2 at twice the duration, matching ProgressCap.
			prog = Mathf.Clamp(prog, -2f, 2f);
			progress = prog;


			//Loop through all tween effect types (e.g. colour, dimension, position, etc.)
			for (int i = 0; i < tweenTypeList.Count; i++)
			{
				// Position and rotation are reread for each type, so earlier writes in this loop
				// (X, then Y) are kept when later types rebuild the vector.
				Vector3 currentGoPosition  = tweenedObject.LocalPosition;
				Vector3 currentGoRotation  = tweenedObject.LocalRotation;
				
				switch (GetTypeAt(i))
				{
					case gtTweener.ETweenType.X: 
						float iX 	= initialX;
						float fX 	= finalX;
						float diffX	= fX - iX;
						// Linear interpolation with the shaped prog; a negative prog from Sine
						// moves past the start, away from the target.
						float x 	= iX + (diffX * prog);
						Vector3 currentPosx = new Vector3(x, currentGoPosition.y, currentGoPosition.z);
						tweenedObject.LocalPosition = currentPosx;
					break;
					case gtTweener.ETweenType.RectX:
						float iX_ 	= initialX;
						float fX_ 	= finalX;
						float diffX_ = fX_ - iX_;

						// GetComponent runs every frame, and the object must have a RectTransform.
						RectTransform rectX = tweenedObject.gameObject.GetComponent<RectTransform>();
						Vector2 rectPosX = new Vector2(iX_ + (diffX_ * prog), rectX.anchoredPosition.y);
						rectX.anchoredPosition = rectPosX;
					break;
					case gtTweener.ETweenType.Y: 
						float iY 	= initialY;
						float fY 	= finalY;
						float diffY	= fY - iY;
						float y 	= iY + (diffY * prog);
						Vector3 currentPosy = new Vector3(currentGoPosition.x, y, currentGoPosition.z);
						tweenedObject.LocalPosition = currentPosy;
					break;
					case gtTweener.ETweenType.RectY:
						float iY_ 	= initialY;
						float fY_ 	= finalY;
						float diffY_ = fY_ - iY_;

						RectTransform rectY = tweenedObject.gameObject.GetComponent<RectTransform>();
						Vector2 rectPosY = new Vector2(rectY.anchoredPosition.x, iY_ + (diffY_ * prog));
						rectY.anchoredPosition = rectPosY;
					break;
					case gtTweener.ETweenType.RotateZ: 
						float iZ 	= initialZ;
						float fZ 	= finalZ;
						float diffZ	= fZ - iZ;
						float z 	= iZ + (diffZ * prog);
						Vector3 currentRotz = new Vector3(currentGoRotation.x, currentGoRotation.y, z);
						tweenedObject.LocalRotation = currentRotz;
					break;
					case gtTweener.ETweenType.Curved:
				
						// Back tweens run the path in reverse.
						float progressX = curvedTweenBack ? (1.0f - prog) : prog;
				
						float inverter = curvedTweenInverted ? -1f: 1f; //This is 1 if the bubbles are odd/even.
				
						// The step scales with the object's index, so higher indices travel
						// further.
						float height 		= curvedTweenBaseRect.yMax + 4f;
				
						float progressAmount = pellaNo.Utilities.gtMath.EaseInEaseOut(progressX);
						float yOffset 		= height * (curvedTweenObjectIndex + 1) * progressAmount;
				
						float xoffset 		= height * (curvedTweenObjectIndex + 1) * progressAmount;
				
						Vector3 newPosCurve 	= new Vector3();			
				
						// With the 410 by 65 rect, a width of 450, index 0 and an eased amount of
						// 0, height is 69, both offsets are 0, and x is xOffset + (450 - sin(0.4)
						// × 50 - 410) ≈ xOffset + 20.5, with the bracket negated when inverted.
						newPosCurve.x = curvedTweenXOffset + ((curvedTweenBubbleWidth) - (Mathf.Sin((xoffset + 40) / 100) * 50 * 1 ) - (curvedTweenBaseRect.xMax - curvedTweenBaseRect.xMin)) * inverter;
						newPosCurve.y = curvedTweenYOffset - yOffset + 3;
					
						// The new position's z is left at 0, so this type also resets the object's
						// local z.
						tweenedObject.LocalPosition = newPosCurve;
					break;

					case gtTweener.ETweenType.Fade: 
						float iFade 	= initialFade;
						float fFade 	= finalFade;
						float diffFade	= fFade - iFade;
						// Fade is handed to the object's OnFadeTween rather than being set
						// directly.
						tweenedObject.OnFadeTween(iFade + (diffFade * prog));
					break;
			
					case gtTweener.ETweenType.Alpha:
						float iAlpha = initialAlpha;
						float fAlpha = finalAlpha;
						float diffAlpha	= fAlpha - iAlpha;
						float alpha = iAlpha + (diffAlpha* prog);
						tweenedObject.Alpha = alpha;
						// Children are notified with both the alpha and the shaped progress.
						tweenedObject.OnChildAlphaTween(alpha, prog);
					break;
					
					case gtTweener.ETweenType.ScaleX: 
						float initScaleX 	= initialScaleX;
						float finalScaleX_ 	= this.finalScaleX;
						float diffScaleX	= finalScaleX_ - initScaleX;
						Vector3 currentScaleX = tweenedObject.LocalScale;
						currentScaleX.x = initScaleX + (diffScaleX * prog);
						tweenedObject.LocalScale = currentScaleX;
					break;
			
					case gtTweener.ETweenType.ScaleY: 
						float initScaleY 	= initialScaleY;
						float finalScaleY_ 	= this.finalScaleY;
						float diffScaleY	= finalScaleY_ - initScaleY;
						Vector3 currentScale = tweenedObject.LocalScale;
						currentScale.y = initScaleY + (diffScaleY * prog);
						tweenedObject.LocalScale = currentScale;
					break;
			
					case gtTweener.ETweenType.Dims: 
		 				float initialXDims = initialDims.x;
			 			float finalXDims = finalDims.x;
						float diffX_Dims = finalXDims - initialXDims;
						 	
						float initialYDims = initialDims.y;
						float finalYDims = finalDims.y;
						float diffY_Dims = finalYDims - initialYDims;
						Vector2 newDims = new Vector2(initialXDims + (diffX_Dims * prog), initialYDims + (diffY_Dims * prog));
						tweenedObject.Dimensions = newDims;
					break;
					
					case gtTweener.ETweenType.Custom: 
					break;
			
					case gtTweener.ETweenType.Colour: 
						// Clamped to 0..1, so the negative half of a sine holds the start colour
						// rather than extrapolating.
						float colourProg = Mathf.Clamp(prog, 0f, 1f);
						Color currentColor = Color.Lerp(initialColour, finalColour, colourProg);
						tweenedObject.Colour = currentColor;
					break;
				}
			}
			// Progress callbacks fire before the stop check, so the final frame is reported too.
			Call(ETweenEvent_Type.Progress);
			// Reached only when the shaped prog hits 2, as with Cubic and no effect at twice the
			// duration; a clamping style keeps prog at most 1, and no effect lifts it past 1.
			if (prog >= ProgressCap)
			{
				Call(ETweenEvent_Type.EarlyTermination);
				return true;
			}
			return false;
		}

		/*
		*  Cut tween finish call
		*/
		public void Finish()
		{	
			// Snaps each registered type to its final value, then fires Complete; a null target is
			// logged and nothing is called.
			if (tweenedObject == null)
			{
				gtLogger.LogError("pellaNo", "ERROR / TODO: This would have crashed. Put a breakpoint here and find out why.");
				return;
			}
			
			// These effects end where they started, so the final values are reset to the start
			// values before snapping, and the reset is permanent.
			if (effect == gtTweener.EEffectType.Sine || 
				effect == gtTweener.EEffectType.HalfSine || 
				effect == gtTweener.EEffectType.UpDown)
			{
				finalAlpha = initialAlpha;
				finalColour = initialColour;
				finalDims = initialDims;
				finalFade = initialFade;
				finalScaleX = initialScaleX;
				finalScaleY = initialScaleY;
				finalX = initialX;
				finalY = initialY;
				finalZ = initialZ;
			}
			
			for (int i = 0; i < tweenTypeList.Count; i++)
			{
				Vector3 currentGoPosition  = tweenedObject.LocalPosition;
				Vector3 currentGoRotation  = tweenedObject.LocalRotation;
				
				// Curved has no case here, so a curved tween keeps its last position.
				switch (GetTypeAt(i))
				{
					case gtTweener.ETweenType.X:  	tweenedObject.LocalPosition = new Vector3(finalX, currentGoPosition.y, currentGoPosition.z);
					break;
					case gtTweener.ETweenType.RectX: 
						RectTransform rectX = tweenedObject.gameObject.GetComponent<RectTransform>();
						rectX.anchoredPosition = new Vector2(finalX, rectX.anchoredPosition.y);
					break;
					case gtTweener.ETweenType.Y:	tweenedObject.LocalPosition = new Vector3(currentGoPosition.x, finalY, currentGoPosition.z);
					break;
					case gtTweener.ETweenType.RectY: 
						RectTransform rectY = tweenedObject.gameObject.GetComponent<RectTransform>();
						rectY.anchoredPosition = new Vector2(rectY.anchoredPosition.x, finalY);
					break;
					case gtTweener.ETweenType.RotateZ:	tweenedObject.LocalRotation = new Vector3(currentGoRotation.x, currentGoRotation.y, finalZ);
					break;
					case gtTweener.ETweenType.Fade:		tweenedObject.OnFadeTween(finalFade);
					break;
					case gtTweener.ETweenType.Alpha:	tweenedObject.Alpha = finalAlpha;
					break;
					case gtTweener.ETweenType.ScaleX:	tweenedObject.LocalScale = new Vector3(finalScaleX, tweenedObject.LocalScale.y, tweenedObject.LocalScale.z);
					break;
					case gtTweener.ETweenType.ScaleY:	tweenedObject.LocalScale = new Vector3(tweenedObject.LocalScale.x, finalScaleY, tweenedObject.LocalScale.z);
					break;
					case gtTweener.ETweenType.Dims:	
						Vector2 newDims = new Vector2(finalDims.x, finalDims.y);
						tweenedObject.Dimensions = newDims;
					break;
					case gtTweener.ETweenType.Custom: 
					break;
					case gtTweener.ETweenType.Colour:	tweenedObject.Colour = finalColour;
					break;
				}
			}
			// Complete goes only to the WithCallback callback; progress callbacks are not called
			// from Finish.
			Call(ETweenEvent_Type.Complete);
		}
		
		//////////////////////////////////////////////
		/// PRIVATE
		//////////////////////////////////////////////
		
		/*
		*  Setup tween frame
		*/
		private void Setup(double durationMS, bool useFixedTime, bool rect)
		{
			//Determine tween-time mode
			this.useFixedUpdateTime = useFixedTime;
			
			//Start game time and then add duration time...
			this.tweenStartTime = gtTimer.CurrentGameTime;
			
			// The start time is gtTimer's last snapshot of the chosen clock rather than a fresh
			// read, so it matches what the delay scheduler sees for the same frame.
			if (useFixedTime)
			{
				this.tweenStartTime = gtTimer.CurrentFixedGameTime;
			}

			this.tweenEndTime 			= this.tweenStartTime + durationMS;
			// Resets the type list and the effect and sets the cap of 2; progressStyle is not set
			// here, so it keeps its default until SetProgressStyle.
			this.tweenTypeList 			= new List<gtTweener.ETweenType>();
			this.effect					= gtTweener.EEffectType.None;
			this.progressCap			= 2f;
			this.progress				= 0f;

			// Start values for every property are captured now, whether or not a type for them is
			// added later.
			this.initialColour 			= tweenedObject.Colour;
			this.initialAlpha			= tweenedObject.Alpha;
			
			// With rect set, position, scale and z rotation come from the RectTransform, matching
			// what RectX and RectY write; without it they come from the local transform values.
			if(!rect)
			{
				this.initialX 				= tweenedObject.LocalPosition.x;
				this.initialY 				= tweenedObject.LocalPosition.y;
				this.initialScaleX 			= tweenedObject.LocalScale.x;
				this.initialScaleY 			= tweenedObject.LocalScale.y;
				this.initialZ 				= tweenedObject.LocalRotation.z;
			}
			else
			{
				var _objRect = tweenedObject.gameObject.GetComponent<RectTransform>();
				this.initialX 				= _objRect.anchoredPosition.x;
				this.initialY 				= _objRect.anchoredPosition.y;
				this.initialScaleX 			= _objRect.localScale.x;
				this.initialScaleY 			= _objRect.localScale.y;
				this.initialZ 				= _objRect.localEulerAngles.z;
			}
			this.initialDims 			= new Vector3(tweenedObject.Dimensions.x, tweenedObject.Dimensions.y, 0.0f);

		}
		
		/*
		* Send a callback for tween progress, completion or cut-off
		*/
		private void Call(ETweenEvent_Type eventType)
		{
			//Progress - no need for more calls, completed, or cut-off
			if (eventType == ETweenEvent_Type.Progress)
			{
				//Loop through custom progress events
				if (progressEventList != null && progressEventList.Count > 0)
				{
					// Progress is sent to every threshold entry whose amount is at or below the
					// current progress, last added first, and each entry's wasCalled takes its
					// callback's return value.
					for (int i = progressEventList.Count - 1; i >= 0; i--)
					{
						//Call (but just once)
						if (progress >= progressEventList[i].progressAmount)
						{
							gtTweenEvent pEvent = new gtTweenEvent(eventType, tweenedObject.gameObject, progress);
							pEvent.UserData = progressEventList[i].pUserData;
							progressEventList[i].wasCalled = progressEventList[i].progressCustomCb(pEvent);
						}
					}
				}
				return;
			}
			
			//Just complete callback for complete and cut-off events
			if (tweenCallback != null)
			{
				// Complete and EarlyTermination share this path and the single WithCallback
				// callback with its stored user data; nothing is sent if no callback was set.
				gtTweenEvent pEvent = new gtTweenEvent(eventType, tweenedObject.gameObject, progress);
				pEvent.UserData = callbackData;
				tweenCallback(pEvent);
			}
		}
	
		/// <summary>
		/// Recursively sets the alpha of each descendant's material colour, finishing one child's
		/// subtree before the next sibling; each child needs a Renderer.
		/// </summary>
		private void TweenChildAlpha(Transform parent, float alphaAmount)
		{
			if (parent == null)
			{
				return;
			}
			
			//Loop through child objects
			for (int i = 0; i < parent.childCount; i++)
			{
				Transform child = parent.GetChild(i);
				if (child == null)
				{
					// A null child ends the whole loop, not just the step for this child.
					return;
				}
				
				Color currentColour = child.GetComponent<Renderer>().material.color;
				// Alpha is written only when the material has a _Color property; the colour read
				// above supplies r, g and b.
				if (child.GetComponent<Renderer>().material.HasProperty("_Color"))
				{
					child.GetComponent<Renderer>().material.color = new Color(currentColour.r, currentColour.g, currentColour.b, alphaAmount);
				}
				TweenChildAlpha(child, alphaAmount);
			}
		}
	}
}
