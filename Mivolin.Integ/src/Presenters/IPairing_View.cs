namespace Mivolin.Integ.Presenters
{
    /// <summary>
    /// Interface that defines the responsibilities of the Pairing view.
    /// </summary>
    public interface IPairing_View
    {
        /// <summary>
        /// The timer drives polling while pairing waits on the server.
        /// </summary>
        void StartTimer();
        void CloseForm();
        void ShowPairingError(string errorMessage);
        void StopTimer();
        /// <summary>
        /// Called on success with the name and IDs to show to the operator.
        /// </summary>
        void TerminalKeyVerified(string terminalName, string merchantID, string terminalID);
        void ShowVerifyScreen();
        void ShowVerifyError(string errorMessage);
        void ShowPairingScreen();
    }
}
