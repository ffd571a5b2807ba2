/*
 * Drives a terminal transaction from the main window. The start presenter begins the transaction,
 * and then updates are polled on a BackgroundWorker. Each completed poll either merges the
 * returned Transaction, shows its question or status and prints any new receipt, or routes the
 * error by severity. Polling restarts itself from the completion handler until the transaction is
 * complete, and it is blocked while _updatesStopped or _updatesOff is set. A cancel stops polling
 * and sends a cancel request on a second worker. Once that response arrives, the view is told and
 * polling resumes.
 */
using System;
using System.ComponentModel;
using System.Threading;
using log4net;
using Mivolin.Common.Utility;
using Mivolin.Integ.Domain;
using Mivolin.Integ.Domain.Printing;
using Mivolin.Integ.Domain.RequestManagers;
using Mivolin.Integ.Domain.RequestManagers.Requests;
using Mivolin.Integ.Domain.RequestManagers.Responses;
using Mivolin.Integ.Domain.Utilities;
using Mivolin.Integ.Presenters.SubPresenters;

namespace Mivolin.Integ.Presenters
{
    public class MainPresenter : IMainPresenter
    {
        /// <summary>
        /// Starts as NullLogger.Instance, so _logger is never null before the Logger setter
        /// replaces it.
        /// </summary>
        protected ILog _logger = NullLogger.Instance;

        private readonly ICancelRequestManager _cancelManager;
        private readonly ICOMPrinter _comPrinter;
        private readonly IMivolinConfigurationProvider _config;
        private readonly IStartTransactionPresenter _startTransactionPresenter;
        private readonly IQuestionPresenter _questionPresenter;
        private readonly IUpdateRequestManager _updateManager;
        /// <summary>
        /// Each cancel or poll creates a new worker, so these fields hold only the latest one,
        /// which AttemptCancel and StartUpdate inspect.
        /// </summary>
        private BackgroundWorker _bgwCancel;
        private BackgroundWorker _bgwUpdate;
        /// <summary>
        /// Text of the last receipt shown and printed. CheckForNewReceipt compares against it, so a
        /// receipt repeated in later polls is handled once.
        /// </summary>
        private string _lastReceiptText = string.Empty;
        private readonly ITerminalAdapterView _view;
        private Transaction _transaction = new Transaction();
        /// <summary>
        /// _updatesOff is set from outside through UpdatesOff, and _updatesStopped is toggled by
        /// StopUpdates and StartUpdates around a cancel; either one makes StartUpdate return early.
        /// </summary>
        private bool _updatesOff;
        private bool _updatesStopped;

        public MainPresenter(ITerminalAdapterView view, IUpdateRequestManager updateManager, ICancelRequestManager cancelManager,
            ICOMPrinter comPrinter, IMivolinConfigurationProvider config, IStartTransactionPresenter startTransactionPresenter, IQuestionPresenter questionPresenter)
        {
            _view = view;
            _config = config;
            _startTransactionPresenter = startTransactionPresenter;
            _updateManager = updateManager;
            _cancelManager = cancelManager;
            _comPrinter = comPrinter;
            _questionPresenter = questionPresenter;
        }

        public Transaction Transaction
        {
            get
            {
                return _transaction;
            }
            // The incoming transaction takes the merged terminal messages, custom messages, Error
            // and Easyclaim flag from the current one. Messages added locally through
            // AddCustomMessage and the flag set in StartTransactionOperation therefore survive
            // each poll.
            set
            {
                lock (_transaction)
                {
                    value.MergeTerminalMessages(_transaction.TerminalMessages);
                    value.CustomMessages = _transaction.CustomMessages;
                    value.Error = _transaction.Error;
                    value.IsEasyclaim = _transaction.IsEasyclaim;
                    _transaction = value;
                }
            }
        }

        public void UpdatePreviousMessages()
        {
            _view.PreviousMessages = Transaction.PreviousMessages();
        }

        public ILog Logger { set { _logger = value; } }

        [CoverageEx]
        public bool InTestMode
        {
            // True only when the configuration provider's runtime type has exactly this full type
            // name.
            get { return _config.GetType().ToString() == "Mivolin.Integ.Domain.Tests.TestConfigurationProvider"; }
        }

        public BackgroundWorker BgwCancel
        {
            get { return _bgwCancel; }
        }

        public bool UpdatesOff
        {
            set { _updatesOff = value; }
        }

        public IRetryQuestion CurrentRetryQuestion
        {
            set { _questionPresenter.CurrentRetryQuestion = value; }
        }

        public void DisplayQuestion(IQuestion question)
        {
            _view.DisplayQuestion(question);
        }

        public void StopRequested(Error error)
        {
            _questionPresenter.StopRequested(error);
        }

        /// <summary>
        /// Copies the request's ID into the current transaction. It sets Easyclaim only when the
        /// request's exact runtime type is EasyclaimTransactionRequest, so a subclass would not
        /// match. It then hands off to the start presenter with this presenter as the callback
        /// target.
        /// </summary>
        public void StartTransactionOperation(TransactionRequest transactionRequest)
        {
            Transaction.ID = transactionRequest.Transaction.ID;
            if (transactionRequest.GetType() == typeof(EasyclaimTransactionRequest))
                Transaction.IsEasyclaim = true;
            _startTransactionPresenter.StartTransaction(this, transactionRequest);
        }

        /// <summary>
        /// The update worker is asked to cancel and _updatesStopped is set before the cancel is
        /// sent. A poll that completes meanwhile is then dropped by UpdateComplete and cannot
        /// restart polling. The cancel request is built from the current transaction, and
        /// CancelCompleted handles its result.
        /// </summary>
        public void AttemptCancel()
        {
            if (_bgwUpdate != null)
                _bgwUpdate.CancelAsync();

            StopUpdates();
            _view.RemoveQuestion();

            _view.DisplayStatus("Sending Cancel ...");

            Request cancelRequest = new Request(Transaction);
            _bgwCancel = new BackgroundWorker();
            BgwCancel.DoWork += _cancelManager.InitiateRequest;
            BgwCancel.RunWorkerCompleted += CancelCompleted;
            BgwCancel.RunWorkerAsync(cancelRequest);
        }

        public void AnswerQuestion(string inputText)
        {
            _questionPresenter.AnswerQuestion(this, inputText);
        }

        /// <summary>
        /// Returns while updates are stopped or off, or while a worker is still busy and not being
        /// cancelled, so at most one live poll runs. A worker with a pending cancel is replaced
        /// rather than waited for.
        /// </summary>
        public void StartUpdate()
        {
            if (_updatesStopped || _updatesOff)
                return;
            if (_bgwUpdate != null && _bgwUpdate.IsBusy && !_bgwUpdate.CancellationPending)
                return;

            Request request = new Request(Transaction);
            _bgwUpdate = new BackgroundWorker();
            // The update manager receives the _bgwUpdate field and the DoWork args, whose Argument
            // is the request built above; WorkerSupportsCancellation lets AttemptCancel's
            // CancelAsync reach it.
            _bgwUpdate.DoWork += delegate (object sender, DoWorkEventArgs e) { _updateManager.InitiateRequest(_bgwUpdate, e); };
            _bgwUpdate.RunWorkerCompleted += UpdateComplete;
            _bgwUpdate.WorkerSupportsCancellation = true;
            _bgwUpdate.RunWorkerAsync(request);
        }

        /// <summary>
        /// A worker exception is reported as an unexpected error with transactionStarted true.
        /// Otherwise the result is dropped when updates are stopped, the worker was cancelled,
        /// there is no result, or the result's type name contains "Exception". A remaining Response
        /// is routed by error severity, or treated as a TransactionResponse when it has no error.
        /// </summary>
        public void UpdateComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ReportTTAError(e.Error, true);
                return;
            }

            if (_updatesStopped || e == null || e.Cancelled || e.Result == null || e.Result.GetType().ToString().IndexOf("Exception") != -1)
                return;
            Response response = (Response)e.Result;
            if (response.ErrorOccurred)
                ErrorOccurredDuringUpdate(response.Error);
            else
            {
                TransactionResponse transactionResponse = (TransactionResponse)response;
                UpdateSuccessful(transactionResponse.Transaction);
            }
        }

        public void ReportTTAError(Exception ex, bool transactionStarted)
        {
            // Puts the exception's message inside a fixed user-facing text and shows it through
            // the same view call as server errors.
            Error error = new Error(string.Format("The Mivolin Terminal Adapter encounted an unexpected error. Please inform Mivolin Immediately. ({0})", ex.Message), transactionStarted);
            ReportServerError(error);
        }

        /// <summary>
        /// The error list is reset and the new transaction merged in, then its question or status
        /// and any new receipt are shown. Polling continues until Completed, when the view is told
        /// instead.
        /// </summary>
        private void UpdateSuccessful(Transaction transaction)
        {
            ClearTransactionErrors();
            Transaction = transaction;
            DisplayUpdates(Transaction);
            CheckForNewReceipt(transaction);
            if (Transaction.Completed)
                _view.TransactionComplete(Transaction);
            else
                StartUpdate();
        }

        /// <summary>
        /// A pending question goes to the question presenter instead of the status line; the
        /// previous-messages list is refreshed either way.
        /// </summary>
        private void DisplayUpdates(Transaction transaction)
        {
            if (transaction.HasQuestion)
                _questionPresenter.AskQuestion(this, transaction.Question);
            else
                _view.DisplayStatus(transaction.CurrentMessage);
            _view.PreviousMessages = transaction.PreviousMessages();
        }

        /// <summary>
        /// Records the error on the current transaction, then branches on severity: Fatal is shown
        /// as an error, AskRetry asks the user, and Retry retries automatically. Any other severity
        /// only records the error, and no new poll is started here.
        /// </summary>
        private void ErrorOccurredDuringUpdate(Error error)
        {
            Transaction.UpdateErrorsSinceComplete.Add(error);
            switch (error.Severity)
            {
                case ErrorSeverity.Fatal:
                    ReportServerError(error);
                    break;
                case ErrorSeverity.AskRetry:
                    _questionPresenter.AskRetryQuestion(this, error);
                    break;
                case ErrorSeverity.Retry:
                    UpdateIntendsToRetry(error);
                    break;
            }
        }

        /// <summary>
        /// The error was already added by ErrorOccurredDuringUpdate, so the first and second errors
        /// (counts 1 and 2) retry automatically. The third (count 3) asks the user instead.
        /// </summary>
        private void UpdateIntendsToRetry(Error error)
        {
            if (Transaction.UpdateErrorsSinceComplete.Count < 3)
            {
                string message = string.Format("Error: {0} - Retrying Request", error.ErrorMessage);
                Transaction.AddCustomMessage(message);
                _view.DisplayStatus(message);
                _view.PreviousMessages = Transaction.PreviousMessages();
                // Sleeps on the thread running the completion handler, not on the worker, before
                // the next poll.
                Thread.Sleep(_config.MilliSecondsBetweenRetries);
                StartUpdate();
            }
            else
                _questionPresenter.AskRetryQuestion(this, error);
        }

        /// <summary>
        /// Replaces the current transaction's error list with an empty one, which resets the count
        /// UpdateIntendsToRetry checks.
        /// </summary>
        public void ClearTransactionErrors()
        {
            Transaction.UpdateErrorsSinceComplete = new System.Collections.Generic.List<Error>();
        }

        public void ErrorOccurred(Error error)
        {
            _view.ErrorOccurred(error);
        }

        /// <summary>
        /// Only sets the flag. A poll already running still finishes, but UpdateComplete drops its
        /// result.
        /// </summary>
        public void StopUpdates()
        {
            _logger.Info("Updates turned off");
            _updatesStopped = true;
        }

        /// <summary>
        /// Clears the flag and polls at once; StartUpdate still returns early if _updatesOff is
        /// set.
        /// </summary>
        public void StartUpdates()
        {
            _logger.InfoFormat("Updates turned on");
            _updatesStopped = false;
            StartUpdate();
        }

        public void CancelCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A worker exception is a failed cancel, so polling restarts. With no result,
            // CancelFinished is not reached, so the view is not told and updates stay stopped.
            if (e.Error != null)
            {
                CancelReceievedServerError(e.Error.Message);
                return;
            }
            if (e.Result == null)
                return;
            Response response = (Response)e.Result;
            // Whether or not the cancel failed, CancelFinished runs, so the view is told and
            // polling resumes; only the custom message differs.
            if (response.ErrorOccurred)
                CancelReceievedServerError(response.Error.ErrorMessage);
            else
            {
                Transaction.AddCustomMessage("Cancel was sent");
                CancelFinished();
            }
        }

        private void CancelReceievedServerError(string errorMessage)
        {
            Transaction.AddCustomMessage(string.Format("Could not cancel the request - {0}", errorMessage));
            CancelFinished();
        }

        private void CancelFinished()
        {
            _view.CancelFinished();
            StartUpdates();
        }

        /// <summary>
        /// Shows and prints a receipt only when its text differs from the last one handled. The
        /// text is recorded after printing, so _lastReceiptText is not updated if Print throws.
        /// </summary>
        private void CheckForNewReceipt(Transaction transaction)
        {
            if (transaction.NewestReceipt != null && transaction.NewestReceipt.Text != _lastReceiptText)
            {
                _view.NewReceiptReady(transaction.NewestReceipt);
                _comPrinter.Print(transaction.NewestReceipt);
                _lastReceiptText = transaction.NewestReceipt.Text;
                // This is so that we have time to turn confirm sig button grey.
                if (transaction.Completed)
                    Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Only logs; no request is sent.
        /// </summary>
        public void CancelClickedWhenUnhooked()
        {
            _logger.Info("Cancel button clicked, but cancel already in progress, disregarded click.");
        }

        public void DisplayStatus(string message)
        {
            _view.DisplayStatus(message);
        }

        public void AddCustomMessage(string message)
        {
            Transaction.AddCustomMessage(message);
        }

        public void CancelButtonEnabled()
        {
            _view.CancelButtonEnabled();
        }

        public void ReportServerError(Error error)
        {
            _view.ErrorOccurred(error);
        }

        /// <summary>
        /// Records the reason on the transaction, then answers the current question with "YES"
        /// through the same path as typed input.
        /// </summary>
        public void AutomaticallyAnswerYes()
        {
            string message = "60 Seconds elapsed and no response about signature, answering yes automatically.";
            _logger.InfoFormat(message);
            Transaction.AddCustomMessage(message);
            AnswerQuestion("YES");
        }
    }
}
