using pellaNo;

namespace pellaNo.Objects
{
	/// <summary>
	/// This should probably only be used for the managers, they have major functionality and can listen to the main bl event
	/// system. Singleton is just a generic to allow a single instance of a baseclass, this allows us to access all functionality
	/// statically. Use this for any managers which are defined statically. Dont use this for bl module wrapping.
	/// </summary>
	public class gtSingleton<T> : gtObject where T : gtSingleton<T>, new() {
		
		static gtSingleton() { }

		protected static T instance;

		public static T Instance
		{
            get
            {
                if (instance == null)
                {
                    gtLogger.LogWarning("objects", "Singleton never created");
                }
			    return instance;
            }
		}

		public static void Create()
		{
             if (Exists())
            {
                return;
            }

            instance = new T();
		}

		public static void Destroy()
		{
            if (!Exists())
            {
                return;
            }

            instance.Cleanup();
            instance = null;
		}

		public static bool Exists()
		{
            return instance != null;
		}

        public static void PostLoad()
        {
            if (!Exists())
            {
                gtLogger.LogWarning("objects", "Singleton never created");
                return;
            }

            instance.Init();
        }

        public virtual void Update()
		{

        }

        protected virtual void Init()
        {
        }

        protected virtual void Cleanup()
        {
        }
    }
}
