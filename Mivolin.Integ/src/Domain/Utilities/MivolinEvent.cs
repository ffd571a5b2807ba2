namespace Mivolin.Integ.Domain.Utilities
{
    /// <summary>
    /// User facing events.
    /// </summary>
    public enum MivolinEvent
    {
        /// <summary>
        /// Events raised to the user-facing side.
        /// </summary>
        ReceiptReturned,
        ErrorOccurred,
        TransactionComplete,
        TransactionStarted
    }
}
