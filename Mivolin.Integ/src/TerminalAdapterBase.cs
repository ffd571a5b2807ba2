using System;
using Mivolin.Common.Utility;
using Mivolin.Integ.Domain;
using Mivolin.Integ.Domain.RequestManagers.Requests;
using Mivolin.Integ.UI;
using Mivolin.Integ.Domain.Utilities;

namespace Mivolin.Integ
{
	/// <summary>	POS Terminal Adapter API methods to initiate transactions. 	</summary>
	public abstract class TerminalAdapterBase
	{
		/// <summary>
		/// Set when a transaction starts and cleared only by the completion or error paths, so a
		/// request made while it is true is refused rather than queued.
		/// </summary>
		protected bool _transactionInProgress;
		protected POSInformation _posInformation;
	    private IAPILog _logger;

		/// <summary>	An event raised when a new receipt is ready.	</summary>
		public abstract event ReceiptReturnedEventHandler ReceiptReturned;

		/// <summary>	An event raised when a transaction is completed.	</summary>
		public abstract event TransactionCompletedEventHandler TransactionCompleted;

		/// <summary>	An event raised when error is occurred. 	</summary>
		public abstract event ErrorOccuredEventHandler ErrorOccured;

		/// <summary>	Initiates the transaction. </summary>
		/// <param name="transactionRequest">	The transaction request. </param>
		/// <returns>	True if the transaction is initiated,False otherwise. </returns>
		protected abstract bool InitiateTransaction(TransactionRequest transactionRequest);

		/// <summary>	Raises the error occured event. </summary>
		/// <param name="error">	The error. </param>
		protected abstract void RaiseErrorOccurred(Error error);

		/// <summary>
		/// Every adapter builds the IoC container when it is created, so resolving services works
		/// even before the first transaction call.
		/// </summary>
		protected TerminalAdapterBase()
		{
			InitialiseContainer();
		}

		/// <summary>
		/// Called to assign the POSInformation object for the class
		/// </summary>
		/// <param name="posInformation"></param>
		public void SetPOSInformation(object posInformation)
		{
			// A COM client passes an untyped object; anything that is not a POSInformation leaves
			// the field null instead of throwing.
			_posInformation = posInformation as POSInformation;
		}

        /// <summary>
        /// The logger is created on first use and then kept for the life of the adapter.
        /// </summary>
        protected IAPILog Logger
	    {
	        get
	        {
	            if (_logger == null)
                    _logger = new APILogger();
	            return _logger;
	        }
	    }

		/// <summary>
		/// Initiate a purchase transaction, returns true if the initiation was successful
		/// </summary>
		/// <param name="amountInCents">Must be an Integer</param>
		/// <param name="cashOutInCents">Must be an Integer, sets cashout</param>
		public bool Purchase(int amountInCents, int cashOutInCents)
		{
			// The request captures the current POS information, so SetPOSInformation must be
			// called before starting a transaction for it to take effect.
			TransactionRequest transactionRequest = new StandardTransactionRequest(StartRequestType.Purchase, amountInCents, cashOutInCents, _posInformation);
			return InitiateTransaction(transactionRequest);
		}

		/// <summary>
		/// Same as Purchase, but the request names the merchant and terminal identifiers
		/// explicitly.
		/// </summary>
		public bool PurchaseMidTid(string mid, string tid, int amountInCents, int cashOutInCents)
		{
			TransactionRequest transactionRequest = new StandardTransactionRequest(StartRequestType.Purchase, mid, tid, amountInCents, cashOutInCents, _posInformation);
			return InitiateTransaction(transactionRequest);
		}

		/// <summary>
		/// Initiate a refund transaction, returns true if the initiation was successful
		/// </summary>
		/// <param name="amountInCents">Must be an Integer</param>
		public bool Refund(int amountInCents)
		{
			TransactionRequest transactionRequest = new StandardTransactionRequest(StartRequestType.Refund, amountInCents, _posInformation);
			return InitiateTransaction(transactionRequest);
		}

		/// <summary>
		/// Same as Refund, but the request names the merchant and terminal identifiers explicitly.
		/// </summary>
		public bool RefundMidTid(string mid, string tid, int amountInCents)
		{
			TransactionRequest transactionRequest = new StandardTransactionRequest(StartRequestType.Refund, mid, tid, amountInCents, _posInformation);
			return InitiateTransaction(transactionRequest);
		}

		/// <summary>
		/// Initiate an open-tab creation transaction, returns true if the initiation was successful
		/// </summary>
		/// <param name="tabLimitInCents">Must be an Integer</param>
		public bool OpenTab(int tabLimitInCents)
		{
			TransactionRequest transactionRequest = new OpenTabTransactionRequest(tabLimitInCents, _posInformation);
			return InitiateTransaction(transactionRequest);
		}

		/// <summary>
		/// Same as OpenTab, but the request names the merchant and terminal identifiers explicitly.
		/// </summary>
		public bool OpenTabMidTid(string mid, string tid, int tabLimitInCents)
		{
			TransactionRequest transactionRequest = new OpenTabTransactionRequest(mid, tid, tabLimitInCents, _posInformation);
			return InitiateTransaction(transactionRequest);
		}

		/// <summary>
		/// Initiate a gift card issue, returns true if the initiation was successful
		/// </summary>
		/// <param name="amountInCents">Must be an Integer</param>
		public bool IssueGiftCard(int amountInCents)
		{
			// The amount is ignored; this always raises an error and returns false.
			return InitiateIssueGiftCard();
		}

		public bool IssueGiftCardMidTid(string mid, string tid, int amountInCents)
		{
			// The identifiers and amount are ignored; this behaves exactly like IssueGiftCard.
			return InitiateIssueGiftCard();
		}

		/// <summary>
		/// Reports the current major version of the Terminal Adapter DLL
		/// </summary>
		/// <returns>Terminal Adapter Major Version Number</returns>
		public string VersionNumberMajor()
		{
			return MivolinVersion.VersionNumberMajor();
		}

		/// <summary>
		/// Reports the current minor version of the Terminal Adapter DLL
		/// </summary>
		/// <returns>Terminal Adapter Minor Version Number</returns>
		public string VersionNumberMinor()
		{
			return MivolinVersion.VersionNumberMinor();
		}

		/// <summary>
		/// Reports the current patch version of the Terminal Adapter DLL
		/// </summary>
		/// <returns>Terminal Adapter Patch Version Number</returns>
		public string VersionNumberPatch()
		{
			return MivolinVersion.VersionNumberPatch();
		}

		private bool InitiateIssueGiftCard()
		{
			// The error is raised through the subclass, which clears the in-progress flag; the flag
			// is put back, because a transaction that is running goes on.
			bool transactionInProgress = _transactionInProgress;
			RaiseErrorOccurred(new Error("Issue Gift Card is not implemented at the moment.", false));
			_transactionInProgress = transactionInProgress;
			return false;
		}

		protected static void InitialiseContainer()
		{
			// Replaces the container on every call, so services resolved before this call may
			// differ from those resolved after it.
			IoC.Initialise(new ContainerBuilder().Build());
		}
	}
}
