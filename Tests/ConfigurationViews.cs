/*
 * Recording views for the configuration tests: each view method stores what the presenter passes
 * so the tests can assert on it, and the pairing callbacks only set fields.
 */
using System;
using System.Collections.Generic;
using Mivolin.Integ.Presenters;

namespace Tests
{
    /// <summary>
    /// A preferences view that keeps what the presenter shows it; its property names are the
    /// configuration's, as the presenter requires.
    /// </summary>
    public class PreferencesView : IPreferences_View
    {
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Called from StartPairing. The tests replace it to run the pairing presenter; by default
        /// nothing happens.
        /// </summary>
        public Action OnStartPairing = () => { };
        /// <summary>
        /// Fields that the presenters write while the test thread polls them in Dialogs.WaitUntil
        /// are volatile, so each poll reads the latest value.
        /// </summary>
        public volatile string UploadResult;

        public string KeyStatus { get; set; }
        public string DefaultMerchantID { get; set; }
        public string DefaultTerminalID { get; set; }
        public string PosName { get; set; }
        public string PrinterType { get; set; }
        public bool FileWatcherInterfaceEnabled { get; set; }
        public bool VerifyButtonEnabled { get; set; }

        public void ShowMessage(string message) { Messages.Add(message); }
        /// <summary>
        /// A fixed default, so a presenter asking for one gets "POS".
        /// </summary>
        public string GetDefaultPosName() { return "POS"; }
        public void StartPairing() { OnStartPairing(); }
        public void VerifyPairing() { }
        public void DisplayWarningAboutNotBeingAdmin() { }
        public void ShowUploadingLogs() { }
        public void UploadingLogsComplete(string message) { UploadResult = message; }
    }

    public class PairingView : IPairing_View
    {
        public volatile bool Closed;
        public volatile bool TimerRunning;
        public volatile string Error;
        public volatile string Verified;

        public void StartTimer() { TimerRunning = true; }
        public void StopTimer() { TimerRunning = false; }
        public void CloseForm() { Closed = true; }
        public void ShowPairingError(string errorMessage) { Error = errorMessage; }
        /// <summary>
        /// The three values are joined with "|" so one string assertion checks all of them.
        /// </summary>
        public void TerminalKeyVerified(string terminalName, string merchantID, string terminalID) { Verified = terminalName + "|" + merchantID + "|" + terminalID; }
        public void ShowVerifyScreen() { }
        /// <summary>
        /// Pairing errors and verification errors land in the same field.
        /// </summary>
        public void ShowVerifyError(string errorMessage) { Error = errorMessage; }
        public void ShowPairingScreen() { }
    }
}
