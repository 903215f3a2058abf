using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

using pellaNo.Manager;
using pellaNo.Objects;

namespace pellaNo.Serialization
  {
  /// <summary>
  /// Contains a serliziable object for storing in a binary file
  /// </summary>
  [XmlRoot ("SaveData")]
  public class gtSaveFile
    {
    public string SaveFile
      {
      get { return saveFile; }

      set { saveFile = value; }
      }

    public string SavePath
      {
      get { return savePath; }

      set { savePath = value; }
      }


    public int SaveSlotIndex
      {
      get { return saveSlotIndex; }

      set { saveSlotIndex = value; }
      }

    public ESaveMethod SaveMethod
      {
      get { return saveMethod; }

      set { saveMethod = value; }
      }

    public List<gtSerializeSection> SerializedList
      {
      get { return serializedList; }

      set { serializedList = value; }
      }


    // ------ Private Variables --------------------

    [XmlIgnore]
    private string saveFile;
    [XmlIgnore]
    private string savePath;

    [XmlIgnore]
    private int saveSlotIndex;

    // save method
    [XmlIgnore]
    private ESaveMethod saveMethod;

    /// <summary>
    /// A list of the serialized data.
    /// </summary>
    private List<gtSerializeSection> serializedList;
    }
  }
