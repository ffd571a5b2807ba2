using System;
using Mivolin.Common.Utility;
using Mivolin.Integ.Domain.RequestManagers.Requests;
using Mivolin.Integ.UI;
using Mivolin.Integ.Domain;
using Mivolin.Integ.Domain.Utilities;
using System.Runtime.InteropServices;

namespace Mivolin.Integ
{
	/// <summary>	Point of sale terminal adapter API methods to open main form and initiate synchronous transactions. 	</summary>
    [ComVisible(true)]
    [Guid("93CB8273-03E7-4c71-BC0C-A90AC479E136")]
    [ClassInterface(ClassInterfaceType.None)]
    public class TerminalAdapterSync : ITerminalAdapterSync
	{
		/// <summary>
		/// This adapter has no in-progress flag; each call blocks until its dialog closes.
		/// </summary>
		private POSInformation _posInformation;
	    private IAPILog _logger;

		public TerminalAdapterSync()
		{
			InitialiseContainer();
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
        /// Chains to the default constructor so the container is built before the POS information
        /// is stored.
        /// </summary>
        public TerminalAdapterSync(POSInformation posInformation) : this()
		{
			_posInformation = posInformation;
		}


		/// <summary>
		/// Called to assign the POSInformation object for the class
		/// </summary>
		/// <param name="posInformation"></param>
		public void SetPOSInformation(object posInformation)
		{
			// A value that is not a POSInformation sets the field to null rather than failing.
			_posInformation = posInformation as POSInformation;
		}

		private ITerminalAdapterFormCreator TerminalAdapterFormCreator
		{
			get { return IoC.Resolve<ITerminalAdapterFormCreator>(); }
		}

		#region Public Methods

		/// <summary>	The method called to fire off a purchase transaction, uses the amount specified and returns the status of the transaction. </summary>
		/// <param name="amountInCents">	Transaction amount in cents. </param>
		/// <param name="cashOutInCents">	Cashout amount in cents.	</param>
		/// <returns>	The transaction result. </returns>
		public ITransactionResult Purchase(int amountInCents, int cashOutInCents)
		{
			TransactionRequest transactionRequest = new StandardTransactionRequest(StartRequestType.Purchase, amountInCents, cashOutInCents, _posInformation);
            Logger.LogRequest(transactionRequest, "UI Sync");
            // Blocks the calling thread while the modal dialog runs the transaction.
            Transaction transaction = TerminalAdapterFormCreator.ProcessTransactionWithMainForm(transactionRequest);
            Logger.LogCompletedSync(transaction);
            return new TransactionResult(transaction);
		}

        /// <summary>	The method called to fire off a refund transaction, uses the amount specified and returns the status of the transaction. </summary>
        /// <param name="amountInCents">	Transaction amount in cents. </param>
        /// <returns>	The transaction result. </returns>
        public ITransactionResult Refund(int amountInCents)
		{
			// Unlike Purchase, refunds and open tabs are not logged here.
			TransactionRequest transactionRequest = new StandardTransactionRequest(StartRequestType.Refund, amountInCents, _posInformation);
			Transaction transaction = TerminalAdapterFormCreator.ProcessTransactionWithMainForm(transactionRequest);
			return new TransactionResult(transaction);
		}

        /// <summary>	The method called to fire off an open tab transaction, uses the tab limit specified and returns the status of the transaction. </summary>
        /// <param name="tabLimitInCents">	The tab limit in cents. </param>
        /// <returns>	The transaction result. </returns>
        public ITransactionResult OpenTab(int tabLimitInCents)
		{
			TransactionRequest transactionRequest = new OpenTabTransactionRequest(tabLimitInCents, _posInformation);
			Transaction transaction = TerminalAdapterFormCreator.ProcessTransactionWithMainForm(transactionRequest);
			return new TransactionResult(transaction);
		}

		#endregion

        private static void InitialiseContainer()
        {
            // Rebuilds the shared container, replacing whatever another adapter built.
            IoC.Initialise(new ContainerBuilder().Build());
        }
	}
}
