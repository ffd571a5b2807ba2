/*
 * Handles questions shown during a transaction. Server questions are displayed through the main
 * presenter. An answer is sent on a BackgroundWorker after update polling stops, and polling
 * restarts when the send finishes, whether or not it succeeded. An error can instead become a
 * retry question whose Stop and Try Again answers call back into this class, which keeps that
 * question and the error that caused it. The stored main presenter is replaced by whichever
 * presenter is passed to each public call.
 */
using System;
using System.ComponentModel;
using log4net;
using Mivolin.Common.Utility;
using Mivolin.Common.Utility.CompactFramework.Hacks;
using Mivolin.Integ.Domain;
using Mivolin.Integ.Domain.RequestManagers;
using Mivolin.Integ.Domain.RequestManagers.Requests;
using Mivolin.Integ.Domain.RequestManagers.Responses;
using Mivolin.Integ.Presenters.SubPresenters;

namespace Mivolin.Integ.Presenters.SubPresenters
{
    public class QuestionPresenter : IQuestionPresenter
    {
        private IMainPresenter _presenter;
        private readonly ISendInputRequestManager _sendInputRequestManager;
        private BackgroundWorker _bgwSendInput;
        private IRetryQuestion _retryQuestion;
        private Error _errorCausingRetryQuestion;

        public QuestionPresenter(ISendInputRequestManager sendInputRequestManager)
        {
            _sendInputRequestManager = sendInputRequestManager;
        }
        /// <summary>
        /// Defaults to NullLogger.Instance until Logger is set.
        /// </summary>
        private ILog _logger = NullLogger.Instance;
        public ILog Logger
        {
            set { _logger = value; }
        }

        public IMainPresenter MainPresenter
        {
            set { _presenter = value; }
        }

        public void AskQuestion(IMainPresenter presenter, IQuestion question)
        {
            _presenter = presenter;
            _presenter.DisplayQuestion(question);
        }

        public void AskRetryQuestion(IMainPresenter presenter, Error error)
        {
            _presenter = presenter;
            
            // Add error as a message in the transaction
            String message = String.Format("Error: {0} occured - Asking stop or try again", error.StatusCode);
            // The error goes into the message history and the transaction's errors are cleared
            // before the question is shown.
            _presenter.AddCustomMessage(message);
            _presenter.UpdatePreviousMessages();
            _presenter.ClearTransactionErrors();

            _errorCausingRetryQuestion = error;
            // Index {1} is the error message and {0} the newline, so the error text comes first
            // and the prompt follows on its own line.
            String messageText = String.Format("{1}{0}Do you want to try again, or give up on the transaction and stop?",
                         Env.NewLine, error.ErrorMessage);

            // Try Again is bound to TryUpdateAgain and Stop to StopRequested; AnswerQuestion later
            // invokes one of them through CallDelegate.
            _retryQuestion = new RetryQuestion(
                                messageText, error, TryUpdateAgain, StopRequested);

            _logger.InfoFormat("Asking if user wants to stop or try again.");
            AskQuestion(_presenter, _retryQuestion);
        }

        public void TryUpdateAgain()
        {
            _presenter.DisplayStatus("Retrying Update");
            _logger.Info("Try again clicked.");
            _presenter.AddCustomMessage("Trying request again");
            // The retry consists of restarting updates; no request is resent from here.
            _presenter.StartUpdates();
        }

        public void StopRequested(Error error)
        {
            // Once a retry question has been asked, the error stored with it takes precedence over
            // the argument.
            if (ErrorCausingRetryQuestion != null)
                error = ErrorCausingRetryQuestion;
            _presenter.ErrorOccurred(error);
        }

        public void AnswerQuestion(IMainPresenter presenter, String answer)
        {
            _presenter = presenter;
            // Answers equal to STOP or TRY_AGAIN go to the pending retry question, which is then
            // dropped. Any other text is sent as the answer to a server question.
            if (answer == RetryQuestion.STOP || answer == RetryQuestion.TRY_AGAIN)
            {
                _retryQuestion.CallDelegate(answer);
                _retryQuestion = null;
            }
            else
            {
                // Polling is paused while the answer is sent; AnswerQuestionCompleted restarts it.
                presenter.StopUpdates();
                presenter.DisplayStatus(string.Format("Sending Answer '{0}' ...", answer));
                SendInputRequest request = new SendInputRequest(presenter.Transaction, answer);
                RunSendInputManager(request);
            }
        }

        public IRetryQuestion CurrentRetryQuestion
        {
            get { return _retryQuestion; }
            set { _retryQuestion = value; }
        }

        public Error ErrorCausingRetryQuestion
        {
            get { return _errorCausingRetryQuestion; }
        }

        private void RunSendInputManager(SendInputRequest request)
        {
            // A new worker is created for each send. The request reaches the manager's
            // InitiateRequest as the DoWork argument, and AnswerQuestionCompleted reads whatever
            // that handler leaves in e.Result.
            _bgwSendInput = new BackgroundWorker();
            _bgwSendInput.DoWork += _sendInputRequestManager.InitiateRequest;
            _bgwSendInput.RunWorkerCompleted += AnswerQuestionCompleted;
            _bgwSendInput.WorkerSupportsCancellation = true;
            _bgwSendInput.RunWorkerAsync(request);
        }

        /// <summary>
        /// A worker exception is a failed send, so updates restart. A null result returns without
        /// restarting updates.
        /// </summary>
        public void AnswerQuestionCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                SendInputReceievedServerError(e.Error.Message);
                return;
            }
            if (e.Result == null) 
                return;
            Response response = (Response)e.Result;
            // A server-reported error is passed on as its StatusCode text. Otherwise the
            // acceptance is added to the history and polling resumes.
            if (response.ErrorOccurred)
                SendInputReceievedServerError(response.Error.StatusCode);
            else
            {
                _presenter.AddCustomMessage("Answer accepted");
                _presenter.StartUpdates();
            }
        }

        private void SendInputReceievedServerError(string status)
        {
            String message = String.Format("Error: Sending answer failed, received error \"{0}\"", status);
            _presenter.AddCustomMessage(message);
            _presenter.DisplayStatus(message);
            // Every failed send ends by restarting updates, so polling continues even though the
            // answer was not accepted.
            _presenter.StartUpdates();
        }
    }
}
