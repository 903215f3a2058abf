namespace pellaNo.Objects
{
	using System;
	using UnityEngine;

	using pellaNo.Manager;

	/// <summary>
	/// A component is a behviour that implements our event handler.
	/// </summary>
	public class gtComponent : gtBehaviour, IGtComponent
	{
		/// <summary>
		/// This will destory this component
		/// </summary>
		public virtual void DestroyComponent()
		{
			GameObject.DestroyImmediate (this.gameObject);
		}

		/// <summary>
		/// Occurs when the scene is going to be changed.
		/// </summary>
		/// <param name="sceneName">New scene name.</param>
		public virtual void OnPreSceneChange(string sceneName)
		{
		}

		/// <summary>
		/// Occurs after a scene change has happened.
		/// </summary>
		public virtual void OnSceneChange()
		{

		}

		public virtual void Awake()
		{
			OnAwake();
		}
		
		public void Start()
		{
			OnStart();
		}

		public void Update()
		{
			//wait until the scene manager has finished loading before execution updates.
			if(gtGameManager.instance != null && !gtGameManager.instance.IsLoading)
				OnUpdate();
		}
		
		protected virtual void OnAwake()
		{
		}

		protected virtual void OnStart()
		{

		}

		protected virtual void OnUpdate()
		{

		}

		/***********************************************
		/// Implements IGtEventHandler.
		***********************************************/
		gtEventHandler IGtComponent.EventHandler
		{
			get {  return base.EventHandler; }
		}
	}
}
