/*
 * Reports whether the operating system is 64-bit, whatever the process's bitness.
 */
using System;

namespace Mivolin.Common.Utility
{
	public static class OSType
	{
		public static bool IsOS64Bit()
		{
			return Environment.Is64BitOperatingSystem;
		}
	}
}
