#region Usings

using System;
using Mivolin.Integ.Domain;
using Mivolin.Integ.Domain.RequestManagers.Requests;
using Mivolin.Integ.UI;

#endregion

namespace Mivolin.Integ.Presenters
{
    /// <summary>
    /// Handles the main operations for the Mivolin integration library. Serves as the mediator for the corresponding
    /// view, the model's logic, and printing.
    /// </summary>
    public interface IMainPresenter
    {
        // Methods
        void StartTransactionOperation(TransactionRequest transactionRequest);
        /// <summary>
        /// The method is named Attempt because a cancel may not succeed once the terminal has
        /// progressed.
        /// </summary>
        void AttemptCancel();
        void AnswerQuestion(string inputText);
        void AddCustomMessage(string message);
        void DisplayStatus(string message);

        /// <summary>
        /// Performs an update on the terminal computer.
        /// </summary>
        void StartUpdate();
        /// <summary>
        /// Carries whether the transaction had started, so the view can warn that a payment may
        /// have gone through.
        /// </summary>
        void ReportTTAError(Exception exception, bool transactionStarted);
        void ReportServerError(Mivolin.Integ.Domain.Error error);
        void UpdatePreviousMessages();

        // Properties
        IRetryQuestion CurrentRetryQuestion { set; }
        Transaction Transaction { get; }
        void DisplayQuestion(IQuestion question);
        void StopRequested(Error error);
        void CancelButtonEnabled();

        /// <summary>
        /// StopUpdates and StartUpdates pause and resume the status messages coming from the
        /// server.
        /// </summary>
        void StopUpdates();
        void StartUpdates();
        void ClearTransactionErrors();
        void ErrorOccurred(Error error);
    }
}
