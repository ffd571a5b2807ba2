/*
 * Configures log4net for this assembly's repository on first use, then returns a logger from it.
 * The configuration adds one file appender in the assembly's folder that rolls by size, and sets
 * Info as the root level. The check and the configuring run under one lock, so concurrent first
 * calls add the appender only once.
 */
using System;
using System.IO;
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using Mivolin.Integ.Domain.Utilities;

namespace Mivolin.Common.Utility
{
	/// <summary>
	/// The library's log: a rolling file TTALog.txt beside the library.
	/// </summary>
	public class LogProvider : ILogProvider
	{
		private const string LOG_FILE_NAME = "TTALog.txt";
		/// <summary>
		/// Static, so every LogProvider instance shares this lock, including the new one
		/// LoggingFacility makes for each resolve.
		/// </summary>
		private static readonly object Locker = new object();

		public ILog Logger
		{
			get
			{
				lock (Locker)
				{
					Hierarchy hierarchy = (Hierarchy)LogManager.GetRepository(typeof(LogProvider).Assembly);
					if (!hierarchy.Configured)
						Configure(hierarchy);
				}
				return LogManager.GetLogger(typeof(LogProvider).Assembly, "Mivolin");
			}
		}

		public string LogFileLocation()
		{
			return Path.Combine(Path.GetDirectoryName(typeof(LogProvider).Assembly.Location), LOG_FILE_NAME);
		}

		private void Configure(Hierarchy hierarchy)
		{
			var layout = new PatternLayout("%date [%thread] %-5level - %message%newline");
			layout.ActivateOptions();
			var appender = new RollingFileAppender
							{
								File = LogFileLocation(),
								AppendToFile = true,
								RollingStyle = RollingFileAppender.RollingMode.Size,
								MaximumFileSize = "1MB",
								MaxSizeRollBackups = 5,
								StaticLogFileName = true,
								Layout = layout
							};
			// ActivateOptions applies the properties set above; the appender does not open its
			// file until it runs.
			appender.ActivateOptions();
			hierarchy.Root.AddAppender(appender);
			hierarchy.Root.Level = log4net.Core.Level.Info;
			// Set last, so the flag is raised only after the appender and level are in place.
			hierarchy.Configured = true;
		}
	}
}
