using System;

namespace Mivolin.Common.Utility.CompactFramework.Hacks
{
	/// <summary>
	/// Environment values under the names the Compact Framework build also has.
	/// </summary>
	public static class Env
	{
		public static string NewLine
		{
			get { return Environment.NewLine; }
		}

		public static string UserName
		{
			get { return Environment.UserName; }
		}

		/// <summary>
		/// The POS name used when none is configured: the machine's name.
		/// </summary>
		public static string DefaultPOSName
		{
			get { return Environment.MachineName; }
		}
	}
}
