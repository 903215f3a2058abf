/*
 * Declares what a concrete save system must supply: Init sets it up, Load and Save move data to
 * and from storage, and callers register objects by type ID and name so they get an instance back
 * through an out parameter. The save file, reader and writer are protected fields that subclasses
 * may fill, exposed to callers as read-only properties. Only WipeSave and the registration
 * overload without a callback have bodies here.
 */
using pellaNo.Objects;
using pellaNo.Serialization;
using UnityEngine;

namespace pellaNo.Manager
{
	public abstract class gtSerializationManager : gtStaticComponent<gtSerializationManager>
	{
		protected gtSaveFile						saveData;				// data file object that can read/write to disk
		protected gtSerializeReader					reader;
		protected gtSerializeWriter					writer;

		protected int								maxSerializationSection;

		
		[HideInInspector]
		public bool useSaveThread = false;

		public bool									enableSaveLogging = false;
		
		public gtSaveFile							SaveFile { get { return saveData; } }
		public gtSerializeWriter					Writer	{ get { return writer; } }
		public gtSerializeReader					Reader	{ get { return reader; } }

		public abstract void						Init(string saveFile, int maxSerializationSection, int saveSlotIndex = 0, ESaveMethod saveMethod = ESaveMethod.kPlayerPref);
		public abstract BlErrorCode					Load();
		public abstract BlErrorCode					Save(bool forceMainThread = false);

		public static void							WipeSave()
		{
			// Returns without logging or wiping when Exists() is false.
			if (Exists() == false)
			{
				return;
			}

			gtLogger.Log("serialization", "Wiping save");
			// WipeSaveLocal does nothing unless a subclass overrides it, so on this base class
			// only the log line has an effect.
			Instance.WipeSaveLocal();
		}

		/// <summary>
		/// Callback type for versionCb: it receives a gtSerializationEvent and must assign pData
		/// through its out parameter.
		/// </summary>
		public delegate void						VersionConflict<T>(gtSerializationEvent sEvent, out T pData);

		public virtual void							RegisterSerializedData<T>(string typeID, string name, int version, out T pObject)
				where T : class, new()
		{
			RegisterSerializedData<T>(typeID, name, version, out pObject, null);
		}

		public abstract void						RegisterSerializedData<T>(string typeID, string name, int version, out T pObject, VersionConflict<T> versionCb)
				where T : class, new();

		public abstract void						UnregisterSerializedData(string typeID, string name);
		public abstract void						UnregisterSerializedData(string typeID);

		

		protected virtual void						WipeSaveLocal() {}
		protected abstract BlErrorCode				DoSave();
		protected abstract gtSerializeSection		FindSection(string typeID, string name);
	};
}
