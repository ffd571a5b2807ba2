using System.Globalization;

namespace Mivolin.Common.Utility
{
	public static class Format
	{
		/// <summary>
		/// Cents as dollars, e.g. 10008 gives "$100.08".
		/// </summary>
		public static string ToDollars(long cents)
		{
			return string.Format(CultureInfo.InvariantCulture, "${0:0.00}", cents / 100m);
		}
	}
}
