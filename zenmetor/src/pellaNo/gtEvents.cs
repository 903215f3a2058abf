using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

using pellaNo.Serialization;
using LoaderSection = pellaNo.Serialization.gtSerializeSection;

namespace pellaNo
{
	/// <summary>
	/// Event Handling Design
	/// 
	/// The purpose of this event system is to allow systems the freedom to notify
	/// any listeners of changes without really caring who is listening to the event.
	/// We encourage the notion of raising a change and letting all interested parties
	/// of that change act accordingly instead of having specific messages. The idea is that
	/// one system will send out an OnSomethingHappendEvent and any other interested parties
	/// will therefore act accordingly such as lock the UI, show some UI overlay, etc.
	/// 
	/// So the comparisons of events will be trivial depending on the kind of event, so if the 
	/// OnAbilityRequested in Inventory/Equipment state something it would raise the event on the 
	/// event handler and all clients should be notified and act accordingly.
	/// 
	/// There may be some events that require specific roles and in that case we should
	/// specify another Event Handler and send some who receive the event to another gameobject
	/// that will be checked so that the message could be received by the intended client(s)
	/// 
	/// </summary>
	#region Default Event Specifications

	//##ignore
	public class gtEvent
	{
		public GameObject Target;
		public System.Enum Type;
		public object UserData;

		public gtEvent(System.Enum type, object userData)
		{
			Type = type;
			UserData = userData;
			Target = null;
		}

		public gtEvent(System.Enum type, GameObject target, object userData)
		{
			Type = type;
			UserData = userData;
			Target = target;
		}
	}

	//##ignore
	public class gtEventHandler
	{
		public gtEventHandler()
		{
			callbackList = new List<CallbackInfo>();
		}
		
		//##ignore
		public void AddCallback(System.Enum type, CallbackFunction func, object userData = null, bool replace = true)
		{
			//Are we replacing the existing assocation?
			if (replace)
			{
				for (int i = 0; i < callbackList.Count; ++i)
				{
					//If we have an existing type & function
					if (CompareEventTypes(callbackList[i].Type, type)
						&& object.Equals(func, callbackList[i].Func))
					{
						//Replace the userdata and return.
						callbackList[i].UserData = userData;
						return;
					}
				}
			}
			
			CallbackInfo ci = new CallbackInfo(type, func, userData);
			callbackList.Add(ci);
		}
		
		//##ignore
		public void AddCallback(System.Enum type, MethodInfo method, object userData = null)
		{
			//This will allow non-static methods
			AddCallback(type, (CallbackFunction)Delegate.CreateDelegate(typeof(CallbackFunction), method, true), userData);
		}
		
		//##ignore
		public void RemoveCallbacks(System.Enum type)
		{
			callbackList.RemoveAll(x => CompareEventTypes(x.Type, type));
		}
		
		//##ignore
		public void RemoveCallbacks(System.Enum type, CallbackFunction func)
		{
			for (int i = callbackList.Count - 1; i >= 0; --i)
			{
				if (CompareEventTypes(callbackList[i].Type, type)
					&& object.Equals(callbackList[i].Func, func))
				{
					callbackList.RemoveAt(i);
				}
			}
		}
		
		//##ignore
		public void RaiseEvent(System.Enum type)
		{
			gtEvent e = new gtEvent(type, null);
			List<CallbackInfo> callbackList = new List<CallbackInfo>(this.callbackList);
			
			for (int i = 0; i < callbackList.Count; ++i)
			{
				if (CompareEventTypes(callbackList[i].Type, e.Type))
				{
					if (callbackList[i].UserData != null)
					{
						e.UserData = callbackList[i].UserData;
					}
					else
					{
						e.UserData = null;
					}
					callbackList[i].Call(e);
				}
			}
		}
		
		//##ignore
		public void Raise(gtEvent pEvent)
		{
			object origUserData = pEvent.UserData;
			List<CallbackInfo> callbackList = new List<CallbackInfo>(this.callbackList);
			for (int i = 0; i < callbackList.Count; ++i)
			{
				if (CompareEventTypes(callbackList[i].Type, pEvent.Type))
				{
					if (callbackList[i].UserData != null)
					{
						pEvent.UserData = callbackList[i].UserData;
					}
					else
					{
						pEvent.UserData = origUserData;
					}
					callbackList[i].Call(pEvent);
				}
			}
		}
		
		//##ignore
		public override string ToString ()
		{
			return string.Format ("[blEventHandler] = {0}", this.callbackList.Count);
		}

		//##ignore
		public delegate void CallbackFunction(gtEvent pEvent);

		private bool CompareEventTypes(System.Enum type1, System.Enum type2)
		{
			return type1.GetType() == type2.GetType() && type1.CompareTo(type2) == 0;
		}

		private class CallbackInfo
		{
			public CallbackInfo(System.Enum type, CallbackFunction func, object userData)
			{
				Type = type;
				Func = func;
				UserData = userData;
			}
			
			public void Call(gtEvent pEvent)
			{
				Func(pEvent);
			}
			
			public CallbackFunction Func;
			public System.Enum Type;
			public object UserData;
		}

		private List<CallbackInfo> callbackList;
	}

	#endregion

	//##section Events
	/// <summary>
	/// Tween Events provide an interface to access TweenNode
	/// </summary>
	public class gtTweenEvent : gtEvent
	{
		//##summary The Tween event progress for animation.
		public float Progress;

		//##summary The animation initial position.
		public Vector2 InitPosition;

		//##summary The animation final position.
		public Vector2 FinalPosition;

		public gtTweenEvent(ETweenEvent_Type type, GameObject target, float progress) : base ((System.Enum)type, target, null)
		{
			Progress = progress;
		}
		
		public gtTweenEvent(ETweenEvent_Type type, GameObject target, float progress, Vector2 initPos, Vector2 finalPos) : base ((System.Enum)type, target, null)
		{
            Progress = progress;
            InitPosition = initPos;
            FinalPosition = finalPos;
		}
	}

	/// <summary>
	/// Timer Events provide an interface to access gtTimer.
	/// </summary>
	public class gtTimerEvent : gtEvent
	{
		//##summary The lap time for the timer.
		public float Lap;

		//##summary The ID of the timer.
		public int TimerID;

		public gtTimerEvent(ETimerEvent_Type type, float lap, int timerID) : base((System.Enum)type, null, null)
		{
			Lap = lap;
			TimerID = timerID;
		}
	}

	/// <summary>
	/// Serialization Events gives a section of serialization.
	/// </summary>
	public class gtSerializationEvent : gtEvent
	{
		//##summary The serialization section the event refers to.
		public gtSerializeSection section;
		
		public gtSerializationEvent(ESerializationEvent_Type type, LoaderSection section, object data) : base ((System.Enum)type, data)
		{
			this.section = section;
		}
	}

	/// <summary>
	/// Touch Event leaves the user with the capability of handling on touch events.
	/// </summary>
	public class gtTouchEvent : gtEvent
	{
		//##summary The location (in pixels) of the mouse press/hover.
		public Vector3 touchPos;

		public gtTouchEvent(ETouchEvent_Type type, Vector3 touchPos, GameObject target) : base ((System.Enum)type, target, null)
		{
			this.touchPos = touchPos;
		}
	}

	/// <summary>
	/// Scene Sprite Event allows the user to assign interactivity on 2D sprites. Sample user-data would be a button
	/// or platform or other events.
	/// </summary>
	public class SceneSpriteEvent : gtTouchEvent
	{
		//##summary The ID of the sprite the event is calling.
		public int spriteTarget;

		public SceneSpriteEvent(ESpriteEvent_Type type, GameObject target, int spriteName, Vector3 touchPos) : base (ETouchEvent_Type.Off, touchPos, target)
		{
			Type = (System.Enum)type;
			spriteTarget = spriteName;
		}
	}

	/// <summary>
	/// Localization Event allows the user to change an asset based on an event.
	/// </summary>
	public class gtLocalizationEvent : gtEvent
	{
		//##summary Contains information about which language to use.
		public pellaNo.Localization.LanguageInfo LanguageInfo;
		
		public gtLocalizationEvent(ELocalizationEvent_Type type, pellaNo.Localization.LanguageInfo selectedLanguage, object userData) : base ((System.Enum)type, null, userData)
		{
			LanguageInfo = selectedLanguage;
		}
	}
}
//##enduml
