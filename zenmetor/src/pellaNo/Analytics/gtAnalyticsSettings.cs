/*
 * Holds analytics switches and two service keys in a settings asset named "AnalyticsSettings".
 * Static properties read and write the fields of one shared instance. The private Instance getter
 * calls Create when that instance is missing, so the first static access builds it. Message
 * submission is on by default, the other flags are off, and the keys start empty.
 */
using UnityEngine;
using pellaNo.Objects;

namespace pellaNo.Analytics
{
    public class gtAnalyticsSettings : gtScriptableObject<gtAnalyticsSettings>
    {
        const string AnalyticsSettingsAssetName = "AnalyticsSettings";

        /// <summary>
        /// These fields are hidden from Unity's default Inspector, and code reaches them through
        /// the static properties below.
        /// </summary>
        [HideInInspector]
        public bool doSubmitMessages = true;

        //Upsight
        [HideInInspector]
        public bool useUpsight;
        [HideInInspector]
        public bool useUpsightTesting;

        [HideInInspector]
        public string upsightDevelopmentKey = string.Empty;
        [HideInInspector]
        public string upsightProductionKey = string.Empty;

        //Statics
        public static bool DoSubmitMessages { get { return Instance.doSubmitMessages; } set { Instance.doSubmitMessages = value; } }
        
        public static bool UseUpsight { get { return Instance.useUpsight; } set { Instance.useUpsight = value; } }
        public static bool UseUpsightTesting { get { return Instance.useUpsightTesting; } set { Instance.useUpsightTesting = value; } }
        public static string UpsightDevelopmentKey { get { return Instance.upsightDevelopmentKey; } set { Instance.upsightDevelopmentKey = value; } }
        public static string UpsightProductionKey { get { return Instance.upsightProductionKey; } set { Instance.upsightProductionKey = value; } }

        /// <summary>
        /// Gives the base class the name of the asset to use.
        /// </summary>
        protected override string GetAssetName()
        {
            return AnalyticsSettingsAssetName;
        }

        static gtAnalyticsSettings Instance 
        { 
            get
            {
                if (instance == null)
                    Create();

                return instance;
            }
        }
    }
}
