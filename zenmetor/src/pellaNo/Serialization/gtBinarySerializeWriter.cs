using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using UnityEngine;

using pellaNo.IO;
using pellaNo.Manager;
using pellaNo.Objects;


namespace pellaNo.Serialization
  {
  /// <summary>
  /// To be used by the Serialization Manager to write out
  /// memory data to files.  Should you need to lock the save process -
  /// see <see cref="gtBufferManager.IsSerializationBufferBusy" />
  /// </summary>
  public class gtBinarySerializeWriter : gtSerializeWriter
    {
    // ------ Public Methods ------------------------

    public gtBinarySerializeWriter ()
      {
      stringTable = new gtStringTable ();
      }


    // ------ Public Static Methods ------------------------------

    /// <summary>
    /// Serializes objects out to a byte array
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static byte[] SerializeObject (object obj)
      {
      try
          {
          Environment.SetEnvironmentVariable ("MONO_REFLECTION_SERIALIZER", "yes");

          var memStream = new MemoryStream ();

          var binaryFmt = new BinaryFormatter ();
          binaryFmt.Serialize (memStream, obj);

          var data = memStream.ToArray ();

          return data;
          }
      catch (Exception e)
          {
          throw new gtException ("Failed to serialize object " + obj, e);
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


    // ------ Public Methods from gtSerializationWriter --------------

    public override BlErrorCode BeginWrite (int maxSections, int maxStringChars, gtSaveFile saveFile)
      {
      // lock the buffer for serialization
      if (gtBufferManager.IsSerializationBufferBusy ())
          {
          return BlErrorCode.kBufferBusy;
          }

      if (saveFile == null)
          return BlErrorCode.kEndOfFile;

      SaveFile = saveFile;

      // setup the max sections to use
      MaxSections = maxSections;
      if (MaxSections <= -1)
          MaxSections = saveFile.SerializedList.Count;

      // start the string table fresh
      stringTable.Reset ();

      NumSections = 0;

      // get the main serialization buffer
      buffer = gtBufferManager.GetSerializationBuffer ();

      //connect the string table to the buffer - so we can save the strings to the buffer
      buffer.StringTable = stringTable;

      return BlErrorCode.kSuccess;
      }


    public override BlErrorCode AddSection (gtSerializeSection section)
      {
      var err = section.SerializeOut (buffer);

      if (err != BlErrorCode.kBadSerializeSection)
          {
          ++NumSections;
          }

      return err;
      }

    public override BlErrorCode FinishSave (string SaveGroup = "")
      {
      var result = BlErrorCode.kSuccess;

      // setup the file header with the offset int - the header itself is two ints
      gtSerializeFileHeader fileHeader = new gtSerializeFileHeader ();
      fileHeader.NumSections = NumSections;
      fileHeader.StringTableDataLoc = 8 + buffer.Size;

      // write the header to the buffer
      gtBuffer final = gtBufferManager.GetBufferFromPool ();
      fileHeader.SerializeOut (final);

      // move the data over to the file
      final.AppendData (buffer.Data, buffer.Size);

      // move the string table into the buffer - always do this AFTER all sections have been serialized out
      stringTable.SerializeOut (final);
      // now we have all relevant data in the buffer
      // depending on the save method, we need to write it to a file or store it in the server
      switch (SaveFile.SaveMethod)
          {
          case ESaveMethod.kLocalFile:
              // write to file
              result = gtBinarySerializationManager.WriteLocalSaveFile (SaveFile.SavePath, final, gtBinarySerializationManager.BlSerializeFileDataCode, gtBinarySerializationManager.BlSerializeFileVersion);
              break;

          case ESaveMethod.kWebServer:
              // save to network server
              result = gtBinarySerializationManager.WriteWebSaveFile (SaveGroup, final, gtBinarySerializationManager.BlSerializeFileDataCode, gtBinarySerializationManager.BlSerializeFileVersion);
              break;

          case ESaveMethod.kPlayerPref:
              // write to player prefs
              result = gtBinarySerializationManager.WritePlayerPrefSave (SaveFile.SaveSlotIndex, final, gtBinarySerializationManager.BlSerializeFileDataCode, gtBinarySerializationManager.BlSerializeFileVersion, true);
              break;

          default:
              return result;
          }
      buffer.Unlock ();

      gtBufferManager.FreeBuffer (final);

      gtBufferManager.FreeBuffer (buffer);

      return result;
      }


    // ------ Private Variables -------------

    private gtBuffer buffer;
    private gtStringTable stringTable;
    }
  }
