using System;
using System.ComponentModel;
using Mivolin.Common.Utility;
using Mivolin.Integ.Domain;
using Mivolin.Integ.Domain.RequestManagers.Requests;
using Mivolin.Integ.Domain.Utilities;
using Mivolin.Integ.UI;
using System.Runtime.InteropServices;

namespace Mivolin.Integ
{
	/// <summary>	Point of sale terminal adapter API methods to open main form and initiate display transactions. 	</summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("AC8B07A4-B879-4d1e-BF97-ED8D3569C939")]
    [ComSourceInterfaces(typeof(ITerminalAdapterEvents))]
    [ComVisible(true)]
    public class TerminalAdapter : TerminalAdapterBase, ITerminalAdapter
    {
        /// <summary>	An event raised when a new receipt is ready.	</summary>
        public override event ReceiptReturnedEventHandler ReceiptReturned;

        /// <summary>	An event raised when a transaction is completed.	</summary>
        public override event TransactionCompletedEventHandler TransactionCompleted;

        /// <summary>	An event raised when error is occurred. 	</summary>
        public override event ErrorOccuredEventHandler ErrorOccured;

        /// <summary>	An event raised when a transaction is started. 	</summary>
        public event TransactionStartedEventHandler TransactionStarted;

		public TerminalAdapter(POSInformation posInformation)
		{
			_posInformation = posInformation;
		}

		public TerminalAdapter()
		{
		}

		private ITerminalAdapterFormCreator TerminalAdapterFormCreator
		{
			get { return IoC.Resolve<ITerminalAdapterFormCreator>(); }
		}

		/// <summary>	Initiates the transaction.	</summary>
        /// <param name="transactionRequest">	The transaction request.	</param>
		/// <returns>	Whether or not the transaction was initiated successfully. </returns>
		protected override bool InitiateTransaction(Domain.RequestManagers.Requests.TransactionRequest transactionRequest)
		{
			// The container is rebuilt before each transaction, so the form creator is resolved
			// from a fresh container.
			InitialiseContainer();
            bool initiated = false;
            // Only one transaction at a time: a second call while one runs returns false but is
            // still logged.
            if (!_transactionInProgress)
            {
                StartNewTransctionThread(transactionRequest);
                initiated = true;
            }
            Logger.LogRequest(transactionRequest, initiated, "UI");
            return initiated;
		}

		private void StartNewTransctionThread(Domain.RequestManagers.Requests.TransactionRequest transactionRequest)
		{
			// The flag is set before the worker starts, so a call arriving during start-up is
			// already refused.
			_transactionInProgress = true;
			MivolinBackgroundWorker worker = new MivolinBackgroundWorker();
			// The request carries the worker, letting the form report receipts, errors and
			// completion back through ProgressChanged.
			transactionRequest.BackgroundWorkerToReportEventsTo = worker;
			object[] param = { transactionRequest };
			worker.DoWork += (sender, e) =>
                                 {
                                     // The dialog runs modally on the worker thread; its returned
                                     // transaction is ignored here because results arrive through
                                     // the progress events.
                                     TerminalAdapterFormCreator.ProcessTransactionWithMainForm((TransactionRequest)(((object[])(e.Argument))[0]));
                                 };
			worker.WorkerReportsProgress = true;
			worker.ProgressChanged += TransactionProgressed;
			// A failure on the worker (resolving the form creator, or the dialog itself) ends the
			// transaction with an error, which also frees the adapter for the next one.
			worker.RunWorkerCompleted += (sender, e) =>
			                             {
			                                 if (e.Error != null)
			                                     RaiseErrorOccurred(new Error(string.Format("The Mivolin Terminal Adapter encounted an unexpected error. Please inform Mivolin Immediately. ({0})", e.Error.Message)));
			                             };
			// The request is wrapped in an object array and unwrapped again in DoWork.
			worker.RunWorkerAsync(param);
		}

		private void TransactionProgressed(object sender, ProgressChangedEventArgs e)
		{
            // The progress percentage carries an event code rather than a percentage, and
            // UserState carries the matching payload.
            switch ((MivolinEvent)e.ProgressPercentage)
			{
				case MivolinEvent.ReceiptReturned:
					ReceiptReturnedEvent((Receipt)e.UserState);
					break;
				case MivolinEvent.ErrorOccurred:
					RaiseErrorOccurred((Error)e.UserState);
					break;
				case MivolinEvent.TransactionComplete:
					TransactionCompleteEvent((Transaction)e.UserState);
					break;
                case MivolinEvent.TransactionStarted:
					TransactionStartedEvent((TerminalAdapterMainForm)e.UserState);
					break;
			}
		}

		private void TransactionCompleteEvent(Transaction transaction)
		{
            Logger.LogCompletedEvent(transaction);
			if (TransactionCompleted != null)
				TransactionCompleted(transaction);
			// The flag is cleared only after subscribers have run, so a new transaction started
			// from inside the handler is refused.
			_transactionInProgress = false;
		}

		protected override void RaiseErrorOccurred(Error error)
		{
            Logger.LogErrorEvent(error);
            if (ErrorOccured != null)
				ErrorOccured(error);
			// Any error ends the transaction, so a new one may start after an error event even if
			// the form is still open.
			_transactionInProgress = false;
		}

		private void ReceiptReturnedEvent(Receipt receipt)
		{
            Logger.LogReceiptEvent(receipt);
            if (ReceiptReturned != null)
				ReceiptReturned(receipt);
		}

		[CoverageEx]
		private void TransactionStartedEvent(TerminalAdapterMainForm form)
		{
            if (TransactionStarted != null)
            	TransactionStarted(form);
		}
    }
}
