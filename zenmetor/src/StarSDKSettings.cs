/*
 * Two ScriptableObject classes holding per-service IDs, keys and tokens for ad, analytics and
 * support SDKs, one marked for the China configuration and one for the default. They declare
 * identical field names but share no base type, so code must pick one class to read. The initial
 * values are only defaults; values saved on the asset in the Unity inspector replace them.
 */
using UnityEngine;

/// <summary>
/// Its fields must stay in step with SDKSettings, since both classes hold the same settings for
/// different configurations.
/// </summary>
[ProjectConfigSectionChina]
public class ChinaSDKSettings : ScriptableObject {

	
	public string iTunesAppID = "YOUR_CHINA_ITUNES_APP_ID";
	
	public string AdColonyAppID = "YOUR_CHINA_ADCOLONY_APP_ID";
	/// <summary>
	/// Suffixes split one setting into variants that are read separately: _Cash and _Prem, _Phone
	/// and _Tablet, and _Prod and _QA for live and test builds.
	/// </summary>
	public string AdColonyZoneID_Cash = "";
	public string AdColonyZoneID_Prem = "YOUR_CHINA_ADCOLONY_ZONE_ID_PREM";
	public string AdColonyTestUserID_Tablet = "";
	public string AdColonyTestUserID_Phone = "";
	public string AdColonyMoPubZoneID = "YOUR_CHINA_ADCOLONY_MOPUB_ZONE_ID";

	public string AppLovinKey = "YOUR_APPLOVIN_KEY";

	public string FyberAppID_Prem = "YOUR_CHINA_FYBER_APP_ID_PREM";
	public string FyberClientToken_Prem = "YOUR_CHINA_FYBER_CLIENT_TOKEN_PREM";

	public string FyberAppID_Cash = "";
	public string FyberClientToken_Cash = "";

	public string HelpShiftAPIKey = "YOUR_CHINA_HELPSHIFT_API_KEY";
	public string HelpShiftDomain = "studio.helpshift.example";
	public string HelpShiftAppID = "YOUR_CHINA_HELPSHIFT_APP_ID";

	public string MoPubAdUnitID_PlayHaven_Phone = "YOUR_CHINA_MOPUB_AD_UNIT_ID_PHONE";
	public string MoPubAdUnitID_PlayHaven_Tablet = "YOUR_CHINA_MOPUB_AD_UNIT_ID_TABLET";
	public string PlayHavenToken = "YOUR_CHINA_PLAYHAVEN_TOKEN";
	public string PlayHavenSecret = "YOUR_CHINA_PLAYHAVEN_SECRET";

	public string KontagentToken_Prod = "";
	public string KontagentToken_QA = "";

	public string ZenmetorAnalyticsToken_Prod_iOS = "YOUR_CHINA_ANALYTICS_TOKEN_PROD_IOS";
	public string ZenmetorAnalyticsToken_QA_iOS = "YOUR_CHINA_ANALYTICS_TOKEN_QA_IOS";

	public string AdjustToken_App = "YOUR_CHINA_ADJUST_APP_TOKEN";
	public string AdjustToken_TutorialComplete = "YOUR_CHINA_ADJUST_TUTORIAL_TOKEN";
	public string AdjustToken_Purchase = "YOUR_CHINA_ADJUST_PURCHASE_TOKEN";
}

/// <summary>
/// Default counterpart of ChinaSDKSettings, carrying the ProjectConfigSection attribute; adding a
/// field here calls for the same field there.
/// </summary>
[ProjectConfigSection]
public class SDKSettings : ScriptableObject {
	
	public string iTunesAppID = "YOUR_ITUNES_APP_ID";
	
	public string AdColonyAppID = "YOUR_ADCOLONY_APP_ID";
	public string AdColonyZoneID_Cash = "YOUR_ADCOLONY_ZONE_ID_CASH";
	public string AdColonyZoneID_Prem = "YOUR_ADCOLONY_ZONE_ID_PREM";
	public string AdColonyTestUserID_Tablet = "YOUR_ADCOLONY_TEST_USER_ID_TABLET";
	public string AdColonyTestUserID_Phone = "YOUR_ADCOLONY_TEST_USER_ID_PHONE";
	public string AdColonyMoPubZoneID = "YOUR_ADCOLONY_MOPUB_ZONE_ID";

	public string AppLovinKey = "YOUR_APPLOVIN_KEY";

	public string FyberAppID_Prem = "YOUR_FYBER_APP_ID_PREM";
	public string FyberClientToken_Prem = "YOUR_FYBER_CLIENT_TOKEN_PREM";

	public string FyberAppID_Cash = "YOUR_FYBER_APP_ID_CASH";
	public string FyberClientToken_Cash = "YOUR_FYBER_CLIENT_TOKEN_CASH";

	public string HelpShiftAPIKey = "YOUR_HELPSHIFT_API_KEY";
	public string HelpShiftDomain = "studio.helpshift.example";
	public string HelpShiftAppID = "YOUR_HELPSHIFT_APP_ID";

	public string MoPubAdUnitID_PlayHaven_Phone = "YOUR_MOPUB_AD_UNIT_ID_PHONE";
	public string MoPubAdUnitID_PlayHaven_Tablet = "YOUR_MOPUB_AD_UNIT_ID_TABLET";
	public string PlayHavenToken = "YOUR_PLAYHAVEN_TOKEN";
	public string PlayHavenSecret = "YOUR_PLAYHAVEN_SECRET";

	public string KontagentToken_Prod = "YOUR_KONTAGENT_TOKEN_PROD";
	public string KontagentToken_QA = "YOUR_KONTAGENT_TOKEN_QA";

	public string ZenmetorAnalyticsToken_Prod_iOS = "YOUR_ANALYTICS_TOKEN_PROD_IOS";
	public string ZenmetorAnalyticsToken_QA_iOS = "YOUR_ANALYTICS_TOKEN_QA_IOS";

	public string AdjustToken_App = "YOUR_ADJUST_APP_TOKEN";
	public string AdjustToken_TutorialComplete = "YOUR_ADJUST_TUTORIAL_TOKEN";
	public string AdjustToken_Purchase = "YOUR_ADJUST_PURCHASE_TOKEN";
}
