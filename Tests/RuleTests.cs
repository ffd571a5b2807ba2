/*
 * Exercises single rules directly, without a dialog or a full transaction. It covers how each
 * request manager maps a failed request to a message and severity, and how MainPresenter merges
 * custom messages into each polled transaction. It also checks how failed cancels and answers are
 * reported, how a transaction request builds its parameters, and how the server's XML becomes a
 * Transaction. Managers and presenters are built with null collaborators, which is enough for the
 * members called here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Xml;
using Mivolin.Common.Utility;
using Mivolin.Integ.Domain;
using Mivolin.Integ.Domain.RequestManagers;
using Mivolin.Integ.Domain.RequestManagers.Requests;
using Mivolin.Integ.Presenters;
using Mivolin.Integ.Presenters.SubPresenters;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules the transaction jobs rest on.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Status 418 matches no entry and falls to the default, a Fatal unexpected-response error;
        /// the HTTP status is kept on each error.
        /// </summary>
        [Theory]
        [InlineData(HttpStatusCode.Forbidden, "Invalid Pairing", ErrorSeverity.AskRetry)]
        [InlineData(HttpStatusCode.NotFound, "Terminal not connected to Mivolin.", ErrorSeverity.Retry)]
        [InlineData(HttpStatusCode.Gone, "Couldn't perform update - Transaction invalid.", ErrorSeverity.AskRetry)]
        [InlineData((HttpStatusCode)418, "There was an unexpected response from the server. Please notify Mivolin immediately.", ErrorSeverity.Fatal)]
        public void AnUpdatesHttpErrorsAreItsOwnBeforeTheDefaults(HttpStatusCode status, string message, ErrorSeverity severity)
        {
            Error error = new UpdateRequestManager(null, null).LookupError(new WebRequestException(status));
            Assert.Equal(message, error.ErrorMessage);
            Assert.Equal(severity, error.Severity);
            Assert.Equal(status, error.HttpStatusCode);
        }

        [Fact]
        public void StartAndCancelErrorsHaveTheirOwnSeverities()
        {
            // The same 403 gives a start its own message and Fatal severity, against AskRetry for
            // an update, so the mapping differs by manager.
            Error forbidden = new StartTransactionRequestManager(null, null).LookupError(new WebRequestException(HttpStatusCode.Forbidden));
            Assert.Equal("Invalid pairing - please pair again with the terminal.", forbidden.ErrorMessage);
            Assert.Equal(ErrorSeverity.Fatal, forbidden.Severity);
            // StatusCode is readable text: the number with the status name in brackets for an HTTP
            // failure, and the WebExceptionStatus name when no response came.
            Assert.Equal("403 (Forbidden)", forbidden.StatusCode);

            Error unreachable = new StartTransactionRequestManager(null, null).LookupError(new WebRequestException(WebExceptionStatus.ConnectFailure));
            Assert.Equal("Could not connect to Mivolin.", unreachable.ErrorMessage);
            Assert.Equal(ErrorSeverity.AskRetry, unreachable.Severity);
            Assert.Equal("ConnectFailure", unreachable.StatusCode);

            Error cancel = new CancelRequestManager(null, null).LookupError(new WebRequestException(HttpStatusCode.BadRequest));
            Assert.Equal("Can't send cancel", cancel.ErrorMessage);
            Assert.Equal(ErrorSeverity.Retry, cancel.Severity);
        }

        [Fact]
        public void EachPollKeepsTheCustomMessagesInPlaceAndPreviousMessagesListsNewestFirst()
        {
            var presenter = new MainPresenter(new RecordingView(), null, null, null, null, null, null);
            presenter.Transaction = new Transaction { TerminalMessagesStrings = new List<string> { "A", "B" } };
            presenter.AddCustomMessage("started");
            presenter.AddCustomMessage("retrying");
            // Assigning a new Transaction carries the custom messages over. Each stays after the
            // terminal messages present when it was added, so started stays first, retrying stays
            // after B, and the new C goes last.
            presenter.Transaction = new Transaction { TerminalMessagesStrings = new List<string> { "A", "B", "C" } };

            Assert.Equal(new[] { "started", "A", "B", "retrying", "C" }, presenter.Transaction.Messages.ConvertAll(m => m.Text));
            string nl = Environment.NewLine;
            // PreviousMessages lists all but the current message, newest first, each followed by a
            // newline; C is left out because it is the current message.
            Assert.Equal("retrying" + nl + "B" + nl + "A" + nl + "started" + nl, presenter.Transaction.PreviousMessages());
            Assert.Equal("C", presenter.Transaction.CurrentMessage);
        }

        [Fact]
        public void AFailedCancelOrAnswerIsNotedAndPollingResumes()
        {
            var view = new RecordingView();
            var presenter = new MainPresenter(view, null, null, null, null, null, null) { UpdatesOff = true };
            // A cancel whose worker failed is added to the transaction's messages, with the
            // exception text appended.
            presenter.CancelCompleted(null, new RunWorkerCompletedEventArgs(null, new WebException("Connection reset"), false));
            Assert.Equal(new[] { "Could not cancel the request - Connection reset" }, presenter.Transaction.Messages.ConvertAll(m => m.Text));

            // A failed answer goes to the view's status instead, quoting the exception message.
            new QuestionPresenter(null) { MainPresenter = presenter }.AnswerQuestionCompleted(null, new RunWorkerCompletedEventArgs(null, new WebException("Connection reset"), false));
            Assert.Equal("Error: Sending answer failed, received error \"Connection reset\"", view.Status);
        }

        [Fact]
        public void APurchaseSendsItsAmountAndCashoutARefundOnlyItsAmount()
        {
            // Amounts are cents: 10008 shows as $100.08 and 500 as $5.00 in the custom message.
            var purchase = new StandardTransactionRequest(StartRequestType.Purchase, 10008, 500, null);
            // A purchase sends purchaseAmount and cashoutAmount. The refund below sends only
            // refundAmount, and integratedReceipt follows the IntegratedReceipt property.
            Assert.Equal("type=purchase&integratedReceipt=true&returnTipDataOnCompletion=true&returnExtraDataOnCompletion=true&purchaseAmount=10008&cashoutAmount=500", purchase.RequestParameters);
            Assert.Equal("Purchase started - Amount: $100.08, Cashout: $5.00", purchase.CustomMessage);
            var refund = new StandardTransactionRequest(StartRequestType.Refund, "1", "2", 2500, null) { IntegratedReceipt = false };
            Assert.Equal("type=refund&integratedReceipt=false&returnTipDataOnCompletion=true&returnExtraDataOnCompletion=true&refundAmount=2500", refund.RequestParameters);
            Assert.True(refund.MerchantInformationSupplied);
            // An empty second ID is enough to make MerchantInformationSupplied false.
            Assert.False(new StandardTransactionRequest(StartRequestType.Refund, "1", "", 2500, null).MerchantInformationSupplied);
        }

        [Fact]
        public void TheServersTransactionXmlBecomesATransaction()
        {
            var xml = new XmlDocument();
            xml.LoadXml("<transaction id=\"7\" status=\"COMPLETE\"><messages><message text=\"Present card\"/><message text=\"APPROVED\"/></messages>" +
                        "<question text=\"Signature OK?\"><option value=\"YES\"/><option value=\"NO\"/></question>" +
                        "<receipts><receipt signature-required=\"true\">SIGN</receipt><receipt>PLAIN</receipt><receipt signature-required=\"false\">DONE</receipt></receipts>" +
                        "<result>APPROVED</result><card><type>VISA</type></card><tip-amount>abc</tip-amount><extra-data><a>1</a></extra-data></transaction>");
            // Status COMPLETE sets Completed, and the current message is the last message element.
            Transaction transaction = TransactionTransformer.TransformXmlToTransaction(xml);
            Assert.True(transaction.Completed);
            Assert.Equal("7", transaction.ID);
            Assert.True(transaction.HasQuestion);
            Assert.Equal("YES,NO", transaction.Question.GetAnswersCommaDelimited());
            Assert.Equal("APPROVED", transaction.CurrentMessage);
            // SignatureRequired is true only when the attribute says true; a missing attribute
            // reads as false, and NewestReceipt is the last receipt.
            Assert.True(transaction.Receipts[0].SignatureRequired);
            Assert.False(transaction.Receipts[1].SignatureRequired);
            Assert.Equal("DONE", transaction.NewestReceipt.Text);
            Assert.False(transaction.NewestReceipt.SignatureRequired);
            Assert.Equal("VISA", transaction.CardType);
            // An unparseable tip-amount gives 0, and a missing authorisation code gives an empty
            // string rather than null.
            Assert.Equal(0, transaction.TipAmount);
            Assert.Equal(string.Empty, transaction.AuthorisationCode);
            // ExtraData keeps the inner XML of the extra-data element.
            Assert.Equal("<a>1</a>", transaction.ExtraData);
        }
    }
}
