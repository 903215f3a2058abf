using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using pellaNo.IO;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.Utilities;

namespace pellaNo.Serialization
  {
  /// <summary>
  ///   Implementation of <see cref="gtSerializationManager" />
  /// </summary>
  public class gtBinarySerializationManager : gtSerializationManager
    {
    // ------ Variables -------------------------------

    public static readonly int BlSerializeFileDataCode = gtHelpers.FourCC ('B', 'L', 'S', 'Z');
    public static readonly int BlSerializeFileVersion = 3;


    /// <summary>
    /// Create a serializationManager and add it to the game object heirarchy.
    ///
    /// Normally you can just access this using SerializationManager::Instance.
    ///
    /// This can be called from the main thread only.
    /// </summary>
    /// <returns></returns>
    public static gtBinarySerializationManager CreateSerializationManager ()
      {
      var serManager = new GameObject ("serialization_manager", typeof (gtBinarySerializationManager));
      var ret = serManager.GetComponent<gtBinarySerializationManager> ();
      ret.managerInfo = new SerializationInfo ();
      return ret;
      }


    // ------ Public Methods --------------------------


    /// <summary>
    /// Read a localy saved data file into memory
    /// </summary>
    /// <param name="saveSlotIndex"></param>
    /// <param name="dataCode"></param>
    /// <param name="version"></param>
    /// <param name="buffer"></param>
    /// <returns></returns>
    public static BlErrorCode ReadPlayerPrefSave (int saveSlotIndex, int dataCode, int version, gtBuffer buffer)
      {
      return ReadPlayerPrefSave (saveSlotIndex, dataCode, version, 0, buffer);
      }


    /// <summary>
    /// Read a localy saved data file into memory
    /// </summary>
    /// <param name="saveSlotIndex"></param>
    /// <param name="dataCode"></param>
    /// <param name="version"></param>
    /// <returns></returns>
    public static BlErrorCode ReadPlayerPrefSave (int saveSlotIndex, int dataCode, int version, int timestamp, gtBuffer buffer)
      {
      string saveKey;

      if (saveSlotIndex <= 0)
          {
          saveKey = "save_data";
          }
      else
          {
          saveKey = string.Format ("save_data_{0}", saveSlotIndex);
          }

      // get the data
      byte[] bytes = null;
      var result = gtPlayerPrefs.ReadBytes (saveKey, out bytes);

      if (result != BlErrorCode.kSuccess)
          return result;

      gtBuffer loadBuffer = null;
      try
          {
          // load it into a buffer
          loadBuffer = gtBufferManager.GetPrimaryLoadBuffer ();
          loadBuffer.AppendData (bytes);
          loadBuffer.BeginRead ();

          // read and check the header
          var header = new SFileHeader ();
          result = header.Read (loadBuffer);

          if (result == BlErrorCode.kSuccess && header.dataCode != dataCode)
              result = gtLogger.LogError ("serialization", BlErrorCode.kBadDataCode);
          else if (result == BlErrorCode.kSuccess && header.version != version)
              result = gtLogger.LogError ("serialization", BlErrorCode.kBadVersion);
          else if (result == BlErrorCode.kSuccess && timestamp > 0 && header.timestamp != timestamp)
              result = gtLogger.LogError ("serialization", BlErrorCode.kBadTimestamp);

          if (result != BlErrorCode.kSuccess)
              {
              loadBuffer.EndRead ();
              gtBufferManager.FreeBuffer (loadBuffer);
              return result;
              }

          if (gtHelpers.GetBitState (header.fileFlag, ((int)EFileFlags.kCompressed)))
              {
              // compressed file - decompress first
              var uncompSize = loadBuffer.ReadInt32 ();
              var compData = loadBuffer.ReadBytes (header.fileSize);

              var uncompTarget = blCompression.Uncompress (compData, header.fileSize, uncompSize, ECompressionType.ZLib);

              buffer.AppendData (uncompTarget);
              }
          else
              {
              buffer.EnsureCapacity (header.fileSize);

              var readBytes = loadBuffer.ReadBytes (header.fileSize);

              buffer.AppendData (readBytes, 0, header.fileSize);
              }
          }
      catch (Exception e)
          {
          gtLogger.LogException (e);

          result = gtLogger.LogError ("serialization", BlErrorCode.kBadOperation);
          }
          
          
      if (loadBuffer != null)
          {
          loadBuffer.EndRead ();
          
          gtBufferManager.FreeBuffer (loadBuffer);
          }

      return result;
      }


    /// <summary>
    /// Writes data to a save
    /// </summary>
    /// <param name="saveSlotIndex"></param>
    /// <param name="buffer"></param>
    /// <param name="dataCode"></param>
    /// <param name="version"></param>
    /// <param name="compress"></param>
    /// <returns></returns>
    public static BlErrorCode WritePlayerPrefSave (int saveSlotIndex, gtBuffer buffer, int dataCode, int version, bool compress)
      {
      string saveKey;

      if (saveSlotIndex <= 0)
          {
          saveKey = "save_data";
          }
      else
          {
          saveKey = string.Format ("save_data_{0}", saveSlotIndex);
          }


      BlErrorCode result = BlErrorCode.kSuccess;
      gtBuffer wbuffer = null;

      try
          {
          // get a working buffer
          wbuffer = gtBufferManager.GetBufferFromPool ();

          // specify the header
          var header = new SFileHeader ();
          header.headerTag = gtFileManager.kBlUnityFileHeaderTag;
          header.dataCode = dataCode;
          header.version = version;
          header.timestamp = 0;
          header.fileFlag = 0;
          header.fileSize = buffer.Size;

          if (compress)
              {
              // compress the save
              var compressedData = blCompression.Compress (buffer, ECompressionType.ZLib);

              header.fileSize = compressedData.Length;
              header.fileFlag = (int)EFileFlags.kCompressed;

              header.Write (wbuffer);

              wbuffer.AppendValue (buffer.Size);
              wbuffer.AppendData (compressedData);
              }
          else
              {
              header.Write (wbuffer);
              wbuffer.AppendData (buffer.Data, 0, buffer.Size);
              }

          // save it to disk
          gtPlayerPrefs.SaveBytes (saveKey, wbuffer.Data);
          }
      catch (Exception e)
          {
          gtLogger.LogException (e);

          result = gtLogger.LogError ("serialization", BlErrorCode.kBadOperation);
          }

      if (wbuffer != null)
          gtBufferManager.FreeBuffer (wbuffer);

      return result;
      }

    /// <summary>
    /// Read a save file from the network
    /// </summary>
    /// <param name="buffer">Buffer to temporarily store the save file in</param>
    /// <param name="dataCode"></param>
    /// <param name="version"></param>
    /// <returns></returns>
    public static BlErrorCode ReadWebSave (string saveGroup, int dataCode, int version, gtBuffer buffer)
      {
      return ReadWebSave (saveGroup, dataCode, version, 0, buffer);
      }

    /// <summary>
    /// Read a save file from the network
    /// </summary>
    /// <param name="buffer">Buffer to temporarily store the save file in</param>
    /// <param name="dataCode"></param>
    /// <param name="version"></param>
    /// <param name="timestamp"></param>
    /// <returns></returns>
    public static BlErrorCode ReadWebSave (string saveGroup, int dataCode, int version, int timestamp, gtBuffer buffer)
      {
      // return if user info doesn't exist yet, or if it doesn't have any save files.
      if (NetworkManager.Instance == null || NetworkManager.Instance.userInfo.UserSaveInfo.Count == 0)
          {
          return BlErrorCode.kBadOperation;
          }
      //find the save file with the save group that we are looking for.
      for (int i = 0; i < NetworkManager.Instance.userInfo.UserSaveInfo.Count; i++)
          {
          if (NetworkManager.Instance.userInfo.UserSaveInfo [i].First != saveGroup)
              {
              continue;
              }
          var bytes = NetworkManager.Instance.userInfo.UserSaveInfo [i].Second;

          gtBuffer loadBuffer = null;
          BlErrorCode result;

          try
              {
              // load it into a buffer
              loadBuffer = gtBufferManager.GetPrimaryLoadBuffer ();
              loadBuffer.AppendData (bytes);
              loadBuffer.BeginRead ();

              // read and check the header
              var header = new SFileHeader ();
              result = header.Read (loadBuffer);

              if (result == BlErrorCode.kSuccess && header.dataCode != dataCode)
                  result = gtLogger.LogError ("serialization", BlErrorCode.kBadDataCode);
              else if (result == BlErrorCode.kSuccess && header.version != version)
                  result = gtLogger.LogError ("serialization", BlErrorCode.kBadVersion);
              else if (result == BlErrorCode.kSuccess && timestamp > 0 && header.timestamp != timestamp)
                  result = gtLogger.LogError ("serialization", BlErrorCode.kBadTimestamp);

              if (result != BlErrorCode.kSuccess)
                  {
                  loadBuffer.EndRead ();
                  gtBufferManager.FreeBuffer (loadBuffer);
                  return result;
                  }

              if (gtHelpers.GetBitState (header.fileFlag, ((int)EFileFlags.kCompressed)))
                  {
                  // compressed file - decompress first
                  var uncompSize = loadBuffer.ReadInt32 ();
                  var compData = loadBuffer.ReadBytes (header.fileSize);

                  var uncompTarget = blCompression.Uncompress (compData, header.fileSize, uncompSize, ECompressionType.ZLib);

                  buffer.AppendData (uncompTarget);
                  }
              else
                  {
                  buffer.EnsureCapacity (header.fileSize);

                  var readBytes = loadBuffer.ReadBytes (header.fileSize);

                  buffer.AppendData (readBytes, 0, header.fileSize);
                  }
              }
          catch (Exception e)
              {
              gtLogger.LogException (e);

              result = gtLogger.LogError ("serialization", BlErrorCode.kBadOperation);
              }


          if (loadBuffer != null)
              {
              loadBuffer.EndRead ();

              gtBufferManager.FreeBuffer (loadBuffer);
              }

          return result;
          }
      return BlErrorCode.kBadOperation;
      }


    /// <summary>
    /// Do a web save -- don't call this from the MainThread.
    /// </summary>
    /// <param name="buffer"></param>
    /// <param name="dataCode"></param>
    /// <param name="version"></param>
    /// <param name="compress">Compress the buffer contents?</param>
    /// <returns></returns>
    public static BlErrorCode WriteWebSaveFile (string SaveGroup, gtBuffer buffer, int dataCode, int version, bool compress = true)
      {
      BlErrorCode result = BlErrorCode.kSuccess;
      gtBuffer wbuffer = null;

      try
          {
          wbuffer = gtBufferManager.GetBufferFromPool ();

          // specify the header
          var header = new SFileHeader ();
          header.headerTag = gtFileManager.kBlUnityFileHeaderTag;

          header.dataCode = dataCode;
          header.version = version;
          header.timestamp = 0;
          header.fileFlag = 0;

          header.fileSize = buffer.Size;

          if (compress)
              {
              // compress the save
              var compressedData = blCompression.Compress (buffer, ECompressionType.ZLib);

              header.fileSize = compressedData.Length;
              header.fileFlag = (int)EFileFlags.kCompressed;

              header.Write (wbuffer);

              wbuffer.AppendValue (buffer.Size);
              wbuffer.AppendData (compressedData);
              }
          else
              {
              header.Write (wbuffer);
              wbuffer.AppendData (buffer.Data, 0, buffer.Size);
              }
          
          for (int i = 0; i < NetworkManager.Instance.userInfo.UserSaveInfo.Count; i++)
              {
              if (NetworkManager.Instance.userInfo.UserSaveInfo [i].First.Equals (SaveGroup))
                  {
                  NetworkManager.Instance.userInfo.UserSaveInfo [i].Second = (byte[])wbuffer.Data.Clone ();
                  }
              }
          }
      catch (Exception e)
          {
          gtLogger.LogException (e);

          result = gtLogger.LogError ("serialization", BlErrorCode.kBadOperation);
          }

      if (wbuffer != null)
          gtBufferManager.FreeBuffer (wbuffer);

      return result;
      }


    /// <summary>
    /// Uses your internal save file as the filename, in app.persistantDataPath
    /// </summary>
    /// <param name="dataCode"></param>
    /// <param name="version"></param>
    /// <param name="buffer"></param>
    /// <returns></returns>
    public static BlErrorCode ReadLocalSaveFile (string filePath, int dataCode, int version, gtBuffer buffer)
      {
      return ReadLocalSaveFile (filePath, dataCode, version, 0, buffer);
      }


    /// <summary>
    /// Read file from local file system
    /// </summary>
    /// <param name="filePath"></param>
    /// <param name="dataCode"></param>
    /// <param name="version"></param>
    /// <param name="timestamp"></param>
    /// <param name="buffer"></param>
    /// <returns></returns>
    public static BlErrorCode ReadLocalSaveFile (string filePath, int dataCode, int version, int timestamp, gtBuffer buffer)
      {
      // make sure it exists
      var fileInfo = new FileInfo (filePath);

      if (fileInfo == null || !fileInfo.Exists)
          return BlErrorCode.kFileNotFound;

      if (!File.Exists (filePath))
          gtLogger.LogWarning ("serialization", BlErrorCode.kFileNotFound);

      // open the file for reading and check the dataCode and version
      var f = new gtFileStream (filePath, FileMode.Open);

      if (!f.CanRead)
          {
          f.Close ();

          return gtLogger.LogError ("serialization", BlErrorCode.kReadFailed);
          }

      var r = new BinaryReader (f);

      // read and check the header
      var header = new SFileHeader ();
      header.Read (r);

      // verify header
      if (header.headerTag != gtFileManager.kBlUnityFileHeaderTag && (header.headerTag != gtFileManager.kBlFileHeaderTag))
          {
          f.Close ();

          return gtLogger.LogError ("serialization", BlErrorCode.kBadDataCode);
          }
          
          
      if (header.dataCode != dataCode)
          {
          gtLogger.LogError ("serialization", "Bad Data Code");
          
          f.Close ();
          
          return gtLogger.LogError ("serialization", BlErrorCode.kBadDataCode);
          }

      if (header.version != version)
          {
          gtLogger.LogError ("serialization", "Bad Version");
          
          f.Close ();
          
          return gtLogger.LogError ("serialization", BlErrorCode.kBadVersion);
          }

      if (timestamp > 0 && header.timestamp != timestamp)
          {
          gtLogger.LogError ("serialization", "Bad Timestamp");
          
          f.Close ();
          
          return gtLogger.LogError ("serialization", BlErrorCode.kBadTimestamp);
          }

      if (gtHelpers.GetBitState (header.fileFlag, ((int)EFileFlags.kCompressed)))
          {
          // compressed file - decompress first
          var uncompSize = r.ReadInt32 ();
          var compData = r.ReadBytes (header.fileSize);

          var uncompTarget = blCompression.Uncompress (compData, header.fileSize, uncompSize, ECompressionType.ZLib);

          buffer.AppendData (uncompTarget);
          }
      else
          {
          buffer.EnsureCapacity (header.fileSize);

          var readBytes = r.ReadBytes (header.fileSize);

          buffer.AppendData (readBytes, 0, header.fileSize);
          }

      f.Close ();

      return BlErrorCode.kSuccess;
      }


    /// <summary>
    /// Uses your internal save file as the filename, in app.persistantDataPath
    /// </summary>
    /// <param name="dataCode"></param>
    /// <param name="version"></param>
    /// <returns></returns>
    public static BlErrorCode WriteLocalSaveFile (string path, gtBuffer buffer, int dataCode, int version, bool compress = true)
      {
      if (path == null)
          {
          return BlErrorCode.kFileNotFound;
          }

      // write the save file
      var f = new gtFileStream (path, FileMode.Create);
      var w = new BinaryWriter (f);

      var header = new SFileHeader ();
      header.headerTag = gtFileManager.kBlUnityFileHeaderTag;
      header.dataCode = dataCode;
      header.version = version;
      header.timestamp = 0;

      header.fileFlag = 0;
      header.fileSize = buffer.Size;

      // check to compress
      if (compress)
          {
          // compress the save
          var compressedData = blCompression.Compress (buffer, ECompressionType.ZLib);

          header.fileFlag = (int)EFileFlags.kCompressed;
          header.fileSize = compressedData.Length;

          header.Write (w);

          w.Write (buffer.Size);

          w.Write (compressedData, 0, compressedData.Length);
          }
      else
          {
          header.Write (w);

          w.Write (buffer.Data, 0, buffer.Size);
          }

      f.Close ();

      return BlErrorCode.kSuccess;
      }


    // ------ Public Methods from gtSerializationManager --------------------------

    /// <summary>
    /// Do not use this to create serialization managers, use CreateSerializationManager
    /// instead. This will attach itself to the game object heirarchy, resulting in
    /// deletion of the object you create with this.
    /// </summary>
    /// <param name="saveFile"></param>
    /// <param name="maxSerializationSection"></param>
    /// <param name="saveSlotIndex"></param>
    /// <param name="saveMethod"></param>
    public override void Init (string saveFile, int maxSerializationSection, int saveSlotIndex, ESaveMethod saveMethod)
      {
      saveData = new gtSaveFile ();
      saveData.SaveSlotIndex = saveSlotIndex;
      saveData.SaveMethod = saveMethod;

      // change the save file - handles updating of full path
      ChangeSaveFile (saveFile);

      // set the serialized list
      saveData.SerializedList = new List<gtSerializeSection> ();

      writer = new gtBinarySerializeWriter ();
      reader = new gtBinarySerializeReader ();
      this.maxSerializationSection = maxSerializationSection;
      }

    /// <summary>
    /// Load a save file
    /// </summary>
    /// <param name="newSaveFile"></param>
    public void ChangeSaveFile (string newSaveFile)
      {
      saveData.SaveFile = newSaveFile;

      SetSavePath ();
      }


    /// <summary>
    /// Use a new slot location for saving. The save file must also be changed if
    /// the ESaveMethod is webserver or file.
    /// </summary>
    /// <param name="newSaveIndex"></param>
    public void ChangeSaveSlot (int newSaveIndex)
      {
      saveData.SaveSlotIndex = newSaveIndex;
      }


    /// <summary>
    /// Change the current <see cref="ESaveMethod" />
    /// </summary>
    /// <param name="newSaveMethod"></param>
    public void ChangeSaveMethod (ESaveMethod newSaveMethod)
      {
      saveData.SaveMethod = newSaveMethod;
      }


    /// <summary>
    /// Loads the sections of every save group of the current user.
    /// </summary>
    /// <returns></returns>
    public override BlErrorCode Load ()
      {
      BlErrorCode result = BlErrorCode.kSuccess;

      if (reader == null)
          {
          return gtLogger.LogError ("serialization", BlErrorCode.kBadData);
          }

      // load each save group
      for (int i = 0; i < NetworkManager.Instance.userInfo.UserSaveInfo.Count; i++)
          {
          result = reader.Load (saveData, NetworkManager.Instance.userInfo.UserSaveInfo [i].First);

          if (result == BlErrorCode.kSuccess)
              {
              // cleanup existing sections
              if (saveData.SerializedList == null)
                  {
                  saveData.SerializedList = new List<gtSerializeSection> ();
                  }

              while (reader.CurrSection < reader.NumSections)
                  {
                  gtSerializeSection outSection = null;
                  result = reader.NextSection (out outSection);

                  if (result != BlErrorCode.kSuccess)
                      {
                      if (outSection == null)
                          {
                          gtLogger.LogError ("serialization", "Failed to read serialization section {0} | Error: {1}", reader.CurrSection - 1, result);
                          }
                      else
                          {
                          gtLogger.LogError ("serialization", "Failed to process Section {0} | type: {1} | Error: {2}", reader.CurrSection - 1, outSection.TypeId, result);
                          }

                      break;
                      }
                  gtLogger.Log ("serialization", "Adding section {0} | {1} bytes", outSection.TypeId, outSection.DataSz);
                  saveData.SerializedList.Add (outSection);
                  }

              ((gtBinarySerializeReader)reader).Destroy (out stringTable);
              }
          }

      return result;
      }


    /// <summary>
    /// Starts a save of the registered gtSerializationSections, either on a
    /// separate thread for web saves or on the main thread for local saves.
    /// </summary>
    /// <returns></returns>
    public override BlErrorCode Save (bool forceMainThread)
      {
      if (writer == null)
          {
          return gtLogger.LogError ("serialization", BlErrorCode.kBadData);
          }

      if (enableSaveLogging)
          {
          gtLogger.Log ("serialization", "Starting Save");
          }
      if (gtBufferManager.IsSerializationBufferBusy ())
          {
          if (enableSaveLogging)
              {
              gtLogger.Log ("serialization", "Serialization busy");
              }

          return BlErrorCode.kSuccess;
          }

      // TEMP support only one save file
      writer.SaveFile = SaveFile;

      if (StarPlayerInfo.Instance.SyncProfile == false && StarGameManager.Instance.disableNetwork == false)
          {
          SaveFile.SaveMethod = ESaveMethod.kWebServer;

          // split up
          var splitSave = new System.Threading.Thread (DoSplitSaveWeb);
          splitSave.Start ();
          }
      else
          {
          // save on the main thread when the network is disabled
          if (StarGameManager.Instance.disableNetwork == true)
              {
              DoSave ();
              }
          }

      return BlErrorCode.kSuccess;
      }


    public override void RegisterSerializedData<T> (string typeID, string name, int version, out T outObject, VersionConflict<T> versionCb)
      {
      // Look for existing data first?
      var section = FindSection (typeID, name);

      if (section != null)
          {
          // update this in case we unregistered/reregistered
          section.TypeId = typeID;
          section.Name = name;

          // check for version mismatch
          if (section.Version != version)
              {
              outObject = null;

              if (versionCb != null)
                  {
                  var e = new gtSerializationEvent (ESerializationEvent_Type.VersionConflict, section, null);

                  versionCb (e, out outObject);
                  section.ObjectData = outObject;
                  }
              else
                  {
                  section.ObjectData = outObject = new T ();
                  }
              }
          else
              {
              // has the data for the return type indicated by T been serialized?
              var checkType = typeof(T);

              if (checkType == section.ObjectData.GetType ())
                  {
                  // actual types were the same
                  outObject = (T)section.ObjectData;
                  }
              else
                  {
                  // types weren't the same, but should be - probably a serialized struct
                  //
                  // WARNING - make sure no references are made when serializing structs.
                  // the "serialization" aspects write directly to memory, but return the
                  // type using System.Deserializer which doesn't use the same memory location.
                  //
                  // WARNING - if you get an exception, try serializing the other way around: IGtSerializable on struct,
                  // and implement SerializeOut and SerializeIn to use custom data. Don't use this for nested data.
                  if (checkType.IsAssignableFrom(typeof(IGtSerializable)) || typeof(IGtSerializable).IsAssignableFrom(checkType))
                      {
                      // check for interface - implies deserialize needs to have instance of type
                      // which implements the interface
                      var buffer = section.CreateBuffer (stringTable);
                      buffer.BeginRead ();

                      // populate it
                      section.ObjectData = new T ();
                      ((IGtSerializable)section.ObjectData).SerializeIn (buffer);

                      buffer.EndRead ();
                      gtBufferManager.FreeBuffer (buffer);

                      outObject = (T)section.ObjectData;
                      }
                  else
                      {
                      outObject = (T)section.CreateObject ();
                      }
                  }
              }
          }
      else
          {
          // create a new object
          outObject = new T ();

          // create a new section
          var newSection = new gtSerializeSection ();
          newSection.TypeId = typeID;
          newSection.TypeIdHash = gtHelpers.FourCC (newSection.TypeId);

          newSection.Name = name;
          newSection.NameHash = gtHelpers.Hash (name);

          newSection.Version = version;
          newSection.DataSz = 0;
          newSection.ObjectData = outObject;

          saveData.SerializedList.Add (newSection);
          }
      }


    /// <summary>
    /// Remove any and all registered type-ids from the serializer.
    /// </summary>
    /// <param name="typeID"></param>
    public override void UnregisterSerializedData (string typeID)
      {
      var isDone = false;

      // otherwise, need to rerun as collection has changed
      while (isDone == false)
          {
          // perfect run?
          isDone = true;

          // can't modify collection while looping it, even in a for-loop
          for (var i = 0; i < saveData.SerializedList.Count; i++)
              {
              if (saveData.SerializedList [i].TypeId != typeID)
                  continue;

              // need to rerun after modify collection
              isDone = false;

              saveData.SerializedList.RemoveAt (i);

              // reset
              break; // will cause re-run
              }
          }
      }


    public override void UnregisterSerializedData (string typeID, string name)
      {
      // can't modify collection while looping it, even in a for-loop
      for (var i = 0; i < saveData.SerializedList.Count; i++)
          {
          if (saveData.SerializedList [i].TypeId != typeID)
              continue;

          if (saveData.SerializedList [i].Name != name)
              continue;

          saveData.SerializedList.RemoveAt (i);
          break;
          }
      }


    // ------ Protected Methods from gtSerializationManager --------------------------

    protected override void OnAwake ()
      {
      // no config info provided, need to use Init() method manually
      if (managerInfo == null)
          return;

      // Set initial save methods
      useSaveThread = false;

      var saveMethod = ESaveMethod.kWebServer;

      if (StarGameManager.Instance.disableNetwork == true)
          saveMethod = ESaveMethod.kLocalFile;

      Init (managerInfo.SaveFile, managerInfo.MaxSections, managerInfo.SaveSlot, saveMethod);
      }


    protected override void WipeSaveLocal ()
      {
      // delete save locally
      switch (saveData.SaveMethod)
          {
          case ESaveMethod.kLocalFile:
              var savePath = saveData.SavePath;

              // delete it
              File.Delete (savePath);
              break;

          case ESaveMethod.kPlayerPref:
          case ESaveMethod.kWebServer:
              if (saveData.SaveSlotIndex <= 0)
                  {
                  PlayerPrefs.DeleteKey ("save_data");
                  }
              else
                  {
                  PlayerPrefs.DeleteKey (string.Format ("save_data_{0}", saveData.SaveSlotIndex));
                  }

              break;
          }
      }



    protected void DoSplitSaveWeb ()
      {
      }


    protected override BlErrorCode DoSave ()
      {
      SaveFile.SaveMethod = ESaveMethod.kLocalFile;

      // make a read-only view of the sections
      var serializedSections = saveData.SerializedList.AsReadOnly ();
      BlErrorCode result = BlErrorCode.kSuccess;

      lock (writer)
          {
          // start save
          result = writer.BeginWrite (maxSerializationSection, 0, saveData);

          // check to add any sections
          if (result == BlErrorCode.kSuccess)
              {
              for (int i = 0; i < serializedSections.Count && i < maxSerializationSection; i++)
                  {
                  // validate section
                  var section = serializedSections [i];

                  if (section == null || section.ObjectData == null)
                      continue;

                  // add each section to save buffer
                  try
                      {
                      if (enableSaveLogging)
                          {
                          gtLogger.Log ("serialization", "Saving section {0} | {1}", i, saveData.SerializedList [i].TypeId);
                          }
                      writer.AddSection (section);

                      if (enableSaveLogging)
                          {
                          gtLogger.Log ("serialization", "Section added | {0}bytes", saveData.SerializedList [i].DataSz);
                          }
                      }
                  catch (Exception e)
                      {
                      if (enableSaveLogging)
                          {
                          gtLogger.LogError ("serialization", "Failed to add section with {0}", e.Message);
                          }
                      HandleAddSectionExpection(e, section);
                      }
                  }

              result = writer.FinishSave ();
              }
          }

      return result;
      }

    /// <summary>
    /// Handles an exception while adding a section to the serialization buffer
    /// </summary>
    /// <param name="ex"></param>
    /// <param name="section"></param>
    protected virtual void HandleAddSectionExpection (Exception ex, gtSerializeSection section)
      {

      }

    protected override gtSerializeSection FindSection (string typeID, string name)
      {
      var typeHash = gtHelpers.FourCC (typeID);
      var nameHash = gtHelpers.Hash (name);

      for (int i = 0; i < saveData.SerializedList.Count; i++)
          {
          if (saveData.SerializedList [i].TypeIdHash != typeHash)
              continue;
          if (saveData.SerializedList [i].NameHash != nameHash)
              continue;

          return saveData.SerializedList [i];
          }

      return null;
      }


    // ------ Private Methods ---------------------------------

    void SetSavePath ()
      {
      saveData.SavePath = string.Format ("{0}/{1}", Application.persistentDataPath, saveData.SaveFile);
      }
    


    [Serializable]
    public class SerializationInfo
      {
      public int SaveSlot = 0;
      public string SaveFile = "default.sav";
      public int MaxSections = 10;
      public ESaveMethod SaveMethod = ESaveMethod.kLocalFile;
      }


    gtStringTable stringTable;
    /// <summary>
    /// Configuration used by OnAwake to initialise the manager.
    /// </summary>
    public gtBinarySerializationManager.SerializationInfo managerInfo;
    }
  }
