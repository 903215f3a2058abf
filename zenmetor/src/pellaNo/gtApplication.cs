using pellaNo.Objects;

namespace pellaNo
{
    /// <summary>
    /// A ScriptableObject that stores information specific to this project
    /// </summary>
    public class gtApplication : gtScriptableObject<gtApplication>
    {
        private const string appSettingsAssetName = "AppSettings";

        #region Hidden Data
        [UnityEngine.HideInInspector]
        public string bundleIdString;
        [UnityEngine.HideInInspector]
        public EBuildType buildType;
		[UnityEngine.HideInInspector]
		public string appName = "AppName";
		[UnityEngine.HideInInspector]
		public string appVersion = "0.0.0";

        #endregion

        #region Public Getters
        /// <summary>
        /// Sets the passed in gtApplication reference to the singleton's reference.
        /// </summary>
        /// <param name="app">Reference to gtApplication</param>
        public static void SetApplication(out gtApplication app)
        {
            app = Instance;
        }

		/// <summary>
		/// Sets the app name. Does NOT change the app name in the editor player settings
		/// </summary>
		/// <param name="appName">App name.</param>
		public static void SetAppName( string appName )
        {
            Instance.appName = appName;
        }

		/// <summary>
		/// Sets the app version. Does NOT change the app version in the editor player settings
		/// </summary>
		/// <param name="appVersion">App version.</param>
		public static void SetAppVersion( string appVersion )
        {
            Instance.appVersion = appVersion;
        }

        public static string GetAppName()
        {
            return Instance.appName;
        }

        public static string GetAppVersion()
        {
            return UnityEngine.Application.isPlaying ? AJavaTools.GameInfo.GetVersionName() : Instance.appVersion;
        }

        public static void SetBundleId( string bundleIdString )
        {
            Instance.bundleIdString = bundleIdString;
        }

        public static string GetBundleId()
        {
            return Instance.bundleIdString;
        }

        public static EBuildType GetApplicationBuildType()
        {
            return Instance.buildType;
        }
        #endregion

        #region Protected/Private
        protected override string GetAssetName()
        {
            return appSettingsAssetName;
        }

        static gtApplication Instance
        {
            get
            {
                if( instance == null )
                {
                    gtApplication.Create();
                }
                return instance;
            }
        }

        #endregion

        #region Public Enums
        public enum EBuildType
        {
            Debug,
            Release,
            Distribution,
        }
        #endregion
    }
}
