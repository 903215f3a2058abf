/*
 * Loads one save payload from a local file, the web save list or player prefs into the shared
 * serialization buffer, then hands out its sections one at a time. Load reads the leading file
 * header, which gives the section count and the string table location, loads the string table, and
 * sets CurrSection to 0 and NumSections to that count. After that, each NextSection call
 * deserializes the next section from the buffer. Destroy releases the buffer and resets the string
 * table; the overload with an out parameter first passes a table built from the current one back
 * to the caller.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using UnityEngine;

using pellaNo.Manager;
using pellaNo.Objects;


namespace pellaNo.Serialization
  {
  /// <summary>
  /// To be used by the Serialization Manager to read in
  /// saved data from files.  Should you need to lock the save process -
  /// see <see cref="gtBufferManager.IsSerializationBufferBusy" />
  /// </summary>
  public class gtBinarySerializeReader : gtSerializeReader
    {
    // ------ Public Methods -------------------------

    public gtBinarySerializeReader ()
      {
      // The reader keeps this one table across loads; Destroy resets it instead of replacing it.
      stringTable = new gtStringTable ();
      }


    // ------ Public Static Methods ------------------------------

    /// <summary>
    /// Deserializes data into an object
    /// </summary>
    /// <param name="data"></param>
    /// <param name="startIndex"></param>
    /// <param name="size"></param>
    /// <returns></returns>
    public static object DeserializeObject (byte[] data, int startIndex, int size)
      {
      try
          {
          Environment.SetEnvironmentVariable ("MONO_REFLECTION_SERIALIZER", "yes");

          // Only size bytes starting at startIndex are read, so the array can hold other data
          // around the object.
          var memStream = new MemoryStream (data, startIndex, size);

          var binaryFmt = new BinaryFormatter ();
          var result = binaryFmt.Deserialize (memStream);

          return result;
          }
      catch (Exception e)
          {
          // Any failure, including malformed bytes, reaches the caller as a gtException that wraps
          // the original exception.
          throw new gtException ("Failed to deserialize object", e);
          }
      }


    // ------ Properties -----------------------------

    public gtBuffer Buffer
      {
      get { return buffer; }
      }

    public gtStringTable StringTable
      {
      get { return stringTable; }
      }


    // ------ Public Methods from gtSerializationReader -------------

    public override void Destroy ()
      {
      buffer.EndRead ();
      gtBufferManager.FreeBuffer (buffer);
      buffer = null;
      stringTable.Reset ();
      }

    public virtual void Destroy (out gtStringTable outStringTable)
      {
      buffer.EndRead ();
      gtBufferManager.FreeBuffer (buffer);
      buffer = null;
      // The manager keeps this new table after the reader's own table is reset, so sections can
      // still look up their strings once the load buffer is freed.
      outStringTable = new gtStringTable (stringTable);
      stringTable.Reset ();
      }


    public override BlErrorCode NextSection (out gtSerializeSection section)
      {
      if (CurrSection >= NumSections)
          {
          // Reading past the end gives a null section and kIndexOutOfBounds, and CurrSection stays
          // where it is.
          section = null;
          return BlErrorCode.kIndexOutOfBounds;
          }

      section = new gtSerializeSection ();
      var result = section.SerializeIn (buffer);

      // CurrSection advances even when SerializeIn fails, which is why the manager reports
      // CurrSection - 1 as the failing section.
      ++CurrSection;

      return result;
      }
    // ------ Public Methods from gtSerializationReader -------------

    public override BlErrorCode Load (gtSaveFile saveFile, string saveGroup)
      {
      var result = BlErrorCode.kSuccess;

      // Each of the three read helpers appends the decoded payload (decompressed if needed) into
      // this buffer.
      buffer = gtBufferManager.GetSerializationBuffer ();
      
      gtLogger.Log ("serialization", "Loading {0}", saveFile.SavePath);

      switch (saveFile.SaveMethod)
          {
          case ESaveMethod.kLocalFile:
              result = gtBinarySerializationManager.ReadLocalSaveFile (saveFile.SavePath, gtBinarySerializationManager.BlSerializeFileDataCode, gtBinarySerializationManager.BlSerializeFileVersion, buffer);
              break;

          case ESaveMethod.kWebServer:
              //We need to request the saveGroup from the server.
              result = gtBinarySerializationManager.ReadWebSave (saveGroup, gtBinarySerializationManager.BlSerializeFileDataCode, gtBinarySerializationManager.BlSerializeFileVersion, buffer);
              break;

          case ESaveMethod.kPlayerPref:
              result = gtBinarySerializationManager.ReadPlayerPrefSave (saveFile.SaveSlotIndex, gtBinarySerializationManager.BlSerializeFileDataCode, gtBinarySerializationManager.BlSerializeFileVersion, buffer);
              break;

          default:
              return result;
          }
      gtLogger.Log ("serialization", "Load complete with {0}", result);
      // check for success from loading
      if (result != BlErrorCode.kSuccess)
          {
          // A failed read still releases the buffer and clears the string table before the error
          // is returned.
          Destroy ();
          return result;
          }

      // The payload starts with the two-int header that the writer puts in front of the section
      // data.
      buffer.BeginRead ();

      // read the file header
      var fileHeader = new gtSerializeFileHeader ();
      fileHeader.SerializeIn (buffer);

      // A payload with no sections is treated as bad data; for example, NumSections 0 gives
      // kBadData and frees the buffer.
      if (fileHeader.NumSections < 1)
          {
          Destroy ();
          return BlErrorCode.kBadData;
          }

      // read the string table
      stringTable.SerializeIn (buffer, fileHeader.StringTableDataLoc);

      NumSections = fileHeader.NumSections;
      CurrSection = 0;

      return result;
      }


    // ------ Private Variables -------------

    private gtBuffer buffer;
    private gtStringTable stringTable;
    }
  }
