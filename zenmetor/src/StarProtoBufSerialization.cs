/*
 * Keeps player save data as byte sections keyed by the hash of a type ID, packs them into named
 * save groups, and moves those groups between disk, the server and registered save objects. Init
 * fills the rawSaveData cache from disk, the server or an older flat format, and
 * RegisterAndLoadSaveData then hands each registered object its section. SaveAll asks marked
 * objects to serialize, rebuilds only the groups holding a changed section, writes them to files
 * and can sync to the server. WriteDataArray protobuf-serializes, GZip-compresses and encrypts
 * each group with the game manager's tdes, and LoadDataArray reverses these steps. Every save and
 * load step locks one shared object.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;
using System;

using ProtoBuf;
using ProtoBuf.Meta;
using Ionic.Zlib;

public class StarProtoBufSerialization : MonoBehaviour
{
    // known serialized objects
    private Dictionary<string, StarSaveManager.ProtoSave> registeredSaveData =
        new Dictionary<string, StarSaveManager.ProtoSave>();

    // cache of serialized data from other objects
    private Dictionary<int, byte[]> rawSaveData = new Dictionary<int, byte[]>();

    /// <summary>
    /// Used only as a Monitor lock. Monitor locks are reentrant for the same thread, so SaveAll can
    /// call Save, SaveLocal and SaveWeb, which lock again, without blocking itself.
    /// </summary>
    private UnityEngine.Object saveLoadLock = new UnityEngine.Object();

    // singleton
    protected static StarProtoBufSerialization s_PBInstance = null;
    /// <summary>
    /// A single serializer shared by the static WriteDataArray and LoadDataArray.
    /// </summary>
    private static MyPlayerSerializer _playerSerializer = new MyPlayerSerializer();

    /// <summary>
    /// Set by Init. Every group file path is this prefix plus the group name.
    /// </summary>
    public static string savePath = string.Empty;

    public static MyPlayerSerializer PlayerSerializer { get { return _playerSerializer; } }

    public static StarProtoBufSerialization Instance
    {
        get
        {
            // Logs a warning but still returns null, so callers before Awake get null.
            if (s_PBInstance == null)
            {
                gtLogger.LogWarning("objects", "Singleton never created: protobuf serializer");
            }
            return s_PBInstance;
        }
    }

    // Use this for initialization
    public void Awake()
    {
        // A copy on another GameObject destroys that whole GameObject. A second component on the
        // same GameObject survives but never becomes the singleton.
        if (s_PBInstance != null)
        {
            if (s_PBInstance.gameObject != gameObject)
            {
                DestroyImmediate(gameObject);
                return;
            }
        }
        else
        {
            s_PBInstance = this;
        }
    }

    public static bool Exists()
    {
        return (s_PBInstance != null);
    }

    /// <summary>
    /// Must run before registration: clearing registeredSaveData drops any object registered
    /// earlier, and rawSaveData must be filled before Load can hand data out.
    /// </summary>
    public void Init()
    {
        rawSaveData.Clear();
        registeredSaveData.Clear();

        savePath = StarGameManager.Instance.persistentDataPath + "/";

        // prepare all of the save groups
        StarSaveManager.SaveGroups.setUpSaveGroups();

        // When wipeSave is set, nothing is loaded, so rawSaveData stays empty and registered
        // objects receive no data.
        if (!pellaNo.Manager.gtGameManager.wipeSave)
        {
            bool f_LoadOldSave = false;

            if (NetworkManager.Instance.userInfo.m_User.gameSave != null &&
                NetworkManager.Instance.userInfo.m_User.gameSave.Length > 0)
            {
                // The array is cloned because LoadDataArray writes decrypted bytes back into the
                // array it is given, which would otherwise alter the user's stored gameSave.
                byte[] temp_SaveData = (byte[])NetworkManager.Instance.userInfo.m_User.gameSave.Clone();

                if (temp_SaveData != null &&
                    temp_SaveData.Length > 0)
                {
                    try
                    {
                        // A trial decode only: a throw while decrypting, decompressing or
                        // deserializing, or a null result, selects the legacy loader. A missing
                        // server save falls through to LoadAll.
                        PlayerSave.SaveGroup temp_SaveGroup =
                            (PlayerSave.SaveGroup)LoadDataArray(ref temp_SaveData, typeof(PlayerSave.SaveGroup));

                        if (temp_SaveGroup == null)
                        {
                            f_LoadOldSave = true;
                        }
                    }
                    catch
                    {
                        f_LoadOldSave = true;
                    }
                }
            }

            if (f_LoadOldSave)
            {
                LoadAll030();
            }
            else
            {
                LoadAll();
            }
        }
    }

    /// <summary>
    /// register a serialized save object and load its data
    /// </summary>
    public void RegisterAndLoadSaveData(string typeID, string name, StarSaveManager.ProtoSave pObject)
    {
        // Add throws on a duplicate typeID. Load fills the object only if Init already cached a
        // section under the hash of typeID.
        registeredSaveData.Add(typeID, pObject);
        Load(typeID);
    }

    /// <summary>
    /// unregister a serialized save object
    /// </summary>
    public void UnregisterSaveData(string typeID)
    {
        if (typeID == null)
            throw new System.ArgumentNullException("typeID");

        if (registeredSaveData.ContainsKey(typeID))
        {
            registeredSaveData.Remove(typeID);
        }
    }

    /// <summary>
    /// save a serialized object to the raw save data
    /// </summary>
    private void Save(string typeID, StarSaveManager.ProtoSave pObject, ref Dictionary<int, bool> updatedSaveData)
    {
        lock (saveLoadLock)
        {
            // Sections are identified by the hash of typeID. Two IDs with the same hash would make
            // the Add below throw within one SaveAll.
            int sectionHash = gtHelpers.Hash(typeID);
            // Records whether this type changed, so SaveAll can decide which groups to rewrite.
            updatedSaveData.Add(sectionHash, pObject.markForSave);

            if (!pObject.markForSave)
                return;

            MemoryStream temp_MemoryStream = new MemoryStream();
            pObject.Save(ref temp_MemoryStream);
            // Clearing the mark lets the next SaveAll skip this object unless it changes again.
            pObject.markForSave = false;

            if (rawSaveData.ContainsKey(sectionHash))
            {
                // The fresh bytes replace the cached section, so unchanged types keep their last
                // cached bytes.
                rawSaveData[sectionHash] = temp_MemoryStream.ToArray();
            }
            else
            {
                rawSaveData.Add(sectionHash, temp_MemoryStream.ToArray());
            }

            temp_MemoryStream.Close();
        }
    }

    /// <summary>
    /// save all groups of serialized data to file
    /// </summary>
    public void SaveAll(bool syncWeb = false)
    {
        lock (saveLoadLock)
        {
            // put all of the updated save data into the raw save buffer
            Dictionary<int, bool> updatedSaveData = new Dictionary<int, bool>();
            foreach (string saveType in registeredSaveData.Keys)
            {
                Save(saveType, registeredSaveData[saveType], ref updatedSaveData);
            }

            List<byte[]> raw_SaveData = new List<byte[]>();

            for (int i = 0; i < StarSaveManager.SaveGroups.groups.Count; i++)
            {
                // make sure at least one of the save types has been updated
                bool f_NotifyFilesShouldUpdate = false;

                for (int j = 0; j < StarSaveManager.SaveGroups.groups[i].SaveTypes.Count; j++)
                {
                    int temp_SaveHash = gtHelpers.Hash(StarSaveManager.SaveGroups.groups[i].SaveTypes[j]);

                    // A group is rebuilt if any one of its types was marked. For example, a group
                    // holding A and B with only B marked is rewritten with A's cached bytes
                    // included.
                    if (updatedSaveData.ContainsKey(temp_SaveHash) && updatedSaveData[temp_SaveHash])
                    {
                        f_NotifyFilesShouldUpdate = true;
                        break;
                    }
                }

                if (f_NotifyFilesShouldUpdate == false)
                {
                    // The null placeholder keeps raw_SaveData indexed like groups, which SaveLocal
                    // relies on.
                    raw_SaveData.Add(null);
                    continue;
                }

                // start a new save file
                PlayerSave.SaveGroup temp_SaveGroup = new PlayerSave.SaveGroup();
                temp_SaveGroup.groupName = StarSaveManager.SaveGroups.groups[i].SaveGroupName;

                // fill each section with its save data
                for (int j = 0; j < StarSaveManager.SaveGroups.groups[i].SaveTypes.Count; j++)
                {
                    PlayerSave.SaveSection saveSection = new PlayerSave.SaveSection();
                    saveSection.typeId = gtHelpers.Hash(StarSaveManager.SaveGroups.groups[i].SaveTypes[j]);

                    if (rawSaveData.ContainsKey(saveSection.typeId))
                    {
                        saveSection.componentData = rawSaveData[saveSection.typeId];
                    }
                    else
                    {
                        // Types with no cached section, whether unregistered or never saved, are
                        // written with null data.
                        saveSection.componentData = null;
                    }

                    temp_SaveGroup.sections.Add(saveSection);
                }

                // write the data array
                byte[] temp_SaveArray = null;
                WriteDataArray(temp_SaveGroup, ref temp_SaveArray);

                // add it to our list of save groups without writing to disk
                raw_SaveData.Add(temp_SaveArray);
            }

            // write to disk
            SaveLocal(ref raw_SaveData);

            // write to web
            if (syncWeb)
            {
                // SaveWeb returns without syncing when the network is disabled.
                SaveWeb();
            }

            raw_SaveData.Clear();
        }
    }

    private void SaveLocal(ref List<byte[]> saveGroups)
    {
        lock (saveLoadLock)
        {
            // write each group to a separate file
            for (int i = 0; i < StarSaveManager.SaveGroups.groups.Count; i++)
            {
                // Skipping unchanged groups leaves their existing files on disk as they were.
                if (saveGroups[i] == null)
                    continue;

                try
                {
                    // save the file to disk
                    System.IO.File.WriteAllBytes(savePath + StarSaveManager.SaveGroups.groups[i].SaveGroupName, saveGroups[i]);
                }
                catch
                {
                    // A failed write is logged with the group name and byte size, and the loop
                    // goes on to the remaining groups.
                    Debug.LogException(new Exception("saveFile: " + StarSaveManager.SaveGroups.groups[i].SaveGroupName
                        + " failed, file size:" + saveGroups[i].LongLength + "" ));
                }
            }
        }
    }

    private void SaveWeb()
    {
        lock (saveLoadLock)
        {
            if (pellaNo.Manager.gtGameManager.instance.disableNetwork)
            {
                return;
            }

            // The async ID returned by the user object save is what the sync process tracks.
            int temp_UserObjectAsyncID = NetworkManager.Instance.userInfo.SaveUserObject();
            StarSyncProcess.Sync(temp_UserObjectAsyncID);
        }
    }

    private void Load(string typeID)
    {
        lock (saveLoadLock)
        {
            // A missing or null section leaves the object's own state untouched.
            if (rawSaveData.ContainsKey(gtHelpers.Hash(typeID)) && rawSaveData[gtHelpers.Hash(typeID)] != null)
            {
                MemoryStream stream = new MemoryStream(rawSaveData[gtHelpers.Hash(typeID)]);
                registeredSaveData[typeID].Load(stream);
                stream.Close();
            }
        }
    }

    /// <summary>
    /// Reads the older server format, in which each group is an int32 section count followed by
    /// entries of int32 type ID, int32 length and that many bytes.
    /// </summary>
    private void LoadAll030()
    {
        lock (saveLoadLock)
        {
            Dictionary<string, byte[]> raw_SaveGroups = new Dictionary<string, byte[]>();

            LoadWeb(ref raw_SaveGroups, true);

            pellaNo.gtBuffer temp_TransferBuffer = pellaNo.Manager.gtBufferManager.GetBufferFromPool();

            foreach (byte[] temp_TransferTemp in raw_SaveGroups.Values)
            {
                // A null group ends the whole method, so later groups are never read.
                if (temp_TransferTemp == null)
                {
                    return;
                }

                temp_TransferBuffer.AppendData(temp_TransferTemp);
                temp_TransferBuffer.BeginRead();

                int temp_SectionCount = temp_TransferBuffer.ReadInt32();

                for (int i = 0; i < temp_SectionCount; ++i)
                {
                    int temp_SectionTypeID = temp_TransferBuffer.ReadInt32();
                    int temp_SectionLength = temp_TransferBuffer.ReadInt32();

                    // Zero-length sections are not cached.
                    if (temp_SectionLength != 0)
                    {
                        byte[] temp_SectionData = temp_TransferBuffer.ReadBytes(temp_SectionLength);

                        // The first section seen for a type ID wins, and later duplicates are
                        // ignored.
                        if (!rawSaveData.ContainsKey(temp_SectionTypeID))
                        {
                            rawSaveData.Add(temp_SectionTypeID, temp_SectionData);
                        }
                    }

                }

                // Clearing the buffer makes the next group start from an empty buffer.
                temp_TransferBuffer.Clear();
            }

            temp_TransferBuffer.Unlock();
            pellaNo.Manager.gtBufferManager.FreeBuffer(temp_TransferBuffer);
        }
    }

    private void LoadAll()
    {
        lock (saveLoadLock)
        {
            Dictionary<string, byte[]> raw_SaveGroups = new Dictionary<string, byte[]>();

            // load from local
            LoadLocal(ref raw_SaveGroups);

            // check to see that our local data is current
            long temp_LastBackup = long.Parse(PlayerPrefs.GetString("lastWebSave_string", "0"));
            bool useWebSave = false;
            // For example, a server date of 200 against a stored 150 discards the local groups and
            // tells LoadWeb so.
            if (NetworkManager.Instance.userInfo.m_User.dateLastUpdated > temp_LastBackup)
            {
                // web save is newer. Do not use local save.
                raw_SaveGroups.Clear();
                useWebSave = true;
            }

            // load from the server
            if (!StarGameManager.Instance.disableNetwork)
            {
                // With the network disabled, only the local groups are used, and only if they were
                // not discarded above.
                LoadWeb(ref raw_SaveGroups, useWebSave);
            }

            // process all the save groups back into raw data
            foreach (byte[] raw_SaveGroup in raw_SaveGroups.Values)
            {
                // A null group stops processing of every remaining group.
                if (raw_SaveGroup == null)
                    return;
    
                // This is the same array reference, so LoadDataArray overwrites the bytes held in
                // raw_SaveGroups.
                byte[] raw_SaveGroupData = raw_SaveGroup;

                PlayerSave.SaveGroup temp_SaveGroup =
                    (PlayerSave.SaveGroup)LoadDataArray(ref raw_SaveGroupData, typeof(PlayerSave.SaveGroup));

                if (temp_SaveGroup != null)
                {
                    for (int j = 0; j < temp_SaveGroup.sections.Count; ++j)
                    {
                        // The first section seen for a type ID is kept, and later ones are
                        // ignored.
                        if (!rawSaveData.ContainsKey(temp_SaveGroup.sections[j].typeId))
                        {
                            rawSaveData.Add(temp_SaveGroup.sections[j].typeId, temp_SaveGroup.sections[j].componentData);
                        }
                    }
                }
            }
        }
    }

    private void LoadLocal(ref Dictionary<string, byte[]> saveGroups)
    {
        lock (saveLoadLock)
        {
            // read each save group separately
            for (int i = 0; i < StarSaveManager.SaveGroups.groups.Count; i++)
            {
                // Missing files are skipped. Group names become the dictionary keys, so the order
                // in LoadAll follows the dictionary, not the group list.
                if (System.IO.File.Exists(savePath + StarSaveManager.SaveGroups.groups[i].SaveGroupName))
                {
                    // read the file into raw data
                    byte[] raw_SaveData = System.IO.File.ReadAllBytes(savePath + StarSaveManager.SaveGroups.groups[i].SaveGroupName);

                    // add it to our list of save groups
                    saveGroups.Add(StarSaveManager.SaveGroups.groups[i].SaveGroupName, raw_SaveData);
                }
            }
        }
    }

    private void LoadWeb(ref Dictionary<string, byte[]> saveGroups, bool updateNPC)
    {
        lock (saveLoadLock)
        {
            NetworkManager.Instance.userInfo.LoadUserObject(ref saveGroups, updateNPC);
        }
    }

    /// <summary>
    /// The steps are serialize, compress, then encrypt, and LoadDataArray must undo them in reverse
    /// order.
    /// </summary>
    public static void WriteDataArray(object protoObject, ref byte[] outputData)
    {
        byte[] serializedObjectArray;

        // serialize to raw data
        using (MemoryStream stream = new MemoryStream())
        {
            _playerSerializer.Serialize(stream, protoObject);
            serializedObjectArray = stream.ToArray();
        }
        

        // compress via GZip
        byte[] compressedData;
        using (MemoryStream compressedStream = new MemoryStream())
        {
            // The GZipStream is disposed before ToArray so its final compressed block is flushed
            // into compressedStream.
            using (var stream = new GZipStream(compressedStream, CompressionMode.Compress))
            {
                stream.Write(serializedObjectArray, 0, serializedObjectArray.Length);
            }

            compressedData = compressedStream.ToArray();
        }

        // encrypt the data
        byte[] encryptedData;

        using (MemoryStream encryptedStream = new MemoryStream())
        {
            // Disposing the CryptoStream writes the final block before encryptedStream is read.
            using (CryptoStream encrypt = new CryptoStream(encryptedStream, StarGameManager.Instance.tdes.CreateEncryptor(), CryptoStreamMode.Write))
            {
                encrypt.Write(compressedData, 0, compressedData.Length);
            }

            encryptedData = encryptedStream.ToArray();
        }
        outputData = encryptedData;
    }

    /// <summary>
    /// The input array is overwritten with decrypted bytes, which is why callers pass a copy when
    /// the original must survive.
    /// </summary>
    public static object LoadDataArray(ref byte[] compressedData, Type type)
    {
        byte[] decompressedData;

        // decrypt the data
        byte[] encryptedData;

        using (MemoryStream encryptedStream = new MemoryStream(compressedData))
        {
            using (CryptoStream decrypt = new CryptoStream(encryptedStream, StarGameManager.Instance.tdes.CreateDecryptor(), CryptoStreamMode.Read))
            {
                // A read may return part of the data: read until the stream ends, and keep only the decrypted bytes.
                int read = 0, count;
                // Decrypted bytes are written back into compressedData from index 0. Only the
                // first read bytes are copied out, because the rest of the array still holds
                // leftover input.
                while ((count = decrypt.Read(compressedData, read, compressedData.Length - read)) > 0)
                    read += count;
                encryptedData = new byte[read];
                Array.Copy(compressedData, encryptedData, read);
            }
        }

        // decompress
        using (MemoryStream decompressedStream = new MemoryStream(encryptedData))
        {
            using (var stream = new GZipStream(decompressedStream, CompressionMode.Decompress))
            {
                // Decompresses in 4096-byte chunks until Read returns 0, since the decompressed
                // size is not known in advance.
                const int size = 4096;
                byte[] buffer = new byte[size];
                using (MemoryStream memStream = new MemoryStream())
                {
                    int count = 0;
                    do
                    {
                        count = stream.Read(buffer, 0, size);
                        if (count > 0)
                        {
                            memStream.Write(buffer, 0, count);
                        }
                    } while (count > 0);

                    decompressedData = memStream.ToArray();
                }
            }
        }

        object deserializedObject;

        // deserialize it
        using (MemoryStream stream = new MemoryStream(decompressedData))
        {
            // Passing null as the existing instance makes the serializer build a new object of the
            // requested type.
            deserializedObject = _playerSerializer.Deserialize(stream, null, type);
        }

        return deserializedObject;
    }
}
