using System.Linq;
using System.Threading;
using Mivolin.Integ.Domain;
using Xunit;

namespace Tests
{
    public class HeadlessTests
    {
        public HeadlessTests()
        {
            StandIn.Terminal("200", "200");
        }

        [Fact]
        public void PurchaseRunsThroughTheTerminalsMessagesToAnApprovedTransaction()
        {
            var pos = new Headless().Run(adapter => adapter.Purchase(2500, 500));
            Assert.Null(pos.Error);
            Assert.Contains("Present card", pos.Messages);
            Assert.Contains("Processing", pos.Messages);
            Assert.Equal("APPROVED", pos.Completed.Result);
            Assert.Equal("COMPLETE", pos.Completed.Status);
            Assert.Equal("VISA", pos.Completed.CardType);
            Assert.NotEmpty(pos.Completed.AuthorisationCode);
            Assert.StartsWith("TIP", pos.Completed.TipCompletionReference);
            // Single() also asserts that exactly one receipt came back.
            Assert.Contains("CASH OUT $5.00", pos.Receipts.Single().Text);
        }

        [Theory]
        [InlineData("YES", "APPROVED")]
        [InlineData("NO", "DECLINED")]
        public void TheSignatureQuestionsAnswerDecidesTheResult(string answer, string result)
        {
            // Every question gets the same answer, but only the first asking of Signature OK? is
            // answered, because Headless skips repeats.
            var pos = new Headless(question => answer).Run(adapter => adapter.PurchaseMidTid("200", "201", 10008, 0));
            Assert.Equal("Signature OK?", pos.Questions.First().Text);
            Assert.Equal(new[] { "YES", "NO" }, pos.Questions.First().GetAnswers());
            Assert.True(pos.Receipts.First().SignatureRequired);
            Assert.Equal(result, pos.Completed.Result);
        }

        [Fact]
        public void RefundAndOpenTabComplete()
        {
            Assert.Equal("APPROVED", new Headless().Run(adapter => adapter.Refund(2500)).Completed.Result);
            // A 2551 refund through RefundMidTid is declined here, while the 2500 refund above is
            // approved.
            Assert.Equal("DECLINED", new Headless().Run(adapter => adapter.RefundMidTid("200", "200", 2551)).Completed.Result);
            Transaction tab = new Headless().Run(adapter => adapter.OpenTabMidTid("200", "200", 5000)).Completed;
            // An open tab's reference starts with TAB, while a purchase gives a TIP-prefixed tip
            // completion reference.
            Assert.StartsWith("TAB", tab.CompletionReference);
        }

        [Fact]
        public void CancelBeforeCompletionGivesACancelledResult()
        {
            // Answering null leaves the signature question open, so the transaction waits until
            // the cancel below.
            var pos = new Headless(question => { return null; });
            pos.Run(adapter =>
            {
                bool started = adapter.Purchase(10008, 0);
                // The cancel runs on a pool thread because start must return before Run waits for
                // the end. It first waits for a question so that the cancel lands while the
                // transaction is still in progress.
                ThreadPool.QueueUserWorkItem(state =>
                {
                    Dialogs.WaitUntil(() => pos.Questions.Count > 0);
                    adapter.AttemptCancel();
                });
                return started;
            });
            Assert.Equal("CANCELLED", pos.Completed.Result);
        }

        [Fact]
        public void ASecondTransactionWhileOneRunsIsRefused()
        {
            var pos = new Headless(question => "YES");
            // Run is not used: the purchase is left running, so each call below meets a busy
            // adapter and returns false.
            bool started = pos.Adapter.Purchase(10008, 0);
            Assert.False(pos.Adapter.Refund(100));
            Assert.False(pos.Adapter.IssueGiftCard(100));
            Assert.False(pos.Adapter.Refund(100));
            // With no Run to wait on, the test polls Completed itself.
            Dialogs.WaitUntil(() => pos.Completed != null);
            Assert.True(started);
            Assert.Equal("APPROVED", pos.Completed.Result);
        }

        [Fact]
        public void AServerThatStopsAnsweringIsRetriedThenAsksTryAgainOrStop()
        {
            string baseUrl = StandIn.BaseUrl;
            try
            {
                // Only a question offering Stop is answered; the earlier Signature OK? gets null
                // and stays open while the base URL is switched.
                var pos = new Headless(question => question.Answers.Contains("Stop") ? "Stop" : null);
                pos.Run(adapter =>
                {
                    bool started = adapter.Purchase(10008, 0);
                    Dialogs.WaitUntil(() => pos.Questions.Count > 0);
                    // After the first question the base URL points at a port from FreePort, so
                    // later requests meet the network error asserted below.
                    StandIn.BaseUrl = "http://localhost:" + StandIn.FreePort();
                    return started;
                });
                // Two retry messages come before the Try Again or Stop question. Answering Stop
                // ends the run with an Error rather than a completed transaction.
                Assert.Equal(2, pos.Messages.Count(message => message == "Error: Network error occurred. - Retrying Request"));
                Assert.Equal("Network error occurred." + System.Environment.NewLine + "Do you want to try again, or give up on the transaction and stop?", pos.Questions.Last().Text);
                Assert.Equal(new[] { "Try Again", "Stop" }, pos.Questions.Last().GetAnswers());
                Assert.Equal("Network error occurred.", pos.Error.ErrorMessage);
            }
            finally
            {
                // The base URL is shared static state, so it is put back even when an assertion
                // fails.
                StandIn.BaseUrl = baseUrl;
            }
        }
    }
}
