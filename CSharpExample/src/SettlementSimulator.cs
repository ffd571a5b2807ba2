/*
 * Runs a manual settlement synchronously. It shows two instruction messages, calls the settlement
 * adapter, then displays either the error message or the result's message, result and current
 * terminal business day.
 */
using System.Windows.Forms;
using Mivolin.Integ;
using Mivolin.Integ.Domain;

namespace CSharpExample
{
  public class SettlementSimulator
  {
    public void RunManualSettlement()
    {
      MessageBox.Show("For this to work with the integration server. Please set the Terminal ID in the Config to 200, and run the pairing process for the new Terminal ID.");
      MessageBox.Show("Test Terminal ID Values include: 200 - OK (SUCCESS), 333 - OK (ALREADY_SETTLED), 202 - Integration server is not ready, 400 - Bad request, 500 - Internal server error.");
      TerminalAdapterSettlement terminalAdapterSettlement = new TerminalAdapterSettlement();
      ISettlementResult result = terminalAdapterSettlement.ManuallySettle();

      // The message, result and business-day getters are read only when no error occurred.
      if (result.ErrorOccurred())
        MessageBox.Show(string.Format("Error occurred during Manual Settlement: {0}", result.GetError().GetErrorMessage()));
      else
        MessageBox.Show(string.Format("{0}. Result: {1}. Current terminal business day: '{2}'",
                                      result.GetMessage(), result.GetResult(), result.GetCurrentTerminalBusinessDay()));
    }
  }
}
