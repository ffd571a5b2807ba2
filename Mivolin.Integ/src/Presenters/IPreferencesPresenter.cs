namespace Mivolin.Integ.Presenters
{
    /// <summary>
    /// Handles incoming events from the preferences view, and makes method calls on the view as necessary.
    /// It represents the mediator for the Preferences view (and PreferencesPresenter) and its corresponding model.
    /// </summary>
    public interface IPreferencesPresenter
    {
        #region Methods

        /// <summary>
        /// These are view events forwarded to the presenter; each one is named for the control that
        /// raised it.
        /// </summary>
        void FormLoaded();
        void VerifyPairingClicked();
        void PairingTabClicked();
        void StartPairingClicked();
        void CloseClicked();
        /// <summary>
        /// Uploading runs through ILogUploader; the view reports progress with ShowUploadingLogs.
        /// </summary>
        void UploadLogsClicked();
        void WarnToPairTerminalAgainMID();
        void WarnToPairTerminalAgainTID();

        #endregion
    }
}
