using System.Collections.Generic;

namespace Mivolin.Integ.Domain.Utilities
{
    /// <summary>
    /// Settings read from the Mivolin configuration file; properties without a setter are derived
    /// or fixed.
    /// </summary>
    public interface IMivolinConfigurationProvider
    {
        #region Mivolin Configuration file settings

        string IntegrationServerBaseURL { get; set; }
        string IntegrationServerTerminalsURL { get; }
        string MerchantID { get; set; }
        string TerminalID { get; set; }
        string TerminalKey { get; set; }
        string PosName { get; set; }
        string PrinterType { get; set; }
        /// <summary>
        /// Holds the MID-TID that a newly added MID-TID from Merchant Hub shares with.
        /// </summary>
        string SharedMidTid { get; set; } //The shared MID-TID to provide to the new MID-TID from Merchant Hub
        Dictionary<string, string> SharedMidTids { get; } //The list of MID-TID -> Merchant Label from  merchant hub to display for selection 
        string DefaultMerchantID { get; set; }
        string DefaultTerminalID { get; set; }
        /// <summary>
        /// This is read-only, built from the base URL rather than stored.
        /// </summary>
        string FullMivolinIntegrationServerUrl { get; }
        /// <summary>
        /// These retry and error pauses are in milliseconds; 1000 means one second.
        /// </summary>
        int MilliSecondsBetweenRetries { get; }
        int MilliSecondsToPauseOnError { get; }

        #endregion

        #region File watcher interface specific

        bool FileWatcherInterfaceEnabled { get; set; }
        string FileWatcherDirectory { get; set; }

        #endregion

        #region General app directory locations

        string InstallDirectory { get; }
        /// <summary>
        /// Path derived from the install location, with no setter.
        /// </summary>
        string FileWatcherFilePath { get; }

        #endregion
    }
}
