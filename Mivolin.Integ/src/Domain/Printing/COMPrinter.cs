/*
 * Sends a receipt to a printer component reached through COM, but only when the configured
 * PrinterType equals TransactionPrinter.LOCAL ("POS"). The injected caller makes the actual COM
 * call.
 */
using Mivolin.Common.Utility;
using Mivolin.Integ.Domain.Utilities;
#pragma warning disable 1591

namespace Mivolin.Integ.Domain.Printing   
{
    public class COMPrinter : ICOMPrinter
    {
        private readonly ICOMCaller _comCaller;
        private readonly IMivolinConfigurationProvider _config;

        public COMPrinter(IMivolinConfigurationProvider config, ICOMCaller comCaller)
        {
            _config = config;
            _comCaller = comCaller;
        }

        public void Print(Receipt receipt)
        {
            // With "TERMINAL" or any other configured value, nothing is printed here.
            if (_config.PrinterType == TransactionPrinter.LOCAL)
                _comCaller.Call(@"MivolinTerminalCOMPrinter", "Print", receipt);
        }
    }
}
