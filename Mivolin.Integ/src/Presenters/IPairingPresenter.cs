namespace Mivolin.Integ.Presenters
{
    /// <summary>
    /// Handles the pairing and verification of terminal keys with the Mivolin Integration Server.
    /// </summary>
    public interface IPairingPresenter
    {
        /// <summary>
        /// Pairing obtains a terminal key; verification confirms an existing one.
        /// </summary>
        void StartPairingProcess();
        void StartVerificationProcess();
    }
}
