using System;
using System.IO;
using System.Threading;
using Interface.FW;
using Interface.FW.Presenter;
using Mivolin.Common.Utility;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The file watcher program's presenter as the program joins it, watching a folder of its own;
    /// request files are dropped in as a POS would.
    /// </summary>
    public class FileWatcherTests
    {
        /// <summary>
        /// The trailing separator lets the rest of the class build paths by plain concatenation,
        /// e.g. _folder + "3001.request".
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "FileWatcher" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        private readonly IFolderWatcherPresenter _presenter;

        public FileWatcherTests()
        {
            StandIn.Terminal("600", "600");
            // A no-op on the shared UI thread forces Dialogs' static host form to start before the
            // presenter is built, so the first UI thread exists before any dialog work.
            Dialogs.OnUIThread(() => true);
            IoCFW.Initialise(Program.BuildContainer());
            _presenter = IoCFW.Resolve<IFolderWatcherPresenter>();
            _presenter.StartWatching(_folder);
        }

        /// <summary>
        /// The request is written beside the folder and moved in whole, as a POS should.
        /// </summary>
        private string Request(string id, string content)
        {
            string written = Path.GetTempFileName();
            File.WriteAllText(written, content);
            File.Move(written, _folder + id + ".request");
            // The .complete file marks the end of a request; the first event, numbered 0001, is
            // the one returned: a receipt on success, an error for a bad request.
            Dialogs.WaitUntil(() => File.Exists(_folder + id + ".complete"));
            return File.ReadAllText(_folder + id + ".0001.event");
        }

        [Fact]
        public void PurchaseAndRefundRequestsRunAndLeaveTheirEvents()
        {
            // This request carries its own Mid/Tid, and the receipt line expected below shows
            // 600/601, the request's pair rather than the 600/600 prepared in the constructor.
            string receipt = Request("3001", "[Request]\nRequestType=Purchase\nAmountPurchase=2500\nAmountCashout=500\nMid=600\nTid=601\nPosProductVendor=ACME\nPosProductName=ACME POS\nPosProductVersion=1.2.3\n");
            Assert.Contains("EventType=Receipt", receipt);
            Assert.Contains("Line-1=STAND-IN TERMINAL 600/601", receipt);
            string completed = File.ReadAllText(_folder + "3001.0002.event");
            // The expected text is written with \r\n and then converted, so the check passes
            // whatever line ending the platform uses between the two keys.
            Assert.Contains("EventIndex=2\r\nEventType=TransactionCompleted".Replace("\r\n", Environment.NewLine), completed);
            Assert.Contains("Result=APPROVED", completed);
            Assert.Contains("NumberOfReceipts=1", completed);

            // A lower-case section and lower-case keys are still accepted, so section and key
            // names are matched without regard to case.
            Request("3002", "[request]\nrequesttype=refund\namountrefund=1200\n");
            Assert.Contains("Line-2=REFUND", File.ReadAllText(_folder + "3002.0001.event"));
            Assert.Contains("Result=APPROVED", File.ReadAllText(_folder + "3002.0002.event"));
        }

        [Theory]
        [InlineData("[Other]\nRequestType=Purchase\n", "no [Request] scetion in request file")]
        [InlineData("[Request]\nRequestType=Void\n", "RequestType not supported")]
        [InlineData("[Request]\nRequestType=Refund\n", "No AmountRefund key in [Request] section")]
        [InlineData("[Request]\nRequestType=Purchase\nAmountPurchase=-5\n", "Invalid AmountPurchase amount")]
        [InlineData("[Request]\nRequestType=Purchase\nAmountPurchase=10\nAmountCashout=1.5\n", "Invalid AmountCashout amount")]
        [InlineData("[Request\nRequestType=Purchase\n", "Request file could not be opened. Or was malformed.")]
        public void AnInvalidRequestLeavesAnErrorEvent(string content, string message)
        {
            // Every case uses id 3003; each theory case gets its own instance and so its own
            // folder.
            string error = Request("3003", content);
            Assert.Contains("EventType=ErrorOccurred", error);
            Assert.Contains("ErrorMessage=Invalid Request: " + message, error);
            Assert.Contains("IsTransactionStarted=false", error);
        }

        [Fact]
        public void TheShutdownFileStopsTheProgram()
        {
            var stopped = new ManualResetEvent(false);
            _presenter.ShutDown += () => stopped.Set();
            // An empty file named SHUTDOWN is enough: ShutDown is raised and the file is gone
            // afterwards.
            File.WriteAllText(_folder + "SHUTDOWN", string.Empty);
            Assert.True(stopped.WaitOne(10000));
            Assert.False(File.Exists(_folder + "SHUTDOWN"));
        }
    }
}
