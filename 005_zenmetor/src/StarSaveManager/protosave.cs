using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using System.IO;
using LZ4Sharp;

using StarRatingSave = AppProtos.StarRatingSave;
using TutorialMilestonesSave = AppProtos.TutorialMilestonesSave;
using AccessoriesGalleryItemStateSave = AppProtos.AccessoriesGalleryItemStateSave;
using ActiveClothingSetSave = AppProtos.ActiveClothingSetSave;
using ActiveClothingSetArraySave = AppProtos.ActiveClothingSetArraySave;
using ClothingGalleryItemStateSave = AppProtos.ClothingGalleryItemStateSave;
using ClothingGalleryItemArraySave = AppProtos.ClothingGalleryItemArraySave;
using OutfitStateSave = AppProtos.OutfitStateSave;
using ClosetSave = AppProtos.ClosetSave;
using Vector3DictionarySave = AppProtos.Vector3DictionarySave;
using ProjectTimerModifierSave = AppProtos.ProjectTimerModifierSave;
using PackEventSave = AppProtos.PackEventSave;
using Vector3Dictionary = AppProtos.Vector3Dictionary;
using QuestSearchKeySave = AppProtos.QuestSearchKeySave;
using StarPlayerPowerUpData = AppProtos.StarPlayerPowerUpData;
using EnergyResetManagerSave = AppProtos.EnergyResetManagerSave;
using DailyGigManagerSave = AppProtos.DailyGigManagerSave;
using StarPlayerGenreSave = AppProtos.StarPlayerGenreSave;
using JudgementManagerSave = AppProtos.JudgementManagerSave;
using NotificationBubbleManagerSave = AppProtos.NotificationBubbleManagerSave;
using StarPlayerSettingsData = AppProtos.StarPlayerSettingsData;
using StarGameInfoData = AppProtos.StarGameInfoData;
using ClosetStyleGuideSave = AppProtos.ClosetStyleGuideSave;
using PlayerStarResetInfo = AppProtos.PlayerStarResetInfo;
using TimedGoodDistributorSave = AppProtos.TimedGoodDistributorSave;
using DailyChallengesSave = AppProtos.DailyChallengesSave;
using HeartDataSave = AppProtos.HeartDataSave;
using StarDataSave = AppProtos.StarDataSave;
using ContactDataSave = AppProtos.ContactDataSave;
using StarRewardClassSave = AppProtos.StarRewardClassSave;
using StarRewardClassHelperSave = AppProtos.StarRewardClassHelperSave;
using UnlockedRatioDataSave = AppProtos.UnlockedRatioDataSave;
using UnlockedRatioDataSaveData = AppProtos.UnlockedRatioDataSaveData;
using PlayerRatioDataSave = AppProtos.PlayerRatioDataSave;
using ParticipatedProjectsDataSave = AppProtos.ParticipatedProjectsDataSave;
using ParticipatedProjectsRewards = AppProtos.ParticipatedProjectsRewards;
using ParticipatedProjectsParams = AppProtos.ParticipatedProjectsParams;
using RoundFloat = AppProtos.RoundFloat;
using RoundFloatInt = AppProtos.RoundFloatInt;

using StarDailyChallengeData = AppProtos.StarDailyChallengeData;
using DailyChallengeQuestGroup = AppProtos.DailyChallengeQuestGroup;
using DailyChallengeProgressTracker = AppProtos.DailyChallengeProgressTracker;
using QuestStatusDictionary = AppProtos.QuestStatusDictionary;
using DailyChallengeRewardSave = AppProtos.DailyChallengeRewardSave;
using OwnedSuppliesSaveData = AppProtos.OwnedSuppliesSaveData;
using RoundFloatLong = AppProtos.RoundFloatLong;
using RoundFloatIntLong = AppProtos.RoundFloatIntLong;
using GalleryItemState = AppProtos.GalleryItemState;
using ConstructionMenuProgressSave = AppProtos.ConstructionMenuProgressSave;

using PurchaseRepeatableInfo = AppProtos.PurchaseRepeatableInfo;
using StoreFlagData = AppProtos.StoreFlagData;
using WalletPackData = AppProtos.WalletPackData;
using ConsumableUseRepeatLogEntry = AppProtos.ConsumableUseRepeatLogEntry;
using PurchaseRepeatTracking = AppProtos.PurchaseRepeatTracking;
using StoreSave = AppProtos.StoreSave;
using TierTrackingMetric = AppProtos.TierTrackingMetric;
using QuestTierInfoEntry = AppProtos.QuestTierInfoEntry;
using GoalTierTrackerSave = AppProtos.GoalTierTrackerSave;
using GoalTierCompletionContainer = AppProtos.GoalTierCompletionContainer;
using GoalTierCompletionData = AppProtos.GoalTierCompletionData;
using GoalFloatCompletionPair = AppProtos.GoalFloatCompletionPair;
using GoalFloatIntPair = AppProtos.GoalFloatIntPair;
using GoalFloatLongPair = AppProtos.GoalFloatLongPair;

namespace StarSaveManager {
	/// <summary>
	/// A more inspectable version of the ProtoSave
	/// </summary>
	public abstract class ProtoSave
	{
		private bool _markForSave = true; // make sure new protosaves are always saved

		public bool markForSave { get{ return true;} set { _markForSave = value; } }

		public virtual void Save(ref MemoryStream m) {}

		public virtual void Load(MemoryStream m) {}
	}

	public class SaveGroups{
		public static List<SaveGroupType> groups = new List<SaveGroupType>();

		public class SaveGroupType
		{
			public string SaveGroupName;

			public List<string>SaveTypes = new List<string>();
		}

		public static void setUpSaveGroups()
		{
			groups.Clear();

			// group gameinfo
			SaveGroupType gameinfo = new SaveGroupType();
			gameinfo.SaveGroupName = "GROUP_GAMEINFO";
			gameinfo.SaveTypes.Add( "SPID" ); // Star Player Save
			gameinfo.SaveTypes.Add( "GMSD" ); // Star Game Manager Save
			gameinfo.SaveTypes.Add( "SVSD" ); // StarVar Save
			groups.Add(gameinfo);

			// group questinfo
			SaveGroupType questinfo = new SaveGroupType();
			questinfo.SaveGroupName = "GROUP_QUESTINFO";
			questinfo.SaveTypes.Add( "QDSD" ); // Quest Manager Save
			groups.Add(questinfo);

			// group clothinginfo
			SaveGroupType clothinginfo = new SaveGroupType();
			clothinginfo.SaveGroupName = "GROUP_CLOTHINGINFO";
			clothinginfo.SaveTypes.Add( "PCID" ); // PlayerComponentID
			groups.Add(clothinginfo);

			// group projectinfo
			SaveGroupType projectinfo = new SaveGroupType();
			projectinfo.SaveGroupName = "GROUP_PROJECTINFO";
			projectinfo.SaveTypes.Add( "PPID" ); // Player Project ID
			projectinfo.SaveTypes.Add( "PMSD" ); // ProjectManagerSaveData ( this is timer info )
			projectinfo.SaveTypes.Add( "TMSD" ); // TemporaryModifierSaveData
			groups.Add(projectinfo);
		}
	}
}
