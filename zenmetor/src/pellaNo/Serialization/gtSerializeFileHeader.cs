/*
 * Holds the two-int prefix of a serialized save payload: the section count and the byte offset of
 * the string table. SerializeOut and SerializeIn handle the fields in the same order, so both must
 * change together. The writer sets the offset to 8 plus the section data size; for example, 100
 * bytes of sections gives 108.
 */
using UnityEngine;

using pellaNo.IO;
using pellaNo.Objects;

namespace pellaNo.Serialization
  {
  /// <summary>
  /// The header used when writing save sections
  /// </summary>
  [System.Serializable]
  public class gtSerializeFileHeader : IGtSerializable
    {
    // ------ Properties -------------------

    public int NumSections
      {
      get { return numSections; }

      set { numSections = value; }
      }

    public int StringTableDataLoc
        {
        get { return stringTableDataLoc; }

        set { stringTableDataLoc = value; }
        }


    // ------ Public Methods ---------------

    public BlErrorCode SerializeOut (gtBuffer buffer)
      {
      buffer.AppendValue (numSections);
      buffer.AppendValue (stringTableDataLoc);

      return BlErrorCode.kSuccess;
      }

    public BlErrorCode SerializeIn (gtBuffer buffer)
      {
      // No checks are made here; the reader rejects a section count below 1.
      numSections = buffer.ReadInt32 ();
      stringTableDataLoc = buffer.ReadInt32 ();

      return BlErrorCode.kSuccess;
      }


    // ------ Private Variables -------------

    private int numSections;
    private int stringTableDataLoc;
    }
  }
