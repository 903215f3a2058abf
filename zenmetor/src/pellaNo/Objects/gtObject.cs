namespace pellaNo.Objects
{
	using System;
	using System.Reflection;

	
	/// <summary>
	/// A flash game object is an object that we create within our game that can be an object that anything can use.
	/// For example an object that attaches to flash or calls callbacks on to Flash MonoBehaviours.
	/// </summary>
	public class gtObject : IGtEventHandler
	{
		private gtEventHandler eventHandler = null;

		public gtObject ()
		{
			this.eventHandler = new gtEventHandler();
		}

		/// <summary>
		/// Can set or get the event handler of this object.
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
		
		/***********************************************
		/// Implements IGtEventHandler.
		***********************************************/
		/// <summary>
		/// Adds a new event that this object will listen for. Either a CallbackFunction or a userData must be provided.
		/// </summary>
		/// <param name="type">An enum type of the eventname.</param>
		/// <param name="func">A callback function, if given that function will be called when the callback is issued.</param>
		/// <param name="userData">A user specified object that would be passed as a part of the event.</param>
		public void AddCallback(Enum type, gtEventHandler.CallbackFunction func, object userData)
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
	}
}
