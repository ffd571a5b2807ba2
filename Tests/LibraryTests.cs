using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Mivolin.Common.Settings;
using Mivolin.Common.Utility;
using Mivolin.Integ;
using Mivolin.Integ.Domain;
using Mivolin.Integ.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class LibraryTests
    {
        private static readonly POSInformation Pos = new POSInformation("ACME", "ACME POS", "1.2.3", "123 Happy Lane");

        [Fact]
        public void VersionNumberPartsAreTheLibrarysVersion()
        {
            var adapter = new TerminalAdapter(Pos);
            // The three parts are joined with dots, so 1.4.7 means major 1, minor 4 and patch 7.
            Assert.Equal("1.4.7", adapter.VersionNumberMajor() + "." + adapter.VersionNumberMinor() + "." + adapter.VersionNumberPatch());
        }

        [Fact]
        public void IssueGiftCardRaisesItsErrorAndIsRefused()
        {
            var adapter = new TerminalAdapter(Pos);
            Error raised = null;
            adapter.ErrorOccured += error => raised = error;
            // raised is read straight after the call, so ErrorOccured fires before IssueGiftCard
            // returns false.
            Assert.False(adapter.IssueGiftCard(1000));
            Assert.Equal("Issue Gift Card is not implemented at the moment.", raised.ErrorMessage);
            Assert.False(raised.TransactionStarted);
        }

        [Fact]
        public void ADialogThatFailsToOpenRaisesAnErrorAndFreesTheAdapter()
        {
            var container = new WindsorContainer();
            new WindsorContainer().AddChildContainer(container);
            // The registered factory method throws, so resolving ITerminalAdapterFormCreator fails
            // with "No display".
            container.Register(Component.For<ITerminalAdapterFormCreator>().UsingFactoryMethod<ITerminalAdapterFormCreator>(() => throw new InvalidOperationException("No display")));
            IoC.Initialise(container);
            try
            {
                var adapter = new TerminalAdapter(Pos);
                var raised = new System.Collections.Generic.List<Error>();
                adapter.ErrorOccured += error => raised.Add(error);
                // Purchase still returns true; the failure arrives afterwards as an ErrorOccured
                // event, so the test waits for it.
                Assert.True(Dialogs.OnUIThread(() => adapter.Purchase(1000, 0)));
                Dialogs.WaitUntil(() => raised.Count == 1);
                Assert.StartsWith("The Mivolin Terminal Adapter encounted an unexpected error.", raised[0].ErrorMessage);
                // A second purchase that starts and raises a second error shows the first failure
                // did not leave the adapter busy.
                Assert.True(Dialogs.OnUIThread(() => adapter.Purchase(1000, 0)));
                Dialogs.WaitUntil(() => raised.Count == 2);
            }
            finally
            {
                // Reset in finally so that the throwing factory does not reach later tests.
                IoC.Initialise(null);
            }
        }

        [Fact]
        public void HeadlessPurchaseWithoutAKeyReportsThatNothingIsConfigured()
        {
            // Emptying the terminal key in the registry gives the not-configured error asserted
            // below.
            new RegistryEditor().SetRegistryValue(RegistryKeys.TERMINAL_KEY, string.Empty);
            var adapter = new TerminalAdapterHeadless(Pos);
            var raised = new TaskCompletionSource<Error>();
            adapter.ErrorOccured += error => raised.TrySetResult(error);
            Assert.True(adapter.Purchase(1000, 0));
            // TrySetResult keeps only the first error if more are raised.
            Assert.True(raised.Task.Wait(10000));
            Assert.Equal("The MID, TID and Terminal Key are not configured. Please run the Configuration process.", raised.Task.Result.ErrorMessage);
            Assert.False(raised.Task.Result.TransactionStarted);
        }

        [Fact]
        public void SyncPurchaseWithoutAKeyShowsTheErrorInTheDialogAndReturnsIt()
        {
            new RegistryEditor().SetRegistryValue(RegistryKeys.TERMINAL_KEY, string.Empty);
            string shown = null;
            // The dialog is done once its cancel button reads Close. The status label is captured
            // on the dialog's thread, and then Close is clicked so that the sync call can return.
            ITransactionResult result = Dialogs.Run(() => new TerminalAdapterSync(Pos).Purchase(1000, 0),
                form => Dialogs.WaitFor(form, f => ((Button)f.Controls.Find("_btnCancel", true)[0]).Text == "Close",
                    f => { shown = f.Controls.Find("_lblStatus", true)[0].Text; Dialogs.Click(f, "_btnCancel"); }));
            Assert.True(result.ErrorOccurred());
            // The dialog showed the same message the returned result carries.
            Assert.Equal(result.GetError().GetErrorMessage(), shown);
        }
    }
}
