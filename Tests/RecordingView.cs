/*
 * Stands in for the view when a presenter is driven without a form: each call stores its argument
 * in a public field for the test to read, and calls with nothing to keep do nothing.
 */
using Mivolin.Integ.Domain;
using Mivolin.Integ.Presenters;

namespace Tests
{
    /// <summary>
    /// A transaction view that keeps what the presenter shows it.
    /// </summary>
    class RecordingView : ITerminalAdapterView
    {
        /// <summary>
        /// Volatile because presenter callbacks may set these on another thread while a test polls
        /// them, as ServerJobTests does with Completed.
        /// </summary>
        public volatile Transaction Completed;
        public volatile Error Error;
        public volatile IQuestion Question;
        public string Status;
        public string Previous;

        public void ErrorOccurred(Error error) { Error = error; }
        public void DisplayQuestion(IQuestion question) { Question = question; }
        public void NewReceiptReady(Receipt receipt) { }
        public void RemoveQuestion() { Question = null; }
        public void TransactionComplete(Transaction transaction) { Completed = transaction; }
        public void DisplayStatus(string statusMessage) { Status = statusMessage; }
        public void CancelFinished() { }
        public void CancelButtonEnabled() { }
        public string PreviousMessages { set { Previous = value; } }
    }
}
