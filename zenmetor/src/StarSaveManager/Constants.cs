/*
 * Defines three constants for each saved data block: a short id, a storage name and a format
 * version. It also enumerates the save groups. Keep each block's three constants together when
 * adding or changing one.
 */
namespace StarSaveManager
{
	public static class Constants
	{
		/// <summary>
		/// All eight ids are four characters long and all eight versions are 1.
		/// </summary>
		public const string PLAYER_INFO_ID = "SPID";
		public const string PLAYER_INFO_NAME = "STAR_PLAYER_INFO_DATA";
		public const int PLAYER_INFO_VER = 1;
		public const string PLAYER_PROJECT_INFO_ID = "PPID";
		public const string PLAYER_PROJECT_INFO_NAME = "STAR_PLAYER_PROJECT_DATA";
		public const int PLAYER_PROJECT_INFO_VER = 1;
		public const string PLAYER_CLOTHING_INFO_ID = "PCID";
		public const string PLAYER_CLOTHING_INFO_NAME = "STAR_PLAYER_CLOTHING_DATA";
		public const int PLAYER_CLOTHING_INFO_VER = 1;
		public const string PROJECT_MANAGER_DATA_ID = "PMSD";
		public const string PROJECT_MANAGER_DATA_NAME = "PROJECT_MANAGER_DATA";
		public const int PROJECT_MANAGER_DATA_VER = 1;
		public const string GAME_MANAGER_DATA_ID = "GMSD";
		public const string GAME_MANAGER_DATA_NAME = "GAME_MANAGER_DATA";
		public const int GAME_MANAGER_DATA_VER = 1;
		public const string TASK_MANAGER_DATA_ID = "TMSD";
		public const string TASK_MANAGER_DATA_NAME = "TASK_MANAGER_DATA";
		public const int TASK_MANAGER_DATA_VER = 1;
		public const string QUEST_MANAGER_DATA_ID = "QDSD";
		public const string QUEST_MANAGER_DATA_NAME = "QUEST_MANAGER_DATA";
		public const int QUEST_MANAGER_DATA_VER = 1;
		/// <summary>
		/// The name here is SCENE_VARIABLES and does not follow the *_MANAGER_DATA pattern of the
		/// blocks above, so names cannot be derived from the constant prefix.
		/// </summary>
		public const string VAR_MANAGER_DATA_ID = "SVSD";
		public const string VAR_MANAGER_DATA_NAME = "SCENE_VARIABLES";
		public const int VAR_MANAGER_DATA_VER = 1;
	}

	/// <summary>
	/// GROUP_GAMEINFO is 0, so it is the default value of any SAVEGROUPS variable that is never
	/// assigned.
	/// </summary>
	public enum SAVEGROUPS
	{
		GROUP_GAMEINFO,
		GROUP_QUESTINFO,
		GROUP_CLOTHINGINFO,
		GROUP_PROJECTINFO,
	}
}
