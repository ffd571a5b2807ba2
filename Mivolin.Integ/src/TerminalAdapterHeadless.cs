using System;
using Mivolin.Common.Utility;
using Mivolin.Integ.UI;
using Mivolin.Integ.Domain;
using Mivolin.Integ.Presenters;
using Mivolin.Integ.Domain.RequestManagers.Requests;
using System.Runtime.InteropServices;

namespace Mivolin.Integ
{
	/// <summary>	Point of sale terminal adapter API methods to initiate without main form transactions. 	</summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("41198786-3ED7-4EBD-8653-0CF3AB47A9D4")]
    [ComSourceInterfaces(typeof(ITerminalAdapterHeadlessEvents))]
    [ComVisible(true)]
    public class TerminalAdapterHeadless : TerminalAdapterBase, ITerminalAdapterHeadless, ITerminalAdapterView
    {
        /// <summary>
        /// Replaced by a freshly resolved presenter at the start of every transaction.
        /// </summary>
        private IMainPresenter _presenter;
        /// <summary>	An event raised when a new receipt is ready.	</summary>
        public override event ReceiptReturnedEventHandler ReceiptReturned;

        /// <summary>	An event raised when a transaction is completed.	</summary>
        public override event TransactionCompletedEventHandler TransactionCompleted;

        /// <summary>	An event raised when error is occurred. 	</summary>
        public override event ErrorOccuredEventHandler ErrorOccured;

        /// <summary>	An event raised when a new message must displayed. 	</summary>
        public event NewMessageEventHandler NewMessage;
        
        /// <summary>	An event raised when a question is asked. 	</summary>
        public event QuestionAskedEventHandler QuestionAsked;

        public IMainPresenter Presenter
        {
            // The getter is private, so COM clients can inject a presenter but cannot read it;
            // reading builds one when none is set.
            private get
            {
                if (_presenter == null) InitialisePresenter();
                return _presenter;
            }
            set { _presenter = value; }
        }

		public TerminalAdapterHeadless(POSInformation posInformation)
		{
			_posInformation = posInformation;
		}

        public TerminalAdapterHeadless()
        {
        }

        public void AnswerQuestion(string answer)
        {
            Presenter.AnswerQuestion(answer);
        }

        public void AttemptCancel()
        {
            Presenter.AttemptCancel();
        }

		public void ErrorOccurred(Error error)
		{
            Logger.LogErrorEvent(error);
			if (ErrorOccured != null)
				ErrorOccured(error);
			// Clearing the flag here lets the next transaction start after any error.
			_transactionInProgress = false;
		}

		public void DisplayQuestion(IQuestion q)
		{
            // A retry question is converted first because the cast below accepts only a plain
            // Question.
            if (q.GetType() == typeof(RetryQuestion))
                q = ((RetryQuestion)q).ConvertToNormalQuestion();
            Question newQuestion = (Question)q;
            Logger.LogQuestionAskedEvent(newQuestion);
            if (QuestionAsked != null)
                QuestionAsked(newQuestion);
		}

		public void NewReceiptReady(Receipt receipt)
		{
            Logger.LogReceiptEvent(receipt);
            if (ReceiptReturned != null)
				ReceiptReturned(receipt);
		}

		public void TransactionComplete(Transaction transaction)
		{
            Logger.LogCompletedEvent(transaction);
            if (TransactionCompleted != null)
				TransactionCompleted(transaction);
			// Cleared after subscribers run, so a transaction started from a completion handler is
			// refused.
			_transactionInProgress = false;
		}

		public void DisplayStatus(string statusMessage)
		{
            Logger.LogMessageDisplayStatusEvent(statusMessage);
            if (NewMessage != null)
                NewMessage(statusMessage);
		}

        /// <summary>
        /// Removing questions, cancelling and enabling cancel have no headless counterpart; the
        /// view members exist only to satisfy the interface.
        /// </summary>
        [CoverageEx]
        public void RemoveQuestion() { }

        [CoverageEx]
        public void CancelFinished() { }
        
        [CoverageEx]
		public void CancelButtonEnabled() { }

		/// <summary>
		/// Message history is discarded; status arrives one message at a time through NewMessage.
		/// </summary>
		public string PreviousMessages
		{
			set { }
		}
        
        private void ClearPresenter()
		{
			_presenter = null;
		}

        protected override void RaiseErrorOccurred(Error error)
        {
            ErrorOccurred(error);   
        }

        /// <summary>	Initiates the transaction.	</summary>
        /// <param name="transactionRequest">	The transaction request.	</param>
        /// <returns>	Whether or not the transaction was initiated successfully. </returns>
        protected override bool InitiateTransaction(TransactionRequest transactionRequest)
		{
            // Only the container is built here: a refused request leaves the running transaction's
            // presenter in place.
            InitialiseContainer();
		    bool initiated = false;
            if (!_transactionInProgress)
            {
                // After clearing, the Presenter getter resolves a new presenter, so each
                // transaction starts with fresh presenter state.
                ClearPresenter();
                Presenter.StartTransactionOperation(transactionRequest);
                // The flag is set only after the start call returns; an error raised during start
                // is cleared first and then overwritten here.
                _transactionInProgress = true;
                initiated = true;
            }
            Logger.LogRequest(transactionRequest, initiated, "Headless");
			return initiated;
		}

        private void InitialisePresenter()
        {
			InitialiseContainer();
            // The presenter is given this adapter as its view, so it reports back through the
            // methods above.
            _presenter = IoC.ResolvePresenter<MainPresenter>(this);
        }
    }
}
