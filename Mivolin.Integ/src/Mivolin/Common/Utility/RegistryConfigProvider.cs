/*
 * Exposes the settings as properties that read or write the registry through a RegistryEditor on
 * each access. Nothing is cached, so a value that is set is seen by the next get. The terminals
 * URL and the terminal's URL are built from the base URL, MerchantID and TerminalID, and the
 * file-watcher path from this assembly's folder. Setting the default MID or TID also sets the one
 * requests use.
 */
using System.Collections.Generic;
using System.IO;
using Mivolin.Common.Settings;
using Mivolin.Integ.Domain.Utilities;

namespace Mivolin.Common.Utility
{
	/// <summary>
	/// The settings, each the default value of its key under HKEY_CURRENT_USER\Software\Mivolin.
	/// </summary>
	public class RegistryConfigProvider : IMivolinConfigurationProvider
	{
		/// <summary>
		/// Returned when no base URL is stored in the registry.
		/// </summary>
		private const string DEFAULT_INTEGRATION_SERVER_BASE_URL = "http://localhost:8080";
		private const string FILE_WATCHER_EXECUTABLE = "Mivolin.Terminal.Adapter.FileWatcher.exe";

		private readonly IRegistryEditor _registry = new RegistryEditor();

		public string IntegrationServerBaseURL
		{
			// Only this setting has a fallback; the other getters return whatever GetRegistryValue
			// gives for a missing key.
			get { return _registry.GetRegistryValueOrDefault(RegistryKeys.INTEGRATION_SERVER_BASE_URL, DEFAULT_INTEGRATION_SERVER_BASE_URL); }
			set { _registry.SetRegistryValue(RegistryKeys.INTEGRATION_SERVER_BASE_URL, value); }
		}

		public string IntegrationServerTerminalsURL
		{
			// TrimEnd drops any number of trailing slashes, so a base of "x/" or "x//" gives
			// "x/terminals".
			get { return IntegrationServerBaseURL.TrimEnd('/') + "/terminals"; }
		}

		/// <summary>
		/// The terminal's own URL, e.g. http://host/terminals/MID/TID/, to which the request
		/// managers append their paths.
		/// </summary>
		public string FullMivolinIntegrationServerUrl
		{
			// The base URL, MID and TID are read again on each call; an empty MID such as "" with
			// TID "T1" gives "terminals//T1/".
			get { return string.Format("{0}/{1}/{2}/", IntegrationServerTerminalsURL, MerchantID, TerminalID); }
		}

		public string MerchantID
		{
			get { return _registry.GetRegistryValue(RegistryKeys.MERCHANT_ID); }
			set { _registry.SetRegistryValue(RegistryKeys.MERCHANT_ID, value); }
		}

		public string TerminalID
		{
			get { return _registry.GetRegistryValue(RegistryKeys.TERMINAL_ID); }
			set { _registry.SetRegistryValue(RegistryKeys.TERMINAL_ID, value); }
		}

		public string TerminalKey
		{
			get { return _registry.GetRegistryValue(RegistryKeys.TERMINAL_KEY); }
			set { _registry.SetRegistryValue(RegistryKeys.TERMINAL_KEY, value); }
		}

		public string PosName
		{
			get { return _registry.GetRegistryValue(RegistryKeys.POS_NAME); }
			set { _registry.SetRegistryValue(RegistryKeys.POS_NAME, value); }
		}

		public string PrinterType
		{
			get { return _registry.GetRegistryValue(RegistryKeys.PRINTER_TYPE); }
			set { _registry.SetRegistryValue(RegistryKeys.PRINTER_TYPE, value); }
		}

		public string SharedMidTid
		{
			get { return _registry.GetRegistryValue(RegistryKeys.SHARED_MID_TID); }
			set { _registry.SetRegistryValue(RegistryKeys.SHARED_MID_TID, value); }
		}

		public Dictionary<string, string> SharedMidTids
		{
			// Getter only; this provider writes nothing under this key.
			get { return _registry.GetRegistryValues(RegistryKeys.SHARED_MID_TIDS); }
		}

		/// <summary>
		/// The MID set in the preferences; it also becomes the MID that requests use.
		/// </summary>
		public string DefaultMerchantID
		{
			get { return _registry.GetRegistryValue(RegistryKeys.DEFAULT_MERCHANT_ID); }
			set
			{
				// The default is written first, so if that write throws, MerchantID keeps its old
				// value.
				_registry.SetRegistryValue(RegistryKeys.DEFAULT_MERCHANT_ID, value);
				MerchantID = value;
			}
		}

		public string DefaultTerminalID
		{
			get { return _registry.GetRegistryValue(RegistryKeys.DEFAULT_TERMINAL_ID); }
			set
			{
				_registry.SetRegistryValue(RegistryKeys.DEFAULT_TERMINAL_ID, value);
				TerminalID = value;
			}
		}

		/// <summary>
		/// Fixed values, not read from the registry.
		/// </summary>
		public int MilliSecondsBetweenRetries
		{
			get { return 1000; }
		}

		public int MilliSecondsToPauseOnError
		{
			get { return 1000; }
		}

		public bool FileWatcherInterfaceEnabled
		{
			// Compared exactly with "True", the text bool.ToString writes, so a missing value or
			// "true" in lower case reads as false.
			get { return _registry.GetRegistryValue(RegistryKeys.FileWatcher.ENABLED) == bool.TrueString; }
			set { _registry.SetRegistryValue(RegistryKeys.FileWatcher.ENABLED, value.ToString()); }
		}

		public string FileWatcherDirectory
		{
			get { return _registry.GetRegistryValue(RegistryKeys.FileWatcher.FOLDER_PATH); }
			set { _registry.SetRegistryValue(RegistryKeys.FileWatcher.FOLDER_PATH, value); }
		}

		public string InstallDirectory
		{
			// The folder of the loaded assembly, not the process's working folder.
			get { return Path.GetDirectoryName(typeof(RegistryConfigProvider).Assembly.Location); }
		}

		public string FileWatcherFilePath
		{
			// The executable is expected beside this assembly; the path is returned whether or not
			// the file exists.
			get { return Path.Combine(InstallDirectory, FILE_WATCHER_EXECUTABLE); }
		}
	}
}
