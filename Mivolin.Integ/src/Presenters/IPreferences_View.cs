/*
 * View contract driven by the preferences presenter: it reads and writes the default merchant and
 * terminal IDs, the POS name, the printer type and the file-watcher flag, and it exposes set-only
 * status fields.
 */
namespace Mivolin.Integ.Presenters
{
    /// <summary>
    /// Interface that defines the responsibilities of Preferences view.
    /// </summary>
    public interface IPreferences_View
    {
        #region Properties

        /// <summary>
        /// Set-only, so the presenter can push the key status text but cannot read it back.
        /// </summary>
        string KeyStatus { set; }

        string DefaultMerchantID { get; set; }
        string DefaultTerminalID { get; set; }

        string PosName { get; set; }

        string PrinterType { get; set; }

        bool FileWatcherInterfaceEnabled { get; set; }
        /// <summary>
        /// Also set-only, so the presenter decides whether verification can start.
        /// </summary>
        bool VerifyButtonEnabled { set; }

        #endregion

        #region Methods

        void ShowMessage(string message);

        string GetDefaultPosName();

        void StartPairing();

        void VerifyPairing();

        void DisplayWarningAboutNotBeingAdmin();

        void ShowUploadingLogs();
        void UploadingLogsComplete(string message);

        #endregion
    }
}
