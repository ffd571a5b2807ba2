/*
 * Builds user-facing texts for failed printing with the printer name inserted, for OPOS and
 * Windows printers. A null name formats as nothing between the parentheses.
 */
namespace Mivolin.Integ.Domain.Printing   
{
    [CoverageEx]
    public static class MivolinPrintingErrorMessages
    {
        public static string OPOSPrinterError(string printerName)
        {
            return string.Format(@"There was an error printing to the OPOS printer ({0}). Please check configuration.", printerName);
        }

        public static string WindowsPrinterError(string printerName)
        {
            return string.Format(@"There was an error printing to the Windows printer ({0}). Please check configuration.", printerName);
        }
    }
}
