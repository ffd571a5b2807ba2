/*
 * Full registry paths of the settings, each made of ROOT followed by a dotted value name such as
 * "Pos.MerchantID". The nested FileWatcher class groups the file watcher program's two settings.
 * They are compile-time constants, so callers build the joined strings into their own code.
 */
namespace Mivolin.Common.Settings
{
    /// <summary>
    /// Registry keys of the settings; each value is the default value of its key.
    /// </summary>
    public class RegistryKeys
    {
        /// <summary>
        /// Ends in a backslash so each name can be appended directly; for example,
        /// INTEGRATION_SERVER_BASE_URL is ROOT followed by "IntegrationServer.BaseURL".
        /// </summary>
        public const string ROOT = @"HKEY_CURRENT_USER\Software\Mivolin\";
        public const string INTEGRATION_SERVER_BASE_URL = ROOT + "IntegrationServer.BaseURL";
        public const string MERCHANT_ID = ROOT + "Pos.MerchantID";
        public const string TERMINAL_ID = ROOT + "Terminal.ID";
        public const string TERMINAL_KEY = ROOT + "Terminal.Key";
        public const string DEFAULT_MERCHANT_ID = ROOT + "Pos.DefaultMerchantID";
        public const string DEFAULT_TERMINAL_ID = ROOT + "Terminal.DefaultID";
        public const string POS_NAME = ROOT + "Pos.Name";
        public const string PRINTER_TYPE = ROOT + "Printer.Type";
        public const string SHARED_MID_TID = ROOT + "Pos.SharedMidTid";
        public const string SHARED_MID_TIDS = ROOT + "Pos.SharedMidTids";

        /// <summary>
        /// The file watcher program reads FOLDER_PATH at start-up, with a default, to choose the
        /// folder it watches.
        /// </summary>
        public class FileWatcher
        {
            public const string ENABLED = ROOT + "FileWatcher.Enabled";
            public const string FOLDER_PATH = ROOT + "FileWatcher.FolderPath";
        }
    }
}
