/*
 * Drives a tab in two stages. OpenTab goes through the long-lived adapter and finishes later in
 * TabOpened, which writes the completion reference into the reference box. Closing or voiding then
 * reads that box and calls a fresh tab-completion adapter. Its result comes back directly and is
 * shown by ShowResult.
 */
using System;
using System.Windows.Forms;
using Mivolin.Integ;
using Mivolin.Integ.Domain;

namespace CSharpExample
{
  /// <summary>
  /// Opens a bar tab through the terminal, then closes or voids it by its completion reference.
  /// </summary>
  public partial class TabSimulator : Form
  {
    private readonly TerminalAdapter _adapter = new TerminalAdapter(new POSInformation("ACME", "ACME POS", "1.2.3", "123 Happy Lane"));

    public TabSimulator()
    {
      InitializeComponent();
      // Receipts and errors go to the shared PosSimulator handlers; only completion is handled
      // here, so any transaction this adapter completes is treated as the opened tab.
      _adapter.ReceiptReturned += PosSimulator.ReceiptReturned;
      _adapter.ErrorOccured += PosSimulator.ErrorOccured;
      _adapter.TransactionCompleted += TabOpened;
    }

    private void _btnOpenTab_Click(object sender, EventArgs e)
    {
      _adapter.OpenTab(Convert.ToInt32(double.Parse(_txtTabLimit.Text)));
    }

    /// <summary>
    /// The completion reference of the opened tab is what closing or voiding it takes.
    /// </summary>
    private void TabOpened(Transaction transaction)
    {
      _txtReference.Text = transaction.CompletionReference;
      MessageBox.Show(string.Format("Open Tab Result: {0} {1}Completion Reference: {2}", transaction.Result, Environment.NewLine, transaction.CompletionReference));
    }

    private void _btnCloseTab_Click(object sender, EventArgs e)
    {
      // Convert.ToInt32 rounds the parsed double to the nearest integer, with halves to even, so
      // "4500.5" gives 4500 and "4501.5" gives 4502.
      int amount = Convert.ToInt32(double.Parse(_txtAmount.Text));
      ShowResult("Close Tab", new TerminalAdapterTabCompletion().CloseTab(_txtReference.Text, amount));
    }

    private void _btnVoidTab_Click(object sender, EventArgs e)
    {
      ShowResult("Void Tab", new TerminalAdapterTabCompletion().VoidTab(_txtReference.Text));
    }

    private static void ShowResult(string description, ITabCompletionResult result)
    {
      if (result.ErrorOccurred())
        MessageBox.Show(string.Format("Error occurred during {0}: {1}", description, result.GetError().GetErrorMessage()));
      else
        MessageBox.Show(string.Format("{0} Result: {1}", description, result.GetResult()));
    }
  }
}
