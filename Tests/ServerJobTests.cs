using System;
using System.IO;
using System.Linq;
using Mivolin.Common.XML;
using Mivolin.Integ;
using Mivolin.Integ.Domain;
using Mivolin.Integ.Domain.RequestManagers.Requests;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The jobs that need no dialog, against the integration server stand-in.
    /// </summary>
    public class ServerJobTests
    {
        /// <summary>
        /// Formatted as yyyyMMdd, the day form the report calls take and settlement returns.
        /// </summary>
        private static readonly string Today = DateTime.Today.ToString("yyyyMMdd");

        public ServerJobTests()
        {
            StandIn.Terminal("300", "300");
        }

        [Fact]
        public void ReportsAreBuiltFromTheDaysTransactions()
        {
            // A terminal of its own, 310/310, limits the counts below to this test's one purchase
            // and one refund.
            StandIn.Terminal("310", "310");
            new Headless().Run(adapter => adapter.Purchase(2500, 0));
            new Headless().Run(adapter => adapter.Refund(1000));
            var reports = new TerminalAdapterReports();

            IReport summary = reports.ReconciliationReportSummary(Today);
            Assert.False(summary.ErrorOccurred());
            Assert.Equal("ReconciliationReportSummary", summary.GetName());
            Assert.Contains("<total type=\"purchase\" count=\"1\" amount=\"2500\"/>", summary.GetText());
            Assert.Contains("<total type=\"refund\" count=\"1\" amount=\"1000\"/>", summary.GetText());

            // Splitting on "<transaction " gives one more piece than there are elements, so Length
            // - 1 counts them: 2, for the purchase and the refund.
            Assert.Equal(2, reports.ReconciliationReportDetailedMidTid("310", "310", Today).GetText().Split(new[] { "<transaction " }, StringSplitOptions.None).Length - 1);

            string text = reports.TransactionSummaryReport(Today).GetText();
            Assert.Contains("TRANSACTION REPORT", text);
            Assert.DoesNotContain("MEDIUM", text);
            Assert.Contains("PURCHASE x1", text);
            Assert.Contains("$25.00", reports.TransactionDetailedReportMidTid("310", "310", Today).GetText());
        }

        [Theory]
        [InlineData("500", "200", "There was an internal error in the Mivolin integration server. Please notify Mivolin.")]
        [InlineData("504", "200", "There was a problem communicating with the terminal.")]
        [InlineData("200", "403", "Invalid pairing - please pair again with the terminal.")]
        public void AReportErrorComesBackInsideTheReport(string merchantID, string terminalID, string message)
        {
            // The error comes back inside the report instead of being thrown, and the report's
            // text is null.
            IReport report = new TerminalAdapterReports().TransactionSummaryReportMidTid(merchantID, terminalID, Today);
            Assert.True(report.ErrorOccurred());
            Assert.Equal(message, report.GetError().ErrorMessage);
            Assert.Null(report.GetText());
        }

        [Fact]
        public void ManualSettlementSettlesTheDayOnce()
        {
            StandIn.Terminal("300", "301");
            // The constructor prepared 300/300, but this test settles 300/301. The first settle
            // succeeds and moves the business day to tomorrow.
            ISettlementResult first = new TerminalAdapterSettlement().ManuallySettle();
            Assert.Equal("SUCCESS", first.GetResult());
            Assert.Equal(DateTime.Today.AddDays(1).ToString("yyyyMMdd"), first.GetCurrentTerminalBusinessDay());
            // Settling 300/301 again, or 300/333 under the same merchant, gives ALREADY_SETTLED.
            Assert.Equal("ALREADY_SETTLED", new TerminalAdapterSettlement().ManuallySettleMidTid("300", "301").GetResult());
            Assert.Equal("ALREADY_SETTLED", new TerminalAdapterSettlement().ManuallySettleMidTid("300", "333").GetResult());
        }

        [Theory]
        [InlineData("202", "Request was not accepted by the Mivolin integration server.")]
        [InlineData("400", "Request values do not meet requirements.")]
        [InlineData("500", "There was an internal error in the Mivolin integration server. Please notify Mivolin.")]
        public void SettlementErrorTerminalsGiveTheirErrors(string terminalID, string message)
        {
            ISettlementResult result = new TerminalAdapterSettlement().ManuallySettleMidTid("300", terminalID);
            Assert.True(result.ErrorOccurred());
            Assert.Equal(message, result.GetError().GetErrorMessage());
        }

        [Fact]
        public void ATipCompletesAPurchaseOnce()
        {
            string reference = new Headless().Run(adapter => adapter.Purchase(2500, 0)).Completed.TipCompletionReference;
            var tipping = new TerminalAdapterTipping();
            // A 300-cent tip against the purchase's reference is approved the first time.
            ITipCompletionResult result = tipping.CompleteTip(reference, 300);
            Assert.False(result.ErrorOccurred());
            Assert.Equal("APPROVED", result.GetResult());
            // A second tip on the same reference fails with the request-values error, and
            // GetResult reads Error.
            ITipCompletionResult again = tipping.CompleteTipMidTid(reference, 300, "300", "300");
            Assert.True(again.ErrorOccurred());
            Assert.Equal("Error", again.GetResult());
            Assert.Equal("Request values do not meet requirements.", again.GetError().GetErrorMessage());
        }

        [Fact]
        public void AnOpenedTabClosesUpToItsLimitOrIsVoided()
        {
            string first = new Headless().Run(adapter => adapter.OpenTab(5000)).Completed.CompletionReference;
            string second = new Headless().Run(adapter => adapter.OpenTab(5000)).Completed.CompletionReference;
            var tabs = new TerminalAdapterTabCompletion();
            // 5001 is one cent over the 5000 the tab was opened for, so it fails; 4500 then closes
            // it.
            Assert.True(tabs.CloseTab(first, 5001).ErrorOccurred());
            Assert.Equal("APPROVED", tabs.CloseTabMidTid("300", "300", first, 4500).GetResult());
            Assert.Equal("APPROVED", tabs.VoidTab(second).GetResult());
            // Voiding the same tab a second time fails.
            Assert.True(tabs.VoidTabMidTid("300", "300", second).ErrorOccurred());
        }

        [Fact]
        public void XmlDownloaderReadsNodesOfADownloadedFile()
        {
            string url = StandIn.BaseUrl + "/terminals/300/300/?key=mivolin123";
            var downloader = new XmlDownloader();
            // DownloadFileForSingleNode gives the first match's text, or null when nothing
            // matches; DownloadFileForNodeList gives every match.
            Assert.Equal("Terminal 300 (not paired)", downloader.DownloadFileForSingleNode(url, "//name/text()"));
            Assert.Null(downloader.DownloadFileForSingleNode(url, "//merchant/text()"));
            Assert.Equal(new[] { "Terminal 300 (not paired)" }, downloader.DownloadFileForNodeList(url, "//name/text()").ToArray());
        }

        [Fact]
        public void CompactContainerBuildersPresentersDoTheContainersJobs()
        {
            string reference = new Headless().Run(adapter => adapter.OpenTab(5000)).Completed.CompletionReference;
            // Empty strings are passed for the MID and TID. The settlement below uses 300/302, a
            // terminal the settlement tests do not touch, so SUCCESS is expected.
            Assert.Equal("APPROVED", CompactContainerBuilder.CreateCompletionPresenter().CompleteRequest(new VoidTabRequest(reference, "", "")).Result);
            Assert.False(CompactContainerBuilder.CreateReportingPresenter().ReconciliationReport(new ReconciliationReportRequest(Today, "Summary", "xml", "", "")).ErrorOccurred());
            Assert.Equal("SUCCESS", CompactContainerBuilder.CreateSettlementPresenter().ManuallySettle(new Request("300", "302")).GetResult());

            var view = new RecordingView();
            var presenter = CompactContainerBuilder.CreateMainPresenter(view);
            // StartTransactionOperation returns before the transaction ends; the result arrives
            // through the view, so the test polls it.
            presenter.StartTransactionOperation(new StandardTransactionRequest(StartRequestType.Purchase, 2500, 0, null));
            Dialogs.WaitUntil(() => view.Completed != null);
            Assert.Equal("APPROVED", view.Completed.Result);
        }
    }
}
