/*
 * Starts a transaction by sending the request on a BackgroundWorker and acting on the outcome.
 * Before sending, it marks the request as using an integrated receipt unless the configuration
 * says the terminal prints. It keeps the request, so a retry resends the same object. On success
 * it records the request's custom message, starts update polling and enables cancel; on failure it
 * either asks whether to retry or reports the error through the main presenter.
 */
using System;
using System.Net;
using System.ComponentModel;
using Mivolin.Common.Utility;
using Mivolin.Common.Utility.CompactFramework.Hacks;
using Mivolin.Integ.Domain;
using Mivolin.Integ.Domain.RequestManagers;
using Mivolin.Integ.Domain.RequestManagers.Requests;
using Mivolin.Integ.Domain.RequestManagers.Responses;
using Mivolin.Integ.Presenters.SubPresenters;

namespace Mivolin.Integ.Presenters.SubPresenters
{
    public class StartTransactionPresenter : IStartTransactionPresenter
    {
        #region Fields
        private IMainPresenter _presenter;
        private readonly IStartTransactionRequestManager _startTransactionRequestManager;
        private TransactionRequest _transactionRequest;
        private BackgroundWorker _bgwStartTransaction;
        #endregion

        #region Constructor
        public StartTransactionPresenter(IStartTransactionRequestManager startTransactionRequestManager)
        {
            _startTransactionRequestManager = startTransactionRequestManager;
        }
        #endregion

        #region Properties
        public TransactionRequest TransactionRequest
        {
            set { _transactionRequest = value; }
        }

        public IMainPresenter MainPresenter
        {
            set { _presenter = value; }
        }
        #endregion

        #region IStartTransactionPresenter Methods
        public void StartTransaction(IMainPresenter presenter, TransactionRequest transactionRequest)
        {
            // Process-wide setting: raises the maximum number of concurrent connections per host
            // for ServicePoints created afterwards.
            ServicePointManager.DefaultConnectionLimit = 10;
            _presenter = presenter;
            _presenter.DisplayStatus("Commencing Transaction ...");

            // Set on the caller's request object before it is stored, so the flag also applies
            // when the request is retried.
            transactionRequest.IntegratedReceipt = IsIntegratedReceipt();
            _transactionRequest = transactionRequest;
            RunStartTransactionWorker();
        }


        private void RunStartTransactionWorker()
        {
            _bgwStartTransaction = new BackgroundWorker();
            // The stored _transactionRequest becomes the DoWork argument, and each attempt gets a
            // new worker.
            _bgwStartTransaction.DoWork += _startTransactionRequestManager.InitiateRequest;
            _bgwStartTransaction.RunWorkerCompleted += StartTransactionCompleted;
            _bgwStartTransaction.RunWorkerAsync(_transactionRequest);
        }


        public void StartTransactionCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // An exception thrown by the worker goes to ReportTTAError with false as its
                // second argument; a null result ends here with no report.
                _presenter.ReportTTAError(e.Error, false);
                return;
            }

            if (e.Result == null)
                return;
            Response response = (Response)e.Result;
            if (response.ErrorOccurred)
                ErrorOccurredDuringStartTransaction(response.Error);
            else
                StartTransactionSuccessful();
        }

        #endregion IStartTransactionPresenter Methods

        #region Private Methods

        private void StartTransactionSuccessful()
        {
            AddStartingTransactionToMessageHistory();
            _presenter.StartUpdate();
            _presenter.CancelButtonEnabled();
        }

        private void AddStartingTransactionToMessageHistory()
        {
            string message = _transactionRequest.CustomMessage;
            _presenter.AddCustomMessage(message);
            _presenter.DisplayStatus(message);
        }


        private void ErrorOccurredDuringStartTransaction(Error error)
        {
            // Every start error is marked as not started before dispatch. AskRetry shows a retry
            // question, Warning and Fatal are both reported through ReportServerError, and any
            // other severity is ignored.
            error.TransactionStarted = false;
            switch (error.Severity)
            {
                case ErrorSeverity.AskRetry:
                    StartTransactionErrorAskRetry(error);
                    break;
                case ErrorSeverity.Warning:
                    _presenter.ReportServerError(error);
                    break;
                case ErrorSeverity.Fatal:
                    _presenter.ReportServerError(error);
                    break;
            }
        }

        private void StartTransactionErrorAskRetry(Error error)
        {
            String messageString = String.Format("There was a problem starting the transaction. {0})", error.ErrorMessage);
            _presenter.AddCustomMessage(messageString);
            String messageText = String.Format("{0}{1}Do you want to try again, or give up on the transaction and stop?", error.ErrorMessage, Env.NewLine);
            // Try Again reruns the start worker with the stored request, and Stop goes to the main
            // presenter's StopRequested.
            RetryQuestion question = new RetryQuestion(
                             messageText, error, RetryStartTransaction,
                             _presenter.StopRequested);

            // Registered on the main presenter as its current retry question before being shown.
            _presenter.CurrentRetryQuestion = question;
            _presenter.DisplayQuestion(question);
        }

        public void RetryStartTransaction()
        {
            _presenter.DisplayStatus("Retrying Transaction ...");
            // Resends the request kept by StartTransaction without rebuilding it.
            RunStartTransactionWorker();
        }

        public bool IsIntegratedReceipt()
        {
            // The integrated receipt flag is the inverse of the printing-on-terminal setting.
            return !_startTransactionRequestManager.IsPrintingOnTerminalSetInConfig();
        }

        #endregion
    }
}
