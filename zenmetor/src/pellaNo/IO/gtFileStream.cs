/*
 * Adds helpers to a file stream that write an int as its four BitConverter bytes and read four
 * bytes back into an int, in machine byte order.
 */
using System;
using System.IO;
using System.Text;

namespace pellaNo.IO
{
	public class gtFileStream : FileStream
	{
		public gtFileStream(string filePath, FileMode fileMode) : base(filePath, fileMode) 
		{
		}
		
		public void WriteInt32(int integer)
		{
			byte[] buffer = BitConverter.GetBytes(integer);
			Write(buffer, 0, 4);
		}
		
		public int ReadBytesToInt32()
		{
			byte[] buffer = new byte[4];
			Read(buffer, 0, 4);
			return BitConverter.ToInt32(buffer, 0);
		}
	}
}
