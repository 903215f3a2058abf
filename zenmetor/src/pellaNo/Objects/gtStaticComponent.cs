namespace pellaNo.Objects
{
	using UnityEngine;

	using pellaNo.Manager;

	/// <summary>
	/// A static component object class that lives forever, and is never destroyed.
	/// To run as a singleton, you should use this as base and never attach it to a gameobject.
	/// </summary>
	public class gtStaticComponent<T> : gtComponent where T : gtStaticComponent<T>
	 {
		protected static T s_pInstance = null;
		
		/// <summary>
		/// Gets the instance of the static component.
		/// NOTE: If not initialized this will return null.
		/// </summary>
		public static T Instance
		{
			get
			{
				if(gtStaticComponent<T>.s_pInstance == null)
				{
					gtLogger.LogWarning("objects", "Singleton never created: " + typeof(T).Name);
				}
				return gtStaticComponent<T>.s_pInstance;
			}
		}

		/// <summary>
		/// Checks if this static component has been (and exists)
		/// If not returns false.
		/// </summary>
		/// <returns>Whether or not this static component has been instantiated.</returns>
		public static bool Exists()
		{
			return (gtStaticComponent<T>.s_pInstance != null);
		}

		/// <summary>
		/// Clears the singleton instance when this object is destroyed.
		/// </summary>
		public override void SceneObjectDestroyed()
		{
			if (gtStaticComponent<T>.s_pInstance == this)
			{
				gtStaticComponent<T>.s_pInstance = null;
			}
			base.SceneObjectDestroyed ();
		}

		/*****************************/
		// Component override
		/*****************************/
		public override void Awake()
		{
			if(gtStaticComponent<T>.s_pInstance != null)
			{
				if (gtStaticComponent<T>.s_pInstance.gameObject != this.gameObject)
				{
					GameObject.DestroyImmediate(this.gameObject);
				}
				
				base.Awake();
				return;
			}

			//setup the singleton overhead.
			gtStaticComponent<T>.s_pInstance = (T)this;
			
			base.Awake ();
		}
	}
}
