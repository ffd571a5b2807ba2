/*
 * Main window of a point-of-sale test harness. The Purchase and Refund buttons read the cent
 * amounts from the text boxes and pass them to a terminal adapter. That adapter is created on
 * first use, and its receipt, error and completion events are shown in message boxes. The other
 * buttons open modal simulator dialogs, each disposed once closed, or run a manual settlement. The
 * POS information is built in the constructor before any click can happen, because the adapter is
 * constructed from it.
 */
using System;
using System.Windows.Forms;
using Mivolin.Integ;
using Mivolin.Integ.Domain;

namespace CSharpExample
{
  public partial class PosSimulator : Form
  {
    /// <summary>
    /// Stays null until the Adapter property first needs it.
    /// </summary>
    private TerminalAdapter _adapter;
    private readonly POSInformation _posInfo;

    public PosSimulator()
    {
      InitializeComponent();
      _posInfo = new POSInformation(
        "ACME",
        "ACME POS",
        "1.2.3",
        "123 Happy Lane"
        );
    }

    /// <summary>
    /// Builds the adapter lazily and subscribes the three handlers only in the creation branch.
    /// Every later access reuses the same instance, so no event is ever subscribed twice.
    /// </summary>
    private TerminalAdapter Adapter
    {
      get
      {
        if (_adapter == null)
        {
          _adapter = new TerminalAdapter(_posInfo);
          _adapter.ReceiptReturned += ReceiptReturned;
          _adapter.ErrorOccured += ErrorOccured;
          _adapter.TransactionCompleted += TransactionCompleted;
        }
        return _adapter;
      }
    }

    private void _btnPurchase_Click(object sender, EventArgs e)
    {
      // The text is parsed as a double and rounded to the nearest int cents, with halves going to
      // the even side: "10008" gives 10008 and "100.5" gives 100. Text that is not numeric makes
      // double.Parse throw.
      int amount = Convert.ToInt32(double.Parse(_txtAmount.Text));
      int cashoutAmount = Convert.ToInt32(double.Parse(_txtCashOut.Text));

      Adapter.Purchase(amount, cashoutAmount);
    }

    private void _btnRefund_Click(object sender, EventArgs e)
    {
      int amount = Convert.ToInt32(double.Parse(_txtAmount.Text));
      Adapter.Refund(amount);
    }

    /// <summary>
    /// {1} is the newline placed between every field, so each field shows on its own line of the
    /// message box.
    /// </summary>
    internal static void TransactionCompleted(Transaction transaction)
    {
      MessageBox.Show(
        string.Format(
          "Status: {0} {1}Result: {2} {1}Authorisation Code: {3} {1}Transaction Reference: {4} {1}Card Type: {5} {1}" +
          "Generated TransactionID: {6} {1}Tip Amount: {7} {1}Tip Completion Reference: {8}",
          transaction.Status, Environment.NewLine, transaction.Result, transaction.AuthorisationCode, transaction.ReferenceNumber,
          transaction.CardType, transaction.ID, transaction.TipAmount, transaction.TipCompletionReference)
      );
    }

    internal static void ErrorOccured(Error error)
    {
      MessageBox.Show(String.Format("ERROR: {0} {1}Transaction Started: {2}", error.ErrorMessage, Environment.NewLine, error.TransactionStarted));
    }

    internal static void ReceiptReturned(Receipt receipt)
    {
      MessageBox.Show(receipt.Text);
    }

    private void VersionNumber_Click(object sender, EventArgs e)
    {
      // Asks the adapter separately for the major, minor and patch parts and joins them with dots.
      MessageBox.Show("Version Number: " + Adapter.VersionNumberMajor() + "." +
                      Adapter.VersionNumberMinor() + "." +
                      Adapter.VersionNumberPatch());
    }

    private void _btnHeadless_Click(object sender, EventArgs e)
    {
      // A form shown with ShowDialog is not disposed when it closes, so the using block disposes
      // it after the dialog returns.
      using (HeadlessSimulator headless = new HeadlessSimulator())
        headless.ShowDialog();
    }

    private void _btnReportGenerator_Click(object sender, EventArgs e)
    {
      using (ReportSimulator reportSimulator = new ReportSimulator())
        reportSimulator.ShowDialog();
    }

    private void _btnManuallySettle_Click(object sender, EventArgs e)
    {
      // This is not a form. RunManualSettlement runs synchronously and reports through its own
      // message boxes.
      SettlementSimulator settlementSimulator = new SettlementSimulator();
      settlementSimulator.RunManualSettlement();
    }

    private void _btnTipCompletion_Click(object sender, EventArgs e)
    {
      using (TippingSimulator tippingSimulator = new TippingSimulator())
        tippingSimulator.ShowDialog();
    }
    private void _btnEasyClaim_Click(object sender, EventArgs e)
    {
      using (MedicareEasyclaimSimulator medicareEasyclaimSimulator = new MedicareEasyclaimSimulator())
        medicareEasyclaimSimulator.ShowDialog();
    }

    private void _btnTabSimulator_Click(object sender, EventArgs e)
    {
      using (TabSimulator tabSimulator = new TabSimulator())
        tabSimulator.ShowDialog();
    }
  }
}
