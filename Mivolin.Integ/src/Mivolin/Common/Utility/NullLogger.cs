using log4net;

namespace Mivolin.Common.Utility
{
	/// <summary>
	/// The logger of a component that has not been given one: its repository has no appender, so
	/// it logs nothing.
	/// </summary>
	public static class NullLogger
	{
		public static readonly ILog Instance = LogManager.GetLogger(LogManager.CreateRepository("Mivolin.NullLogger").Name, "NullLogger");
	}
}
