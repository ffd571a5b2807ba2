/*
 * Drives TerminalAdapter, TerminalAdapterSync and TerminalAdapterEasyclaim through the transaction
 * dialog, with terminal 400 set up for each test. Dialogs helpers start calls on a UI thread, find
 * the open dialog and act on its controls by the names TerminalAdapterMainForm gives them. The
 * asynchronous adapter's events are collected and awaited. The synchronous adapters run through
 * Dialogs.Run with a handler for the dialog, which is empty when no user action is needed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Mivolin.Common.Settings;
using Mivolin.Common.Utility;
using Mivolin.Integ;
using Mivolin.Integ.Domain;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Transactions through the transaction dialog, its buttons pressed as a user would.
    /// </summary>
    public class DialogTests
    {
        private static readonly POSInformation Pos = new POSInformation("ACME", "ACME POS", "1.2.3", "123 Happy Lane");

        public DialogTests()
        {
            StandIn.Terminal("400", "400");
        }

        private static bool Showing(Form form, string controlName)
        {
            // Searching children finds answer buttons nested in the question panels. Visible on a
            // child is false while a parent is hidden, so a button in the hidden question panel
            // does not count.
            Control[] found = form.Controls.Find(controlName, true);
            return found.Length > 0 && found[0].Visible;
        }

        [Fact]
        public void PurchaseShowsTheTerminalsQuestionAndRaisesTheAdaptersEvents()
        {
            var adapter = new TerminalAdapter(Pos);
            var receipts = new List<Receipt>();
            var completed = new ManualResetEvent(false);
            Transaction transaction = null;
            bool started = false;
            adapter.TransactionStarted += form => started = form != null;
            adapter.ReceiptReturned += receipt => receipts.Add(receipt);
            adapter.TransactionCompleted += t => { transaction = t; completed.Set(); };

            // Purchase returns true once the transaction has started, and the refund requested
            // while the dialog is open is refused with false.
            Assert.True(Dialogs.OnUIThread(() => adapter.Purchase(10008, 0)));
            Form dialog = Dialogs.WaitForDialog();
            Assert.False(adapter.Refund(100));
            string previous = null;
            // The button named _btnAnswerYES only appears once the dialog shows the terminal's
            // question; the message history is read at that moment.
            Dialogs.WaitFor(dialog, form => Showing(form, "_btnAnswerYES"), form =>
            {
                previous = Dialogs.Text(form, "_txtPreviousMessages");
                Assert.Equal("Signature OK?", Dialogs.Text(form, "_lblQuestion"));
                Assert.True(Showing(form, "_btnAnswerNO"));
                Dialogs.Click(form, "_btnAnswerYES");
            });
            // Waits up to 30 seconds for TransactionCompleted.
            Assert.True(completed.WaitOne(30000));
            Assert.Contains("Present card", previous);
            Assert.True(started);
            Assert.Equal("APPROVED", transaction.Result);
            Assert.StartsWith("TIP", transaction.TipCompletionReference);
            // Two receipts come back, and the first needs a signature, matching the signature
            // question answered above.
            Assert.Equal(2, receipts.Count);
            Assert.True(receipts[0].SignatureRequired);
        }

        [Fact]
        public void CancelInTheDialogCancelsTheTransaction()
        {
            var adapter = new TerminalAdapter(Pos);
            var completed = new ManualResetEvent(false);
            Transaction transaction = null;
            adapter.TransactionCompleted += t => { transaction = t; completed.Set(); };
            Assert.True(Dialogs.OnUIThread(() => adapter.PurchaseMidTid("400", "401", 10008, 0)));
            // Cancel is pressed while the question is showing, so the dialog asks the presenter to
            // cancel.
            Dialogs.WaitFor(Dialogs.WaitForDialog(), form => Showing(form, "_btnAnswerYES"), form => Dialogs.Click(form, "_btnCancel"));
            Assert.True(completed.WaitOne(30000));
            Assert.Equal("CANCELLED", transaction.Result);
        }

        [Fact]
        public void SyncRefundAndOpenTabReturnTheirTransactions()
        {
            var sync = new TerminalAdapterSync(Pos);
            // The empty handler leaves the dialog alone; Run returns the result once the
            // synchronous call has returned.
            ITransactionResult refund = Dialogs.Run(() => sync.Refund(2500), form => { });
            Assert.False(refund.ErrorOccurred());
            Assert.Equal("APPROVED", refund.GetTransaction().GetResult());
            ITransactionResult tab = Dialogs.Run(() => sync.OpenTab(5000), form => { });
            Assert.StartsWith("TAB", tab.GetTransaction().GetCompletionReference());
        }

        [Fact]
        public void EasyclaimRunsTheClaimAndCarriesItsTransactionID()
        {
            var easyclaim = new TerminalAdapterEasyclaim(Pos);
            ITransactionResult bulkBill = Dialogs.Run(() => easyclaim.BulkBillClaim("<claim patient=\"1\"/>", true), form => { });
            Assert.Equal("APPROVED", bulkBill.GetTransaction().GetResult());
            Assert.StartsWith("EC", bulkBill.GetTransaction().GetEasyclaimTransactionID());
            // Part paid with explicit merchant and terminal IDs; the text of its first receipt
            // must contain EASYCLAIM PARTPAID.
            Assert.Contains("EASYCLAIM PARTPAID", Dialogs.Run(() => easyclaim.PartPaidClaimMidTid("400", "400", "<claim/>"), form => { }).GetTransaction().GetReceipts()[0]);
        }

        [Fact]
        public void WithThePrinterTypePOSEachReceiptIsPrintedOnThePOSsPrinter()
        {
            string printed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrintedReceipts.txt");
            File.Delete(printed);
            // With the registry printer type set to POS, each receipt is expected in
            // PrintedReceipts.txt beside the test binaries.
            new RegistryEditor().SetRegistryValue(RegistryKeys.PRINTER_TYPE, "POS");
            ITransactionResult result = Dialogs.Run(() => new TerminalAdapterSync(Pos).Purchase(2500, 0), form => { });
            Assert.Contains(result.GetTransaction().GetReceipts()[0], File.ReadAllText(printed));
        }

        [Fact]
        public void AStartThatCantReachTheServerAsksToTryAgainOrStop()
        {
            string baseUrl = StandIn.BaseUrl;
            // No server answers on the free local port, so starting the purchase cannot connect.
            StandIn.BaseUrl = "http://localhost:" + StandIn.FreePort();
            try
            {
                string shown = null;
                ITransactionResult result = Dialogs.Run(() => new TerminalAdapterSync(Pos).Purchase(2500, 0), dialog =>
                {
                    // Answer buttons are named from their text, space included, so the retry
                    // button is "_btnAnswerTry Again".
                    Dialogs.WaitFor(dialog, form => Showing(form, "_btnAnswerTry Again"), form => Dialogs.Click(form, "_btnAnswerTry Again"));
                    Dialogs.WaitFor(dialog, form => Dialogs.Text(form, "_lblStatus") == "Retrying Transaction ...", form => { });
                    Dialogs.WaitFor(dialog, form => Showing(form, "_btnAnswerStop"), form => Dialogs.Click(form, "_btnAnswerStop"));
                    // Once the error ends the transaction, the Cancel button reads Close, and
                    // clicking it closes the dialog.
                    Dialogs.WaitFor(dialog, form => Dialogs.Text(form, "_btnCancel") == "Close", form =>
                    {
                        shown = Dialogs.Text(form, "_lblStatus");
                        Dialogs.Click(form, "_btnCancel");
                    });
                });
                Assert.Equal("Could not connect to Mivolin.", shown);
                Assert.Equal("Could not connect to Mivolin.", result.GetError().GetErrorMessage());
                // IsTransactionStarted is false because the start itself failed.
                Assert.False(result.GetError().IsTransactionStarted());
            }
            finally
            {
                // Restored so that later tests reach the server again.
                StandIn.BaseUrl = baseUrl;
            }
        }
    }
}
