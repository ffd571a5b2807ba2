/*
 * View contract the presenter calls to show transaction progress: status text, questions and their
 * removal, receipts, errors, completion and cancel state.
 */
using Mivolin.Integ.Domain;

namespace Mivolin.Integ.Presenters
{
    /// <summary>
    /// Interface that defines the responsibilities of the TerminalAdapterView.
    /// </summary>
    public interface ITerminalAdapterView
    {
        #region Methods

        void ErrorOccurred(Error error);

        void DisplayQuestion(IQuestion question);

        void NewReceiptReady(Receipt receipt);
        void RemoveQuestion();
        void TransactionComplete(Transaction transaction);

        void DisplayStatus(string statusMessage);

        void CancelFinished();
        void CancelButtonEnabled();

        #endregion

        /// <summary>
        /// Set-only, so the presenter pushes the message history text into the view.
        /// </summary>
        string PreviousMessages { set; }        
    }
}
