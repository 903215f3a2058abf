using System;
using System.IO;
using System.Text;

using UnityEngine;

using pellaNo.Localization;
using pellaNo.Serialization;
using pellaNo.Utilities;

namespace pellaNo
{
	//##summary A General purpose data container and utility class
	//##remarks This class is useful for passing common BL data structures between Client/Server
	//			   as well as being able to be used to serialize and deserialize Objects
	public class gtBuffer
	{
		/// <summary>
		/// Gets the data buffer.
		/// </summary>
		/// <description> This will get the internal byte array buffer.</returns>	
		public byte[] Data
		{
			get { return bufferData; }
		}
		
		/// <summary>
		/// Gets the buffer size.
		/// </summary>
		/// <description> This will get the current overall size of the internal buffer.</returns>
		public int Size
		{
			get { return bufferSize; }
		}
		
		/// <summary>
		/// Gets the buffer index.
		/// </summary>
		/// <description> This will get the current index of the internal buffer.</returns>
		public int Index
		{
			get { return currentIndex; }
		}
		
		/// <summary>
		/// Gets or sets the name of the buffer.
		/// </summary>
		/// <description>This is useful for debugging where a buffer is used so that it is easier to trace issues.</returns>
		public String FileName
		{
			get { return fileName; }
			set { fileName = value; }
		}
		
		public BlErrorCode lastError;	//## member This is the last error code set if an error occurred during reading/writing to the buffer.

		public gtBuffer()
		{
			bufferData = null;
			bufferCapacity = 0;
			bufferSize = 0;
			currentIndex = 0;
			bufferState = EBufferState.kClosed;
		}

		//## CONSTRUCTOR Used to create a new raw buffe with specific data
		//## PARAM data byte array to be set to internalt buffer
		public gtBuffer(byte[] data)
		{
			bufferData = data;
			bufferCapacity = data.Length;
			bufferSize = data.Length;
			currentIndex = 0;
			bufferState = EBufferState.kClosed;
		}
		
		//## CONSTRUCTOR Used to create a new Unmanaged buffer with a specific starting capacity
		//## PARAM capacity starting capacity
		public gtBuffer(int capacity, bool lockedSize = false)
		{
			if (gtHelpers.GetIs2xDevice())
			{
				capacity *= 2;	
			}

			bufferData = new byte[capacity < 1 ? 1 : capacity];
			bufferCapacity = capacity < 1 ? 1 : capacity;
			bufferSize = 0;
			currentIndex = 0;
			bufferState = EBufferState.kClosed;
			isLockedSize = lockedSize;
		}
		
		/// <summary>
		///   Copy src array to dst array.
		/// </summary>
		/// <param name="src">The source Array.</param>
		/// <param name="srcOffset">Start index to begin copy from</param>
		/// <param name="dst">The destination Array.</param>
		/// <param name="dstOffset">Start index to write to in dst.</param>
		/// <param name="size">Number of bytes to copy.</param>
		
		public static void MemoryCopy(Array src, int srcOffset, Array dst, int dstOffset, int size)
		{
			//This handles multi-dimensional arrays as well
			Buffer.BlockCopy(src, srcOffset, dst, dstOffset, size);
		}
		
		/// <summary>
		///   Copy buffer to another with a specific sizer.
		/// </summary>
		/// <param name="src">The source buffer.</param>
		/// <param name="dst">The destination buffer.</param>
		/// <param name="size">Number of bytes to copy. If size is less than 1, all data is copied.</param>
		/// <returns>A flag code describing the success or failure of the copy operation</returns>

		public static BlErrorCode CopyBuffer(gtBuffer src, gtBuffer dst, int size)
		{
			int startPos = src.currentIndex;
			if (size < 1)
			{
				size = src.bufferSize;
				startPos = 0;
			}
			
			if (startPos + size > src.bufferSize)
			{
				return gtLogger.LogError("pellaNo", BlErrorCode.kEndOfFile);
			}
			
			dst.AppendData(src.bufferData, startPos, size);
			return BlErrorCode.kSuccess;
		}
		
		/// <summary>
		///   Read 4 bytes from the passed byte buffer and converts
		///   them to an Integer.
		/// </summary>
		/// <param name="data">The byte buffer to read from.</param>
		/// <param name="index">The index to start reading from.</param>
		/// <returns>An Integer containing the integer</returns>
		
		public static int ReadInt(byte[] data, int index)
		{
			return BitConverter.ToInt32(data, index);
		}
		
		/// <summary>
		///   Read 4 bytes from the passed byte buffer and converts
		///   them to a boolean.
		/// </summary>
		/// <param name="data">The byte buffer to read from.</param>
		/// <param name="index">The index to start reading from.</param>
		/// <returns>An boolean containing the boolean</returns>
		public static bool ReadBlBool(byte[] data, int index)
		{
			bool result = false;
			int val = BitConverter.ToInt32(data, index);
			if(val != 0)
				result = true;
			return result;
		}
		
		/// <summary>
		///   Read 4 bytes from the passed byte buffer and converts
		///   them to a float.
		/// </summary>
		/// <param name="data">The byte buffer to read from.</param>
		/// <param name="index">The index to start reading from.</param>
		/// <returns>A float containing the float</returns>
		
		public static float ReadFloat(byte[] data, int index)
		{
			return BitConverter.ToSingle(data, index);
		}
		
		/// <summary>
		///   Read 4 bytes from the passed byte buffer and converts
		///   them to a Unity Color.
		/// </summary>
		/// <param name="data">The byte buffer to read from.</param>
		/// <param name="index">The index to start reading from.</param>
		/// <returns>A Unity Color containing the colour</returns>
		
		public static Color ReadBlColour(byte[] data, int index)
		{
			UInt32 hexValue = BitConverter.ToUInt32(data, index);
			return gtHelpers.blColourToUnityColour(hexValue);
		}

		/// <summary>
		///   Reads a serialized object from the buffer and returns a deserialized version of it
		/// </summary>
		/// <param name="data">The byte buffer to read from.</param>
		/// <param name="startIndex">The byte index to being reading at</param>
		/// <param name="size">The length of the object within the buffer in bytes</param>
		/// <returns>The deserialized object</returns>
		
		public static object ReadAsObject(byte[] data, int startIndex, int size)
		{
			if (size <= 0) {return null;}
			return gtBinarySerializeReader.DeserializeObject(data, startIndex, size);
		}
		
		//## Initialise this buffer to a specified size
		//## PARAM size byte array capacity
		public void Init(int size)
		{
			if (bufferData != null)
			{
				return;
			}
			
			bufferData = new byte[size];
			bufferCapacity = size;
		}
		
		/// <summary>
		///  Add capacity to current buffer.
		/// </summary>
		/// <param name="newSize">The required capacity.</param>
		/// <description>The specified amount of bytes to be available to write data</returns>
		/// <returns>A flag code describing the success or failure of the backpool resize operation</returns>
		public BlErrorCode EnsureCapacity(int newSize)
		{
			if (bufferCapacity >= newSize)
			{
				return BlErrorCode.kSuccess;
			}

			if (isLockedSize)
			{
				return gtLogger.LogError("pellaNo", BlErrorCode.kOutOfSpace);
			}
			
			//Offsite to a new buffer
			int cap = newSize;
			byte[] buf = new byte[cap];
			if (bufferData != null)
			{
				MemoryCopy(bufferData, 0, buf, 0, bufferCapacity);
			}
			bufferData = buf;
			bufferCapacity = cap;
			return BlErrorCode.kSuccess;
		}
		
		/// <summary>
		///  Clears a specified amount of data from the start of the buffer.
		/// </summary>
		/// <param name="size">The amount of bytes to clear.</param>
		/// <description>Data will be shifted from the start of the buffer forward</returns>
		public void ClearData(int size)
		{
			int rem = bufferSize - size;
			if (rem < 1)
			{
				Clear();
				return;
			}
			
			//Copy the remaining data
			byte[] data = new byte[rem];
			MemoryCopy(bufferData, size > 0 ? size : 0, data, 0, data.Length);
			Clear();
			AppendData(data);
		}
		
		/// <summary>
		///  Clear the contents of this buffer, memory is not completely released.
		/// </summary>
		public void Clear()
		{
			if (bufferData != null)
			{
				Array.Clear(bufferData, 0, bufferCapacity);
			}
			bufferSize = 0;
			currentIndex = 0;
			bufferState = EBufferState.kClosed;
			stringTable = null;
			lastError = BlErrorCode.kSuccess;
		}
		
		/// <summary>
		///  This will allow future gtBufferManager.GetBuffer calls access to this buffer
		/// </summary>
		public void Unlock()
		{
			isBusy = false;
		}
		
		/// <summary>
		///  This will prevent future gtBufferManager.GetBuffer calls from accessing this buffer
		/// </summary>
		public void Lock()
		{
			isBusy = true;
		}
		
		/// <summary>
		///  Appends a buffer to this buffer instance.
		/// </summary>
		/// <param name="source">The source buffer.</param>
		public void AppendBuffer(gtBuffer source)
		{
			AppendData(source.Data, 0, source.Size);
		}
		
		/// <summary>
		///  Appends a byte array of data to this buffer.
		/// </summary>
		/// <param name="data">The data.</param>
		public void AppendData(byte[] data)
		{
			if (data == null)
			{
				return;
			}
			
			AppendData(data, 0, data.Length);
		}
		
		/// <summary>
		///  Appends a byte array of data to this buffer.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <param name="size">The length of data to be appended</param>
		public void AppendData(byte[] data, int size)
		{
			AppendData(data, 0, size);
		}
		
		/// <summary>
		///  Appends a byte array of data to this buffer at the specified start index.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <param name="size">The length of data to be appended</param>
		/// <param name="startIndex">The index of the internal array to begin copy from</param>
		public void AppendData(byte[] data, int startIndex, int size)
		{
			if (data == null || size <= 0)
			{
				return;
			}
			
			BlErrorCode code = EnsureCapacity(bufferSize + size);
			if (code != BlErrorCode.kSuccess)
			{
				lastError = code;
				return;
			}
			
			MemoryCopy(data, startIndex, bufferData, bufferSize, size);
			bufferSize += size;
		}

		/// <summary>
		///  Appends a byte array of data to this buffer at the specified start index.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <param name="size">The length of data to be appended</param>
		/// <param name="startIndex">The index of the internal array to begin copy from</param>
		public void AppendData(byte[] data, int startIndex, int destIndex, int size)
		{
			if (data == null || size <= 0)
			{
				return;
			}
			
			BlErrorCode code = EnsureCapacity(Math.Max(bufferSize, destIndex + size));
			if (code != BlErrorCode.kSuccess)
			{
				lastError = code;
				return;
			}
			
			MemoryCopy(data, startIndex, bufferData, destIndex, size);
			bufferSize = Math.Max(bufferSize, destIndex + size);
		}
		
		public void AppendValue(int value)
		{
			Byte[] bytes = BitConverter.GetBytes(value);
			AppendData(bytes);
		}
		
		public void AppendValue(UInt32 value)
		{
			Byte[] bytes = BitConverter.GetBytes(value);
			AppendData(bytes);
		}
		
		public void AppendValue(double value)
		{
			Byte[] bytes = BitConverter.GetBytes(value);
			AppendData(bytes);
		}

        public void AppendValue(float value)
        {
            Byte[] bytes = BitConverter.GetBytes(value);
            AppendData(bytes);
        }
		
		public void AppendValue(bool value, bool useBlBool = true)
		{
			Byte[] bytes = null;
			if(useBlBool == true)
			{
				int val = value == true ? 1 : 0;
				bytes = BitConverter.GetBytes(val);
			}
			else
			{
				bytes = BitConverter.GetBytes(value);
			}
			AppendData(bytes);
		}
		
		public void AppendValue(string value, int requiredSize = -1)
		{
			if (value == null)
			{
				//Write empty string to satisfy required size
				if (requiredSize != -1)
				{
					AppendValue(new String('\0', requiredSize));
				}
				return;
			}
			
			//We want to pad to the required size
			if (requiredSize != -1 && value.Length < requiredSize)
			{
				int strLen = value.Length;
				for (int i = strLen; i < requiredSize; ++i)
				{
					value += '\0';
				}
			}
			
			//The destination ecoding
			System.Text.Encoding destEncoding = System.Text.Encoding.ASCII;
			//The soruce encoding
			System.Text.Encoding origEncoding = System.Text.Encoding.Unicode;
			var originalBytes = origEncoding.GetBytes(value);
			var convertedBytes = System.Text.Encoding.Convert(origEncoding, destEncoding, originalBytes);
			AppendData(convertedBytes);
		}
		
		public void AppendValue(Color value, bool useBlColour = true)
		{
			if (useBlColour)
			{
				EnsureCapacity(bufferSize + 4);
				
				Byte[] bytes = BitConverter.GetBytes(gtHelpers.UnityColourToBlColour(value));
				AppendData(bytes);
			}
			else
			{
				EnsureCapacity(bufferSize + 16);
				
				AppendData(BitConverter.GetBytes(value.r));
				AppendData(BitConverter.GetBytes(value.g));
				AppendData(BitConverter.GetBytes(value.b));
				AppendData(BitConverter.GetBytes(value.a));
			}
		}
		
		public void AppendValue(Vector2 value)
		{
			EnsureCapacity(bufferSize + 8);
			
			AppendData(BitConverter.GetBytes(value.x));
			AppendData(BitConverter.GetBytes(value.y));
		}
		
		public void AppendValue(char[] value)
		{
			//The destination ecoding
			System.Text.Encoding destEncoding = System.Text.Encoding.ASCII;
			//The soruce encoding
			System.Text.Encoding origEncoding = System.Text.Encoding.Unicode;
			var originalBytes = origEncoding.GetBytes(value);
			var convertedBytes = System.Text.Encoding.Convert(origEncoding, destEncoding, originalBytes);
			AppendData(convertedBytes);
		}
		
		public void AppendValue(char value)
		{
			Byte[] bytes = BitConverter.GetBytes(value);
			AppendData(bytes);
		}
		
		public void AppendValue(IGtSerializable value)
		{
			try
			{
				value.SerializeOut(this);
			}
			catch (Exception e)
			{
				gtLogger.LogError("pellaNo", "Failed to append IGtSerializable object");
				throw e;
			}
		}

		//## Serializes and writes a .Net object into this buffer, use GetReadObject to reconstruct
		//## PARAM obj Valid .Net serializable object
		//## RETURN the length of the serialized object within the buffer in bytes
		public int AppendObject(object obj)
		{
			byte[] objData = null;
			try
			{
				objData = gtBinarySerializeWriter.SerializeObject(obj);
			}
			catch (Exception e)
			{
				gtLogger.LogError("pellaNo", "Failed to append object using .Net");
				throw new pellaNo.Objects.gtException("Failed to serialize object " + obj.ToString(), e);
			}
			int length = objData.Length;
			AppendData(BitConverter.GetBytes(length));
			AppendData(objData, length);
			return length;
		}
		
		//## Move the internal buffer index to the specified location and prepare for reading
		//## PARAM startIndex Internal buffer index to begin reading from
		public void BeginRead(int startIndex)
		{
			if (bufferState == EBufferState.kRead)
			{
				return;
			}
			
			currentIndex = startIndex;
			bufferState = EBufferState.kRead;
		}
		
		//## Move the internal buffer index to the starting position and prepare for reading
		public void BeginRead()
		{
			BeginRead(0);
		}
		
		//## End read operations, the internal buffer index is reset to the start
		//## RETURN any error code set, pass to gtBufferManager.PutBuffer if you don't check
		public BlErrorCode EndRead()
		{
			BlErrorCode code = lastError;
			lastError = BlErrorCode.kSuccess;
			currentIndex = 0;
			bufferState = EBufferState.kClosed;
			Unlock();
			return code;
		}
		
		//## Move the internal buffer index forward a specified amount
		//## PARAM amount Amount of bytes to skip
		public void Increment(int amount)
		{
			if (CanRead(amount))
			{
				MoveReadCursor(amount);
			}
		}

		//## Read the contents of this buffer formatted as a Unity String at the current location
		//## RETURN The read string
		public virtual String ReadUnityString()
		{
			Int32 size = ReadInt32();
			byte[] rawBytes = ReadBytes(size);
			if (rawBytes == null)
			{
				return null;
			}
			return System.Text.Encoding.UTF8.GetString(rawBytes);
		}
		
		//## Read the contents of this buffer as a String of a specific size at the internal buffer index.
		//## RETURN The read string
		public virtual String ReadString(int size)
		{
			if (!CanRead(size))
			{
				return null;
			}
			
			//copy the read data to a temp buffer to prepare to convert strings
			byte[] tempBytes = new byte[size];
			MemoryCopy(bufferData, currentIndex, tempBytes, 0, size);
			//We are converting to unicode (16 bit) 
			//so need twice the amount of memory to convert it (or it breaks).
			int arraySize = size * 2;
			byte[] newBytes = new byte[arraySize];
			char[] chars = new char[size];
			//Convert the bytes to UTF16 (encoded as unicode)
			newBytes = Encoding.Convert(Encoding.ASCII, Encoding.Unicode, tempBytes);
			//MemoryCopy from our converted byte array to a char array, which the
			//String class will prefer.
			MemoryCopy(newBytes, 0, chars, 0, arraySize);
			MoveReadCursor(size);
			return new String(chars);
		}

		//## Read the contents of this buffer as a char array of a specific size at the internal buffer index.
		//## RETURN The read char array
		public virtual char[] ReadCharArray(int size)
		{
			if (!CanRead(size))
			{
				return null;
			}

			//copy the read data to a temp buffer to prepare to convert strings
			byte[] tempBytes = new byte[size];
			MemoryCopy(bufferData, currentIndex, tempBytes, 0, size);
			//We are converting to unicode (16 bit) 
			//so need twice the amount of memory to convert it (or it breaks).
			int arraySize = size * 2;
			byte[] newBytes = new byte[arraySize];
			char[] chars = new char[size];
			//Convert the bytes to UTF16 (encoded as unicode)
			newBytes = Encoding.Convert(Encoding.ASCII, Encoding.Unicode, tempBytes);
			//MemoryCopy from our converted byte array to a char array, which the
			//String class will prefer.
			MemoryCopy(newBytes, 0, chars, 0, arraySize);
			MoveReadCursor(size);
			return chars;
		}

		public String GetStringFromTable()
		{
			if (stringTable == null)
			{
				return null;
			}
			
			Int32 index = ReadInt32();
			return stringTable.RemapString(index);
		} 
		
		public virtual Int16 ReadInt16()
		{
			if (!CanRead(sizeof(Int16)))
			{
				return 0;
			}
			
			Int16 val = BitConverter.ToInt16(bufferData, currentIndex);
			MoveReadCursor(sizeof(Int16));
			return val;
		}
		
		//## Read 4 bytes of the internal buffer data and converts it to an Int32 value
		//## RETURN the Int32 value from the buffer
		public virtual Int32 ReadInt32()
		{
			if (!CanRead(sizeof(Int32)))
			{
				return 0;
			}
			
			Int32 val = BitConverter.ToInt32(bufferData, currentIndex);
			MoveReadCursor(sizeof(Int32));
			return val;
		}
		
		public virtual Int64 ReadInt64()
		{
			if (!CanRead(sizeof(Int64)))
			{
				return 0;
			}
			
			Int64 val = BitConverter.ToInt64(bufferData, currentIndex);
			MoveReadCursor(sizeof(Int64));
			return val;
		}
		
		public virtual UInt16 ReadUInt16()
		{
			if (!CanRead(sizeof(UInt16)))
			{
				return 0;
			}
			
			UInt16 val = BitConverter.ToUInt16(bufferData, currentIndex);
			MoveReadCursor(sizeof(UInt16));
			return val;
		}
		
		//## Read 4 bytes of the internal buffer data and converts it to a UInt32 value
		//## RETURN the UInt32 value from the buffer
		public virtual UInt32 ReadUInt32()
		{
			if (!CanRead(sizeof(UInt32)))
			{
				return 0;
			}
			
			UInt32 val = BitConverter.ToUInt32(bufferData, currentIndex);
			MoveReadCursor(sizeof(UInt32));
			return val;
		}
		
		public virtual UInt64 ReadUInt64()
		{
			if (!CanRead(sizeof(UInt64)))
			{
				return 0;
			}
			
			UInt64 val = BitConverter.ToUInt64(bufferData, currentIndex);
			MoveReadCursor(sizeof(UInt64));
			return val;
		}
		
		//## Read 4 bytes of the internal buffer data and converts it to a float value
		//## RETURN the Float value from the buffer
		public virtual float ReadFloat()
		{
			if (!CanRead(sizeof(float)))
			{
				return 0;
			}
			
			float val = BitConverter.ToSingle(bufferData, currentIndex);
			MoveReadCursor(sizeof(float));
			return val;
		}
		
		public virtual Double ReadDouble()
		{
			
			if (!CanRead(sizeof(double)))
			{
				return 0;
			}
			
			double val = BitConverter.ToDouble(bufferData, currentIndex);
			MoveReadCursor(sizeof(double));
			return val;
		}

		//## Read 4 bytes of the internal buffer data and converts it to a boolean value
		//## RETURN the boolean value from the buffer
		public virtual bool ReadBlBool()
		{
			if (!CanRead(sizeof(Int32)))
			{
				return false;
			}
			bool res = false;
			Int32 value = BitConverter.ToInt32(bufferData, currentIndex);
			MoveReadCursor(sizeof(Int32));
			if(value != 0)
				res = true;
			return res;
		}

		//## Read 1 byte of the internal buffer data and converts it to a boolean value
		//## RETURN the boolean value from the buffer
		public virtual bool ReadBool()
		{
			if (!CanRead(1))
			{
				return false;
			}
			
			Boolean val = BitConverter.ToBoolean(bufferData, currentIndex);
			MoveReadCursor(1);
			return val;
		}
		
		//## Read an array of bytes of the internal buffer data
		//## PARAM size The amount of bytes to read
		//## RETURN the bytes from the buffer as a new instance
		public virtual byte[] ReadBytes(int size)
		{
			if (!CanRead(size))
			{
				return null;
			}
			
			byte[] val = new byte[size];
			MemoryCopy(bufferData, currentIndex, val, 0, size);
			MoveReadCursor(size);
			return val;
		}
		
		public virtual byte ReadByte()
		{
			if (!CanRead(1))
			{
				return 0;
			}
			
			byte val = bufferData[currentIndex];
			MoveReadCursor(1);
			return val;
		}
		
		/// <summary>
		///   Wraps the next size bytes of the buffer in a new MemoryStream instance.
		/// </summary>
		/// <returns>MemoryStream over the buffer from the currrent index.</returns>
		public MemoryStream ReadToMemoryStream(int size)
		{
			if(!CanRead(size))
			{
				return null;
			}
			MemoryStream mstream = new MemoryStream(bufferData, currentIndex, size);
			MoveReadCursor(size);
			return mstream;
		}

		//## Reads an IGtSerializable object from this buffers current position.
		//## PARAM value reference to where the object will be stored
		public void ReadSerializedObject<T>(out T value) where T : IGtSerializable, new()
		{
			value =  new T();
			try
			{
				value.SerializeIn(this);
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		
		//## Reads a .Net serialized object from this buffers current position. The supplied type must be the same as the
		//## serialized version from the use of AppendObject.
		//## RETURN the object cast to T
		public virtual T ReadObject<T>()
		{
			object ret = ReadToObject();
			return (T)ret;
		}
		
		public virtual object ReadToObject()
		{
			int size = ReadInt32();
			return ReadToObject(size);
		}
		
		//## Reads a .Net serialized object from this buffers current position.
		//## PARAM size the size of the serialized object within the buffer (in bytes)
		//## RETURN the reconstructed .Net object
		//## NOTE the returned object will not have any relation to the previously serialized object
		public virtual object ReadToObject(int size)
		{
			if (size <= 0 || !CanRead(size))
			{
				return null;
			}
			try
			{
				object ret = gtBinarySerializeReader.DeserializeObject(bufferData, currentIndex, size);
				MoveReadCursor(size);
				return ret;
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		
		public virtual Vector2 ReadVector2()
		{
			if (!CanRead(2 * sizeof(float)))
			{
				return Vector2.zero;
			}
			
			Vector2 val = new Vector2();
			val.x = BitConverter.ToSingle(bufferData, currentIndex);
			MoveReadCursor(sizeof(float));
			val.y = BitConverter.ToSingle(bufferData, currentIndex);
			MoveReadCursor(sizeof(float));
			return val;
		}
		
		public virtual Vector3 ReadVector3()
		{
			if (!CanRead(3 * sizeof(float)))
			{
				return Vector3.zero;
			}
			
			Vector3 val = new Vector3();
			val.x = BitConverter.ToSingle(bufferData, currentIndex);
			MoveReadCursor(sizeof(float));
			val.y = BitConverter.ToSingle(bufferData, currentIndex);
			MoveReadCursor(sizeof(float));
			val.z = BitConverter.ToSingle(bufferData, currentIndex);
			MoveReadCursor(sizeof(float));
			return val;
		}
		
		public virtual Color ReadColour()
		{
			if (!CanRead(16))
			{
				return Color.white;
			}
			
			Color val = new Color();
			val.r = BitConverter.ToSingle(bufferData, currentIndex);
			MoveReadCursor(sizeof(float));
			val.g = BitConverter.ToSingle(bufferData, currentIndex);
			MoveReadCursor(sizeof(float));
			val.b = BitConverter.ToSingle(bufferData, currentIndex);
			MoveReadCursor(sizeof(float));
			val.a = BitConverter.ToSingle(bufferData, currentIndex);
			MoveReadCursor(sizeof(float));
			return val;
		}
		
		public virtual Color ReadBlColour()
		{
			if (!CanRead(4))
			{
				return Color.white;
			}
			UInt32 rgba = ReadUInt32();
			return gtHelpers.blColourToUnityColour(rgba);
		}
		
		public virtual Matrix2x3 ReadMatrix2x3()
		{
			Vector2 row0, row1, row2;
			
			if (!CanRead(6 * sizeof(float)))
			{
				return Matrix2x3.identity;
			}

			row0 = ReadVector2();
			row1 = ReadVector2();
			row2 = ReadVector2();
			
			return new Matrix2x3() { Cx = row0, Cy = row1, Cw = row2 };
		}
		
		/// <summary>
		///  Move the internal buffer index by the specified size
		/// </summary>
		/// <description>This does not check for validity!</summary>
		/// <param name="size">The size.</param>
		private void MoveReadCursor(int size)
		{
			currentIndex += size;
		}
		
		/// <summary>
		///  Check to see if it is valid to read a specified amount of data at the current buffer index
		/// </summary>
		/// <param name="size">The size.</param>
		/// <returns>A flag specifying the result</returns>
		private bool CanRead(int size)
		{
			if (lastError != BlErrorCode.kSuccess)
			{
				return false;
			}
			
			if (bufferState != EBufferState.kRead)
			{
				gtLogger.LogError("pellaNo", "BeginRead() was never called.");
				lastError = gtLogger.LogError("pellaNo", BlErrorCode.kBadOperation);;
				return false;
			}
			
			if (size < 0)
			{
				lastError = gtLogger.LogError("pellaNo", BlErrorCode.kIndexOutOfBounds);
				return false;
			}
			
			if (currentIndex + size > bufferSize)
			{
				lastError = gtLogger.LogError("pellaNo", BlErrorCode.kEndOfFile);
				return false;
			}
			
			return true;
		}

		//The current state of this buffer
		private EBufferState bufferState;
		
		//A File Name identifier, used for debugging
		private String fileName;
		
		//The actuall byte array data
		private byte[] bufferData;
		
		//The amount of data within this buffer
		private int bufferSize;
		
		//The actual size of the byte array dataBuffer
		private int bufferCapacity;
		
		//true if the size of the buffer should be kept the same, false to resize as needed
		private bool isLockedSize;
		
		//The current location within the bufferData
		private int currentIndex;
		
		private bool isBusy;
		
		private gtStringTable stringTable;
		
		//Enum used to describe the state of this buffer
		private enum EBufferState
		{
			kRead,
			kWirte,
			kClosed
		};

		public bool IsBusy
		{
			get
			{
				return isBusy;
			}
			set
			{
				isBusy = value;
			}
		}

		public gtStringTable StringTable
		{
			get
			{
				return stringTable;
			}
			set
			{
				stringTable = value;
			}
		}
	}
}
