namespace pellaNo.Objects
{
	using System;
	using System.Reflection;
	using UnityEngine;
	/// <summary>
	/// A pellaNo objecte will have an event handler in order to handle events it will recieve.
	/// It must also be a MonoBehaviour in order to unity to control it through its update cycle.
	/// </summary>
	public class gtBehaviour : MonoBehaviour, IGtTweenable
	{
		private gtEventHandler eventHandler = null;

		/// <summary>
		/// Track the gameobject from the unity MonoBehaviour.
		/// </summary>
		public new GameObject gameObject
		{
			get
			{
				return (this == null) ? null : base.gameObject;
			}
		}

		/// <summary>
		/// Can get and set the alpha of this gameobject.
		/// By default an invalid access exception is throw if this is tried to set or acessed.
		/// </summary>
		public virtual float Alpha
		{
			get
			{
				return 1f;
			}
			set
			{
				throw (new gtException("Object does not implement \"Alpha\""));
			}
		}
		/// <summary>
		/// Can get and set the dimensions of this gameobject.
		/// By default an invalid access exception is throw if this is tried to set or acessed.
		/// </summary>
		public virtual Vector2 Dimensions
		{
			get 
			{
				return Vector2.one;
			}
			set
			{
				throw(new gtException("Object does not implement \"Dimension\""));
			}
		}

		/// <summary>
		/// Can get and set the local scale of this gameobject, unlike dimensions this does not default to error.
		/// </summary>
		public virtual Vector3 LocalScale
		{
			get
			{
				return this.transform.localScale;
			}
			set
			{
				this.transform.localScale = value;
			}
		}

		/// <summary>
		/// Can get and set the colour of this gameobject.
		/// By default an invalid access exception is throw if this is tried to set or acessed.
		/// </summary>
		public virtual Color Colour
		{
			get
			{
				return Color.white;
			}
			set
			{
				throw(new gtException("Object does not implement \"Colour\""));
			}
		}

		/// <summary>
		/// Can get or set the event handler for this gameobject.
		/// </summary>
		public gtEventHandler EventHandler
		{
			get 
			{
				if(this.eventHandler == null)
					this.eventHandler = new gtEventHandler();

				return this.eventHandler;
			}
			protected set 
			{
				this.eventHandler = value;
			}
		}

		/// <summary>
		/// Gets or sets the local position of this behaviour (translation).
		/// </summary>
		public virtual Vector3 LocalPosition
		{
			get
			{
				if(this == null)
					return Vector3.zero;

				return (this.transform != null) ? this.transform.localPosition : Vector3.zero;
			}

			set
			{
				if(this.transform != null)
				        this.transform.localPosition = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the local rotation of this behaviour.
		/// </summary>
		public virtual Vector3 LocalRotation
		{
			get
			{
				if(this == null)
					return Vector3.zero;

				return (this.transform != null) ? this.transform.localRotation.eulerAngles : Vector3.zero;
			}

			set
			{
				if(this.transform != null)
					this.transform.localRotation = Quaternion.Euler(value);
			}
		}

		/***********************************************
		/// Implements IGtEventHandler.
		***********************************************/
		/// <summary>
		/// Adds a new event that this object will listen for. Either a CallbackFunction or a userData must be provided.
		/// </summary>
		/// <param name="type">An enum type of the eventname.</param>
		/// <param name="func">A callback function, if given that function will be called when the callback is issued.</param>
		/// <param name="userData">A user specified object that would be passed as a part of the event.</param>
		public void AddCallback(Enum type, gtEventHandler.CallbackFunction func, object userData = null)
		{
			this.EventHandler.AddCallback(type, func, userData, true);
		}

		/// <summary>
		/// Adds a new event that this object will listen for. Either a CallbackFunction or a userData must be provided.
		/// </summary>
		/// <param name="type">An enum type of the eventname.</param>
		/// <param name="method">A methodInfo reflection object. This is a more dynamic way of issue callbacks.</param>
		/// <param name="userData">A user specified object that would be passed as a part of the event.</param>
		public void AddCallback(Enum type, MethodInfo method, object userData)
		{
			this.EventHandler.AddCallback(type, method, userData);
		}

		/// <summary>
		/// Removes all the callbacks in the given eventtype.
		/// </summary>
		/// <param name="type">An enum type of the eventname.</param>
		public void RemoveCallbacks (Enum type)
		{
			this.EventHandler.RemoveCallbacks(type);
		}
		
		/// <summary>
		/// Removes a specific callback functions in the given eventtype.
		/// </summary>
		/// <param name="type">An enum type of the eventname.</param>
		/// <param name="func">A callback function to remove.</param>
		public void RemoveCallbacks (Enum type, gtEventHandler.CallbackFunction func)
		{
			this.EventHandler.RemoveCallbacks(type, func);
		}

		/// <summary>
		/// Raises a event to index for the listeners as appropriate.
		/// </summary>
		/// <param name="pEvent">An event object that should be raised.</param>
		public void Raise (gtEvent pEvent)
		{
			this.EventHandler.Raise(pEvent);
		}

		public virtual void RemoveDestroyListener(object listener, gtEventHandler.CallbackFunction callback)
		{
			RemoveCallbacks(EObjectEvent_Type.Destroyed, callback);
		}

		public virtual void AddDestroyListener(object listener, gtEventHandler.CallbackFunction callback)
		{
			AddCallback(EObjectEvent_Type.Destroyed, callback, null);
		}

		public virtual void SceneObjectDestroyed()
		{
			gtEvent destroyEvent = new gtEvent (EObjectEvent_Type.Destroyed, this.gameObject, null);
			Raise (destroyEvent);
		}

		public virtual void OnFadeTween(float fadeAmount) 
		{
		}

		public virtual void OnChildAlphaTween(float alpha, float progress) 
		{
		}

		public virtual void OnDestroy()
		{
			SceneObjectDestroyed();
		}
	}

}
