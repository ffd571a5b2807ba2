namespace Mivolin.Integ.Common.Settings
{
    // ReSharper disable InconsistentNaming
    /// <summary>
    /// Provides constants for config item names in the app.config.
    /// </summary>
    public class ConfigItemNames 
    {
        /// <summary>
        /// Merchant ID
        /// </summary>
        public const string DEFAULT_MERCHANT_ID = "DefaultMerchantID";

        /// <summary>
        /// The DEFAULT_ constants and these plain ones are separate config keys, with values
        /// "DefaultMerchantID" versus "MerchantID".
        /// </summary>
        public const string MERCHANT_ID = "MerchantID";

        /// <summary>
        /// Terminal ID
        /// </summary>
        public const string DEFAULT_TERMINAL_ID = "DefaultTerminalID";

        public const string TERMINAL_ID = "TerminalID";

        /// <summary>
        /// Pos Name
        /// </summary>
        public const string POSNAME = "PosName";

        /// <summary>
        /// Printer Type (POS or TERMINAL)
        /// </summary>
        public const string PRINTER_TYPE = "PrinterType";

        /// <summary>
        /// This is the config key name only; how the setting is read is decided elsewhere.
        /// </summary>
        public const string SHARED_MID_TID = "SharedMidTid";

        public const string FILEWATCHER_INTERFACE_ENABLED = "FileWatcherInterfaceEnabled";
    }
    // ReSharper restore InconsistentNaming
}
