namespace Mivolin.Integ.Domain.Printing
{
    /// <summary>
    /// Interface for all Transaction printers
    /// </summary>
    public interface ITransactionPrinter
    {
        /// <summary>
        /// Common entry point so each printer type can be swapped behind configuration.
        /// </summary>
        void PrintReceipt(Receipt receipt);
    }
}
