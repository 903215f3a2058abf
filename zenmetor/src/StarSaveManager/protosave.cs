using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using System.IO;

namespace StarSaveManager {
	/// <summary>
	/// A more inspectable version of the ProtoSave
	/// </summary>
	public abstract class ProtoSave
	{
		private bool _markForSave = true; // make sure new protosaves are always saved

		public bool markForSave { get{ return _markForSave;} set { _markForSave = value; } }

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
