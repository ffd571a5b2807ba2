/*
 * Sends the claim payload typed in the text box as one of three claim kinds through one shared
 * adapter and reports what comes back in a message box. Each button calls the adapter directly on
 * the UI thread and hands the returned result to ShowResult, so no events are wired.
 */
using System;
using System.Windows.Forms;
using Mivolin.Integ;
using Mivolin.Integ.Domain;

namespace CSharpExample
{
  /// <summary>
  /// Runs a Medicare Easyclaim with the payload entered; each claim blocks until its dialog closes.
  /// </summary>
  public partial class MedicareEasyclaimSimulator : Form
  {
    private readonly TerminalAdapterEasyclaim _adapter = new TerminalAdapterEasyclaim(new POSInformation("ACME", "ACME POS", "1.2.3", "123 Happy Lane"));

    public MedicareEasyclaimSimulator()
    {
      InitializeComponent();
    }

    private void _btnBulkBill_Click(object sender, EventArgs e)
    {
      // Only the bulk bill claim takes the rights-assigned check box; the other two send the
      // payload alone.
      ShowResult(_adapter.BulkBillClaim(_txtPayload.Text, _chkRightsAssigned.Checked));
    }

    private void _btnFullyPaid_Click(object sender, EventArgs e)
    {
      ShowResult(_adapter.FullyPaidClaim(_txtPayload.Text));
    }

    private void _btnPartPaid_Click(object sender, EventArgs e)
    {
      ShowResult(_adapter.PartPaidClaim(_txtPayload.Text));
    }

    private static void ShowResult(ITransactionResult result)
    {
      // On error, only the message and whether the transaction had started are shown, and the
      // transaction itself is never read.
      if (result.ErrorOccurred())
      {
        MessageBox.Show(string.Format("ERROR: {0} {1}Transaction Started: {2}", result.GetError().GetErrorMessage(), Environment.NewLine, result.GetError().IsTransactionStarted()));
        return;
      }
      ITransaction transaction = result.GetTransaction();
      MessageBox.Show(
        string.Format(
          "Status: {0} {1}Result: {2} {1}Easyclaim Transaction ID: {3} {1}Transaction Reference: {4} {1}Generated TransactionID: {5}",
          transaction.GetStatus(), Environment.NewLine, transaction.GetResult(), transaction.GetEasyclaimTransactionID(),
          transaction.GetTransactionReference(), transaction.GetID())
      );
    }
  }
}
