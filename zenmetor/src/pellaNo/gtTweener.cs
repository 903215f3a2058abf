/*
 * Keeps a static list of active tweens and drives them each frame. Create must run before
 * AddTween, which registers a gtTweenObject and hooks its scene object's destroy event so that the
 * object's tweens are dropped when it goes away. Update advances each tween with game or fixed
 * time, then removes and finishes those that have ended. Lookups and removals match either the
 * tweenable or its GameObject.
 */
using UnityEngine;
using System.Collections.Generic;
using pellaNo.Objects;

namespace pellaNo
{
	//######################################################################
	// CLASS - gtTweener

	//!	Implements tweening support in The Game Engine
	/*!	
		gtTweener handles updating the gtTweens. The gtTweens update
		their dependent animations to create smooth motion over time (e.g. rotation, scale, etc.).
	*/

	public static class gtTweener
	{
		public static bool	AllowDuplicateTweens
		{
			get { return allowDuplicateTweens; }
			set { allowDuplicateTweens = value; }
		}

		#region Declarations

		public enum ETweenType
		{
			X,
			Y,
			RectX,
			RectY,
			RotateZ,
			Alpha,
			Fade,
			ScaleX,
			ScaleY,
			Dims,
			Custom,
			Colour,
			Curved,
			/// <summary>
			/// Count is 13, one past the last real type.
			/// </summary>
			Count
		}

		public enum ESpaceType
		{
			Local,
			Global
		}

		public enum EProgressStyle
		{
			Linear,
			Cubic,
			EaseIn,
			EaseOut,
			EaseInOut
		}

		public enum EEffectType
		{
			Sine,
			HalfSine,
			Bounce,
			UpDown,
			None
		}

		#endregion

		// METHODS

		public static void Create()
		{
			tweenObjectList = new List<gtTweenObject>();
		}

		public static gtTweenObject AddTween(IGtTweenable sceneObject, double durationMS, EProgressStyle progressStyle = EProgressStyle.Linear, bool useFixedTime = false, bool rect = false)
		{
			if(tweenObjectList == null)
			{
				throw new gtTweenException("gtTweener wasn't created.", BlErrorCode.kBadOperation);
			}
			// With duplicates off, the existing tween is returned unchanged, and the new duration,
			// progress style and fixed-time flag are ignored.
			if(!AllowDuplicateTweens)
			{
				for(int i = 0; i < tweenObjectList.Count; ++i)
				{
					if(tweenObjectList[i].SceneObject == sceneObject)
					{
						return tweenObjectList[i];
					}
				}
			}
			var tw = new gtTweenObject(sceneObject, durationMS, useFixedTime, rect);
			tweenObjectList.Add(tw);
			tw.SetProgressStyle(progressStyle);
			// Removing before adding keeps one destroy listener per object, however many tweens it
			// gets.
			tw.SceneObject.RemoveDestroyListener(null, OnDestroy);
			tw.SceneObject.AddDestroyListener(null, OnDestroy);
			return tw;
		}

		public static int GetTweenObjectIndex(IGtTweenable gameObject)
		{
			for(int i = 0; i < tweenObjectList.Count; ++i)
			{
				if(tweenObjectList[i].SceneObject == gameObject)
				{
					return i;
				}
			}
			return -1;
		}

		public static int GetTweenObjectIndex(GameObject gameObject)
		{
			for(int i = 0; i < tweenObjectList.Count; ++i)
			{
				if(tweenObjectList[i].GetGameObject() == gameObject)
				{
					return i;
				}
			}
			return -1;
		}

		public static bool HasTween(IGtTweenable gameObject)		{
			for(int i = 0; i < tweenObjectList.Count; ++i)
			{
				if(tweenObjectList[i].SceneObject == gameObject)
				{
					return true;
				}
			}
			return false;
		}

		public static bool HasTween(GameObject gameObject)
		{
			for(int i = 0; i < tweenObjectList.Count; ++i)
			{
				if(tweenObjectList[i].GetGameObject() == gameObject)
				{
					return true;
				}
			}
			return false;
		}

		public static void RemoveTween(IGtTweenable sceneObject)
		{
			if(sceneObject == null)
				return;
			
			bool removeAgain = true;
			while(removeAgain)
			{
				removeAgain = false;
				for(int i = 0; i < tweenObjectList.Count; ++i)
				{
					// Each removal shifts the list, so the scan restarts from the start after
					// every hit, and null entries are purged on the way. All tweens of the object
					// go, not just the first.
					if(tweenObjectList[i] == null || tweenObjectList[i].SceneObject == sceneObject)
					{
						removeAgain = true;
						RemoveTween(tweenObjectList[i]);
						break;
					}
					
				}
			}
		}

		public static void RemoveTween(GameObject sceneObject)
		{
			if(sceneObject == null)
				return;
			
			bool removeAgain = true;
			while(removeAgain)
			{
				removeAgain = false;
				for(int i = 0; i < tweenObjectList.Count; ++i)
				{
					// Entries whose GameObject is already gone, as Unity reports for destroyed
					// objects, are purged too.
					if(tweenObjectList[i] == null || tweenObjectList[i].GetGameObject() == null)
					{
						removeAgain = true;
						RemoveTween(tweenObjectList[i]);
						break;
					}
					if(tweenObjectList[i].GetGameObject() == sceneObject)
					{
						removeAgain = true;
						RemoveTween(tweenObjectList[i]);
						break;
					}
				}
			}
		}
		public static void Update()
		{
			double currentTime = gtTimer.CurrentGameTime;
			gtTweenObject tweenObject = null;
			for(int i = 0; i < tweenObjectList.Count; ++i)
			{
				tweenObject = tweenObjectList[i];
				currentTime = gtTimer.CurrentGameTime;
				if(tweenObject.UseFixedUpdateTime)
				{
					currentTime = gtTimer.CurrentFixedGameTime;
				}

				// when handling the tween, some function could cause
				// the tweens to be rearranged, meaning some tweens
				// could possibly be skipped in the execution.
				if(tweenObject.HandleTween(currentTime))
				{
					// Only the first tween reporting done is removed per call. The early return
					// also skips the end-time pass below, so the remaining tweens wait for the
					// next Update.
					RemoveTween(tweenObject);
					return;
				}
			}
				

			bool goThroughAgain = true;
			while(goThroughAgain)
			{
				goThroughAgain = false;
				for(int i = 0; i < tweenObjectList.Count; ++i)
				{
					tweenObject = tweenObjectList[i];
					currentTime = gtTimer.CurrentGameTime;
					if(tweenObject.UseFixedUpdateTime)
					{
						currentTime = gtTimer.CurrentFixedGameTime;
					}
					// Removal happens before Finish, so Finish runs off the list, and the scan
					// restarts because the list shrank. Example: a tween with EndTime 500 is
					// removed and finished on the first Update whose clock reads 500 or more.
					if(currentTime >= tweenObject.EndTime || tweenObject.IsDeadTween())
					{	
						// remove from update list
						RemoveTween(tweenObject);
						tweenObject.Finish();
						goThroughAgain = true;
						break;
					}
				}
			}
		}

		private static void RemoveTween(gtTweenObject tweenObject)
		{
			tweenObjectList.Remove(tweenObject);
		}

		/// <summary>
		/// Destroy listener added by AddTween; it drops every tween of the destroyed event target.
		/// </summary>
		private static void OnDestroy(gtEvent pEvent)
		{
			RemoveTween(pEvent.Target);
		}
		#region fields
		static List<gtTweenObject>	tweenObjectList;
		private static bool					allowDuplicateTweens = true;

		#endregion
	}

	/// <summary>
	/// Serializable defaults naming a JSON list folder and file, and a category cap of 1024.
	/// </summary>
	[System.Serializable]
	public class VariableTableInfo
	{
	    public string jsonFolder = "GameContent/Lists";
	    public string jsonFile = "lists";
	    public int maxListCategories = 1024;
	}
}//namespace pellaNo
