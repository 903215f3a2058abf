/*
 * Exposes a fixed version number, built anew each time it is read.
 */
using System;

namespace Zenmetor.RuntimeDataProtection
{
	public static class RuntimeDataProtectionMeta
	{
		public static Version Version { get { return new Version(1, 1, 0, 0); } }
	}
}
