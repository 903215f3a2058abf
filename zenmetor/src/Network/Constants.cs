/*
 * Collects the game-server base URL for each deployment environment and the REST endpoint paths
 * that are appended to it. Each base URL ends at the backend root with no trailing slash, and each
 * path begins with a slash, so a plain concatenation of a base and a path forms a full request
 * address. All members are C# compile-time constants, so their values are inlined into every
 * assembly that uses them, and a change takes effect only after those assemblies are recompiled.
 */
using UnityEngine;

namespace Network
{
	/// <summary>
	/// Static and made only of constants, so it holds no state and cannot be instantiated.
	/// </summary>
	public static class Constants
	{
		// Game server paths
		public const string LOCAL_GAME_SERVER_URL = "https://10.2.4.83:8888/starBackend";
		/// <summary>
		/// The test, QA, production and China URLs all end in the same backend root segment, so
		/// switching environment changes only the host part.
		/// </summary>
		public const string TEST_GAME_SERVER_URL = "https://test.gameserver-dev.example/starBackend";
		public const string QA_GAME_SERVER_URL = "https://qa.gameserver-dev.example/starBackend";
		public const string PROD_GAME_SERVER_URL = "https://prod.gameserver.example/starBackend";
		public const string CHINA_GAME_SERVER_URL = "https://cn.gameserver.example/starBackend";
		// REST Calls
		public const string REST_CALL_INIT = "/api/init";
		/// <summary>
		/// Several path strings are abbreviations that do not spell out their constant names, so
		/// refer to the constant instead of retyping or guessing the path.
		/// </summary>
		public const string REST_CALL_LOGIN = "/api/login";
		public const string REST_CALL_MERGE = "/api/merge";
		public const string REST_CALL_SYNC = "/api/sync";
		public const string REST_CALL_NOTICE = "/api/notice";
		public const string REST_CALL_ACK = "/api/ack";
		public const string REST_CALL_FIND_ZENMETOR_ID = "/api/findgluids";
		public const string REST_CURRENT_CLOTHES = "/api/findcurrclt";
		public const string REST_MATCH_STRANGER = "/api/matchstgrs";
		public const string REST_UPSERT_ALBUM = "/api/upsertalbums";
		public const string REST_PUBLISH_ALBUM = "/api/publishalbums";
		public const string REST_FIND_USER_ALBUM = "/api/finduseralbums";
		public const string REST_FIND_ALBUM = "/api/findalbums";
		public const string REST_RECENT_ALBUMS = "/api/recentalbums";
		public const string REST_FIND_USER_ACTIVE_ALBUM = "/api/finduseractivealbums";
		public const string REST_VOTE_ALBUM = "/api/votealbums";
		public const string REST_CHECK_VOTES = "/api/checkvotes";
		public const string REST_LEADERBOARD = "/api/leaderboard";
		public const string REST_ALBUM_RANK = "/api/albumrank";
		public const string REST_REPORT = "/api/report";
		public const string REST_FIND_USER_BASE_INFO = "/api/finduserbase";
		public const string REST_REGISTER_PUSH = "/api/regpush";
		public const string REST_AWARD_CURRENCY = "/api/award";
		public const string REST_VALIDATE_IAP = "/api/gvs";
		public const string REST_MAKE_PURCHASE = "/api/purchase";
		public const string REST_CALL_UPDATEBASICMETRICS = "/api/updateUserBasicMetrics";
		public const string REST_CALL_SET_USERNAME = "/api/setUsername";
		/// <summary>
		/// The event endpoints sit one or two levels below /api/event, unlike the flat /api paths
		/// above.
		/// </summary>
		public const string REST_CALL_EVENT_STAGE_START = "/api/event/stage/start";
		public const string REST_CALL_EVENT_STAGE_CLAIM = "/api/event/stage/claim";
		public const string REST_CALL_EVENT_CLAIM = "/api/event/claim";
	}
}
