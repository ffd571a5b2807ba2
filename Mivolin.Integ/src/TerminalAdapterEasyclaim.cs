/*
 * Runs Easyclaim claims synchronously. Each public claim method builds an
 * EasyclaimTransactionRequest from a claim type constant, the payload, a rights-assigned flag, the
 * stored POS information and, in the MidTid variants, merchant and terminal IDs. ProcessEasyClaim
 * then logs the request and hands it to the form creator resolved from the IoC container. It waits
 * for the returned transaction, logs it and wraps it in a TransactionResult. Both constructors
 * rebuild the container first, which the resolution in ProcessEasyClaim relies on.
 */
using System;
using Mivolin.Integ.Domain.RequestManagers.Requests;
using Mivolin.Integ.Domain;
using Mivolin.Integ.UI;
using Mivolin.Common.Utility;

using System.Runtime.InteropServices;

namespace Mivolin.Integ
{
	/// <summary>	Point of sale terminal adapter API methods to open main form and initiate easyclaim transactions. 	</summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2B637782-E679-4AFB-B9AE-7ACB10FDC220")]
    [ComVisible(true)]
    public class TerminalAdapterEasyclaim : ITerminalAdapterEasyclaim
    {
        /// <summary>
        /// Sent with every request; null until set by the constructor or SetPOSInformation.
        /// </summary>
        private POSInformation _posInformation;
        /// <summary>
        /// Created lazily by Logger on first access.
        /// </summary>
        private APILogger _logger;

        public TerminalAdapterEasyclaim()
        {
			// Installs a newly built container before any claim method resolves the form creator
			// from it.
			InitialiseContainer();
        }

        /// <summary>
        /// The chained parameterless constructor runs first, so the container exists before the POS
        /// information is stored.
        /// </summary>
        public TerminalAdapterEasyclaim(POSInformation posInformation)
            : this()
        {
            _posInformation = posInformation;
        }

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
        /// Called to assign the POSInformation object for the class
        /// </summary>
        /// <param name="posInformation"></param>
        public void SetPOSInformation(object posInformation)
        {
            // The as cast gives null for an object of any other type, so such a call clears the
            // earlier value instead of throwing.
            _posInformation = posInformation as POSInformation;
        }

        private ITerminalAdapterFormCreator TerminalAdapterFormCreator
        {
            // Resolved from the container on every access, not cached.
            get { return IoC.Resolve<ITerminalAdapterFormCreator>(); }
        }

		/// <summary>
		/// Initiate a bulk bill claim, returns the status of the transaction
		/// </summary>
		/// <param name="payload"></param>
		public ITransactionResult BulkBillClaim(string payload, bool rightsAssigned)
		{
			// Only bulk bill claims pass the caller's rightsAssigned; fully paid and part paid
			// claims always pass false.
			TransactionRequest transactionRequest = new EasyclaimTransactionRequest(EasyclaimTransactionRequest.BULK_BILL, payload, rightsAssigned, _posInformation);
			return ProcessEasyClaim(transactionRequest);
		}

        public ITransactionResult BulkBillClaimMidTid(string merchantID, string terminalID, string payload, bool rightsAssigned)
        {
            TransactionRequest transactionRequest = new EasyclaimTransactionRequest(EasyclaimTransactionRequest.BULK_BILL, merchantID, terminalID, payload, rightsAssigned, _posInformation);
            return ProcessEasyClaim(transactionRequest);
        }

		/// <summary>
		/// Initiate a fully paid claim, returns the status of the transaction
		/// </summary>
		/// <param name="payload"></param>
		public ITransactionResult FullyPaidClaim(string payload)
		{
			// Same request shape as a bulk bill, with the FULLY_PAID type and rights assigned
			// fixed at false.
			TransactionRequest transactionRequest = new EasyclaimTransactionRequest(EasyclaimTransactionRequest.FULLY_PAID, payload, false, _posInformation);
			return ProcessEasyClaim(transactionRequest);
		}

        public ITransactionResult FullyPaidClaimMidTid(string merchantID, string terminalID, string payload)
        {
            TransactionRequest transactionRequest = new EasyclaimTransactionRequest(EasyclaimTransactionRequest.FULLY_PAID, merchantID, terminalID, payload, false, _posInformation);
            return ProcessEasyClaim(transactionRequest);
        }

		/// <summary>
		/// Initiate a part paid claim, returns the status of the transaction
		/// </summary>
		/// <param name="payload"></param>
		public ITransactionResult PartPaidClaim(string payload)
		{
			// Same request shape as a bulk bill, with the PART_PAID type and rights assigned fixed
			// at false.
			TransactionRequest transactionRequest = new EasyclaimTransactionRequest(EasyclaimTransactionRequest.PART_PAID, payload, false, _posInformation);
			return ProcessEasyClaim(transactionRequest);
		}

		[CoverageEx]
        public ITransactionResult PartPaidClaimMidTid(string merchantID, string terminalID, string payload)
        {
            TransactionRequest transactionRequest = new EasyclaimTransactionRequest(EasyclaimTransactionRequest.PART_PAID, merchantID, terminalID, payload, false, _posInformation);
            return ProcessEasyClaim(transactionRequest);
        }

        /// <summary>
        /// Shared by all six claim methods, so every claim is logged before and after processing.
        /// </summary>
        private ITransactionResult ProcessEasyClaim(TransactionRequest request){
            Logger.LogRequest(request, "EasyClaim");
            // Returns only when the form creator returns, so the calling thread is held for the
            // whole claim.
            Transaction transaction = TerminalAdapterFormCreator.ProcessTransactionWithMainForm(request);
            Logger.LogEasyClaimComplete(transaction);
            // The transaction is wrapped as returned, with no check here on its outcome.
            return new TransactionResult(transaction);
        }

        /// <summary>
        /// Static, and replaces the container through IoC.Initialise on each construction.
        /// </summary>
        private static void InitialiseContainer()
	    {
	        IoC.Initialise(new ContainerBuilder().Build());
	    }
    }
}
