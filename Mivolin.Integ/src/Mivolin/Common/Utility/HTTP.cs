namespace Mivolin.Common.Utility
{
	/// <summary>
	/// HTTP methods, as requests name the one they are sent with.
	/// </summary>
	public static class HTTP
	{
		public const string POST = "POST";
		public const string DELETE = "DELETE";
	}
}
