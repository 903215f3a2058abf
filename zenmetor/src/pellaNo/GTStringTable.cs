namespace pellaNo
{
    using System;

    /// <summary>
    /// Encapsulates a buffer containing one or more strings.
    /// </summary>
    /// <remarks>
    /// String table data can be
    /// a serialized list of strings or a simple string.  Strings will always end 
    /// in double null terminator.  Strings are indexed by 32-bit offset.
    /// Usage:
    ///		Initialize the string table with an expected length or deserialize it
    ///         NOTE: the string capacity does not account for null terminators
    ///		Use AddString to add string to the string table in the next available space
    ///		Use GetString(index) to remap index to string data
    /// </remarks>
    public sealed class gtStringTable
    {
        /// <summary>
        /// Constant string table data code.
        /// </summary>
        private static int kStringTableDataCode = gtHelpers.FourCC('B', 'L', 'S', 'T');

        /// <summary>
        /// Length of the string table buffer.
        /// </summary>
        private int tableDataLen;

        /// <summary>
        /// String table buffer.
        /// </summary>
        private char[] stringList;

        /// <summary>
        /// Get string table data
        /// </summary>
        public string Data { get { return new string(this.stringList); } }

        /// <summary>
        /// String table buffer capacity.
        /// </summary>
        private int tableDataCapacity;

        /// <summary>
        /// Get string at specified table offset
        /// </summary>
        public string this[int index] { get { return this.RemapString(index); } }

        /// <summary>
        /// Initializes a new instance of the <see cref="pellaNo.gtStringTable"/> class.
        /// </summary>
        public gtStringTable() { this.tableDataCapacity = 0; this.tableDataLen = 1; this.stringList = new char[this.tableDataLen]; }

        /// <summary>
        /// Initializes a new instance of the <see cref="pellaNo.gtStringTable"/> class.
        /// </summary>
        /// <param name="stringTable">String table.</param>
        public gtStringTable(gtStringTable stringTable)
        {
            this.tableDataCapacity = stringTable.tableDataLen;
            this.tableDataLen = stringTable.tableDataLen;
            this.stringList = new char[stringTable.tableDataLen];
            Array.Copy(stringTable.stringList, this.stringList, this.tableDataLen);
        }

        /// <summary>
        /// Init the string table.
        /// </summary>
        /// <param name="initialStringCapacity">Initial string capacity.</param>
        public void Init(int initialStringCapacity)
        {
            // Initialize the string table size with ample headroom
            this.tableDataCapacity = initialStringCapacity + 1;
            this.tableDataLen = 1;
            this.stringList = new char[this.tableDataCapacity];
            // Initial byte is 0 so no strings have 0 offset
            this.stringList[0] = '\0';
        }

        /// <summary>
        /// Deserialize the specified buffer.
        /// </summary>
        /// <param name="buffer">Buffer.</param>
        public BlErrorCode SerializeIn(gtBuffer buffer)
        {
            if (buffer == null)
            {
                return gtLogger.LogError("pellaNo", BlErrorCode.kBadData, string.Empty);
            }
            int dataCode = buffer.ReadInt32();
            if (dataCode != kStringTableDataCode)
            {
                return gtLogger.LogError("pellaNo", BlErrorCode.kBadDataCode, string.Empty);
            }
            int dataLen = buffer.ReadInt32();
            if (dataLen < 0)
            {
                return gtLogger.LogError("pellaNo", BlErrorCode.kBadData, string.Empty);
            }
            this.tableDataLen = dataLen;
            this.tableDataCapacity = this.tableDataLen;
            this.stringList = buffer.ReadCharArray(this.tableDataLen);
            return BlErrorCode.kSuccess;
        }

        /// <summary>
        /// Deserialize the specified buffer.
        /// </summary>
        /// <param name="buffer">Buffer.</param>
        public BlErrorCode SerializeIn(gtBuffer buffer, int dataOffset)
        {
            if (buffer == null)
            {
                gtLogger.LogError("pellaNo", "{0} occurred", BlErrorCode.kBadData);
                return BlErrorCode.kBadData;
            }
            if (dataOffset < 1)
            {
                // no buffer offset: plain Deserialize
                return this.SerializeIn(buffer);
            }
            // note: we're guarenteed that pBuffer is valid
            BlErrorCode err;
            // make sure current offset is restored if we modify it
            int bufferOffset = buffer.Index;
            // reset buffer offset we modify it
            buffer.EndRead();
            buffer.BeginRead(dataOffset);
            err = this.SerializeIn(buffer);
            if (err != BlErrorCode.kSuccess)
            {
                // note: restore current offset if we changed it
                buffer.EndRead();
                buffer.BeginRead(bufferOffset);
                return err;
            }
            // note: restore current offset if we changed it
            buffer.EndRead();
            buffer.BeginRead(bufferOffset);
            return BlErrorCode.kSuccess;
        }

        public BlErrorCode SerializeOut( gtBuffer outBuffer) {
            outBuffer.AppendValue(kStringTableDataCode);
            outBuffer.AppendValue(this.tableDataLen);
            char[] outList = new char[this.tableDataLen];
            Array.Copy(this.stringList, outList, this.tableDataLen);
            outBuffer.AppendValue(outList);
            return BlErrorCode.kSuccess;
        }                

        public void Reset() {
            if (this.tableDataLen > 0) {
                Array.Clear(this.stringList, 0, this.tableDataLen);
            }
            this.tableDataLen = 1;
            this.stringList[0] = '\0';
        }

        /// <summary>
        /// Adds the string to the buffer.
        /// </summary>
        /// <param name="str">String.</param>
        /// <remarks>
        /// Adds the string to the first available part of the stringList buffer. The length of the string, plus nul terminator, needs 
        /// to fit within the buffer.
        /// </remarks>
        /// <returns>The string's offset if successful.</returns>
        public int AddString(string str)
        {
            if (str == null)
            {
                return 0;
            }
            int strLength = str.Length;
            int newBufferSize = this.tableDataLen + (strLength + 1);   // allow for zero termination
            int strOffset = this.tableDataLen;
            if (newBufferSize >= this.tableDataCapacity)
            {
                // need to reallocate buffer and copy
                this.tableDataCapacity = newBufferSize + 1;
                char[] newStringList = new char[this.tableDataCapacity];
                Array.Copy(this.stringList, 0, newStringList, 0, this.tableDataLen);
                this.stringList = newStringList;
            }
            Array.Copy(str.ToCharArray(), 0, this.stringList, this.tableDataLen, strLength);
            this.tableDataLen = newBufferSize;
            return strOffset;
        }

        /// <summary>
        /// Remaps the string to find at a specific index of the string buffer.
        /// </summary>
        /// <returns>The string.</returns>
        /// <param name="index">String offset.</param>
        public string RemapString(int index)
        {
            // get initial index and accessor pointers
            int initialIndex = index;
            if (index >= this.stringList.Length ||
                index < 0)
            {
                return null;
            }

            int terminatorIndex = Array.IndexOf(this.stringList, '\0', index);
            if (terminatorIndex < 0)
            {
                terminatorIndex = this.stringList.Length;
            }
            int stringLength = terminatorIndex - initialIndex;
            char[] newString = new char[stringLength];
            Array.Copy(this.stringList, initialIndex, newString, 0, stringLength);
            return new string(newString);
        }
    }
}
