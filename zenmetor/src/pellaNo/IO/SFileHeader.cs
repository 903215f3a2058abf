using System;
using System.IO;
using pellaNo.Objects;
using pellaNo.Manager;

namespace pellaNo.IO
{
	//######################################################################
	// CLASS - SFileHeader

	//!	Header of Jalvaro File
	/*!	
		SFileHeader holds information about the data of a jalvaro file. Used when loading and saving
		the jalvaro in binary format.
	*/

	public class SFileHeader
	{
		#region fields
		// File ID tag
		public string headerTag = String.Empty;
		// Our internal data code for what type of data, synonymous to our old file format
		public int dataCode;
		// The file version
		public int version;
		// Total file size in bytes
		public int fileSize;
		// A big bitflag for various information, usually we post-process the files differently per game
		public int fileFlag;
		// Unix timestamp of when the file was created
		public int timestamp;
		#endregion

		#region Public Methods
		/**
		* Write the header a standard binary writer.
		* @param writer	BinaryWriter to write to
		*/
		public void Write(BinaryWriter writer)
		{
			writer.Write(headerTag[0]);
			writer.Write(headerTag[1]);
			writer.Write(headerTag[2]);
			writer.Write(headerTag[3]);
			writer.Write(dataCode);
			writer.Write(version);
			writer.Write(fileSize);
			writer.Write(fileFlag);
			writer.Write(timestamp);
		}

		/**
		* Read the header from a standard binary reader.
		* @param reader	BinaryReader to read from
		*/
		public BlErrorCode Read(BinaryReader reader)
		{
			headerTag = new string(reader.ReadChars(4));

			switch(headerTag)
			{
				case gtFileManager.kBlUnityFileHeaderTag:
				{
					dataCode = reader.ReadInt32();
					version = reader.ReadInt32();
					fileSize = reader.ReadInt32();
					fileFlag = reader.ReadInt32();
					timestamp = reader.ReadInt32();
				}
				break;
				case gtFileManager.kBlFileHeaderTag:
				{
					// Emscripten is 8 bytes wide, unlike second group of 8 byte offset (0x8), use lower 4
					dataCode = reader.ReadInt32();
					version = reader.ReadInt32();
					
					reader.ReadInt32();
					fileSize = reader.ReadInt32();
					fileFlag = reader.ReadInt32();
					
					// nm_misc, launcher_name
					reader.ReadBytes(0x10);
					timestamp = reader.ReadInt32();
				}
				break;
				default:
					// Not a Jalvaro Level we recognize
					return BlErrorCode.kNotBlFile;
			}
			return BlErrorCode.kSuccess;
		}

		/**
		* Read the header from a gtBuffer
		* @param buffer	gtBuffer to read from
		*/
		public BlErrorCode Read(gtBuffer buffer)
		{
			headerTag = buffer.ReadString(4);

			switch(headerTag)
			{
				case gtFileManager.kBlUnityFileHeaderTag:
				{
					dataCode = buffer.ReadInt32();
					version = buffer.ReadInt32();
					fileSize = buffer.ReadInt32();
					fileFlag = buffer.ReadInt32();
					timestamp = buffer.ReadInt32();
				}
				break;
				case gtFileManager.kBlFileHeaderTag:
				{
					// Emscripten is 8 bytes wide, unlike second group of 8 byte offset (0x8), use lower 4
					dataCode = buffer.ReadInt32();
					version = buffer.ReadInt32();
					
					buffer.Increment(4);
					fileSize = buffer.ReadInt32();
					fileFlag = buffer.ReadInt32();
					
					// nm_misc, launcher_name
					buffer.Increment(0x10);
					timestamp = buffer.ReadInt32();
				}
				break;
				default:
					// Not a Jalvaro Level we recognize
					return BlErrorCode.kNotBlFile;
			}
			return BlErrorCode.kSuccess;
		}

		/**
		* Write the header to a gtBuffer
		* @param buffer	gtBuffer to write to
		*/
		public void Write(gtBuffer buffer)
		{
			buffer.AppendValue(headerTag);
			buffer.AppendValue(dataCode);
			buffer.AppendValue(version);
			buffer.AppendValue(fileSize);
			buffer.AppendValue(fileFlag);
			buffer.AppendValue(timestamp);
		}
		#endregion
	}
}//namespace pellaNo
