// Stand-in for the POS's COM receipt printer "MivolinTerminalCOMPrinter", which can't be had here:
// it "prints" each receipt by appending its text to PrintedReceipts.txt beside the program.
using System;
using System.IO;
using System.Runtime.InteropServices;
using Mivolin.Integ.Domain;

namespace MivolinTerminalCOMPrinterStandIn
{
    [ComVisible(true)]
    [ProgId("MivolinTerminalCOMPrinter")]
    public class MivolinTerminalCOMPrinter
    {
        public const string OUTPUT_FILE = "PrintedReceipts.txt";

        public void Print(IReceipt receipt)
        {
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, OUTPUT_FILE), receipt.GetText() + Environment.NewLine + Environment.NewLine);
        }
    }
}
