/*
 * Scrambles a byte range in place by XORing each byte with the low byte of a 32-bit linear
 * congruential generator. Because XOR undoes itself, running Encrypt again with the same key
 * restores the original bytes.
 */
using System;

namespace Zenmetor.RuntimeDataProtection
{
	public static class Encryption
	{
		public static uint Encrypt(byte[] arr, int offset, int length, uint key)
		{
			if (arr == null)
				throw new System.ArgumentNullException("arr");

			if (offset < 0 || offset > arr.Length)
				throw new System.ArgumentOutOfRangeException("offset");

			// end is one past the last byte touched; offset 2 with length 3 on a 5-byte array
			// gives end 5, which is allowed.
			int end = offset + length;
			if (length < 0 || end > arr.Length)
				throw new System.ArgumentOutOfRangeException("length");

			uint curKey = key;

			for (int i = offset; i < end; i++)
			{
				byte keyByte = (byte)(curKey & 0xFF);
				arr[i] = (byte)(arr[i] ^ keyByte);
				curKey = GenerateNextUInt(curKey);
			}

			// Returns the generator state after the last byte. For length zero this is the key
			// unchanged.
			return curKey;
		}

		private static uint GenerateNextUInt(uint value)
		{
			// xn+1 = (A * xn + 1) mod M, where M = 2^32, A = 22695477
			// 32 bit integer overflow and cutting high bits do mod 2^32
			// x is max to (2^32 - 1), thus M - 1 = 2^32 - 1
			return (uint)((22695477UL * (ulong)value + 1UL) & (ulong)0xFFFFFFFF);
		}
	}
}
