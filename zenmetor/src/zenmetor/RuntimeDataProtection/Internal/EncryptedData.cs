/*
 * Holds one byte array scrambled with a random key from StaticData. Every store, copies included,
 * draws a new key. Set copies and scrambles the input, Get unscrambles into a buffer the caller
 * provides, and Reset drops both the bytes and the key.
 */
using System;

namespace Zenmetor.RuntimeDataProtection.Internal
{
	internal sealed class EncryptedData : ICloneable
	{
		#region Constructors

		public EncryptedData()
		{
		}

		private EncryptedData(EncryptedData other)
		{
			if (other.data == null)
				return;

			// The source array is cloned before unscrambling it with the source key, so the
			// original stays scrambled; TransferUnencryptedData then scrambles the clone again
			// under a new key.
			var arr = (byte[])other.data.Clone();
			Encryption.Encrypt(arr, 0, arr.Length, other.key);

			TransferUnencryptedData(arr);
		}

		#endregion
		#region Clone

		object ICloneable.Clone()
		{
			return Clone();
		}

		#endregion
		#region Set/Get

		public void Set(byte[] arr, int offset, int length)
		{
			// Storing nothing resets the object, so DataLength 0 always means empty.
			if (length == 0)
			{
				Reset();
				return;
			}

			var bytes = new byte[length];
			Array.Copy(arr, offset, bytes, 0, length);

			TransferUnencryptedData(bytes);
		}

		public int Get(byte[] arr, int offset, int length)
		{
			if (data == null)
				return 0;

			// Copies at most the stored length: with 4 bytes stored and length 10, 4 bytes are
			// copied and 4 is returned.
			var count = Math.Min(length, (int)data.Length);

			Array.Copy(data, 0, arr, offset, count);
			// XOR with the same key undoes the scrambling, in the caller's buffer only.
			Encryption.Encrypt(arr, offset, count, key);

			return count;
		}

		public void Reset()
		{
			data = null;
			key = 0;
		}

		public int DataLength
		{
			get { return (data != null) ? data.Length : 0; }
		}

		#endregion
		#region Clone

		public EncryptedData Clone()
		{
			return new EncryptedData(this);
		}

		#endregion
		#region TransferUnencryptedData

		private void TransferUnencryptedData(byte[] data)
		{
			var tmpKey = StaticData.GenerateUInt();
			Encryption.Encrypt(data, 0, data.Length, tmpKey);

			// The array passed in is kept and is scrambled in place, so callers hand over a copy
			// they no longer use.
			this.data = data;
			this.key = tmpKey;
		}

		#endregion
		#region Fields

		private byte[] data = null;
		private uint key = 0;

		#endregion
	}
}
