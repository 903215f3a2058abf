/*
 * Supplies random 32-bit keys from a cryptographic generator, which is created on first use and
 * then shared.
 */
using System;
using System.Security.Cryptography;

namespace Zenmetor.RuntimeDataProtection.Internal
{
	internal static class StaticData
	{
		public static uint GenerateUInt()
		{
			if (random == null)
				random = RandomNumberGenerator.Create();

			var arr = new byte[4];
			random.GetBytes(arr);

			// The four random bytes are read as one uint in machine byte order.
			var value = BitConverter.ToUInt32(arr, 0);
			return value;
		}

		private static RandomNumberGenerator random = null;
	}
}
