/*
 * Holds the two printer-type values that configuration's PrinterType is compared against: "POS"
 * for printing at the point of sale and "TERMINAL". It also implements the transaction printer
 * interface.
 */
using Mivolin.Integ.Domain.Utilities;
using log4net;

namespace Mivolin.Integ.Domain.Printing
{
    [CoverageEx]
    public class TransactionPrinter : ITransactionPrinter
    {
        private readonly IMivolinConfigurationProvider _config;

        public TransactionPrinter(IMivolinConfigurationProvider config)
        {
            _config = config;
        }

        public const string LOCAL = "POS";
        public const string TERMINAL = "TERMINAL";

        public void PrintReceipt(Receipt receipt)
        {
        }
    }
}
