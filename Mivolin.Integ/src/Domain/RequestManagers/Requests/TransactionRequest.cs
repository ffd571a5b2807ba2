/*
 * Base for requests that start a new terminal transaction. Each instance gets a fresh 32-character
 * hex transaction ID from Guid format "N" before any subclass constructor runs. Subclasses supply
 * the parameters and messages, and receipts default to integrated.
 */
using System;
using Mivolin.Integ.Domain.Utilities;

#pragma warning disable 1591

namespace Mivolin.Integ.Domain.RequestManagers.Requests
{
    public abstract class TransactionRequest : Request
    {
        /// <summary>
        /// A worker is created per request, so a default exists until one is assigned.
        /// </summary>
        private MivolinBackgroundWorker _backgroundWorkerToReportEventsTo = new MivolinBackgroundWorker();
        private bool _integratedReceipt = true;

        protected TransactionRequest()
        {
            _transaction.ID = Guid.NewGuid().ToString("N");
        }

        public MivolinBackgroundWorker BackgroundWorkerToReportEventsTo
        {
            get { return _backgroundWorkerToReportEventsTo; }
            set { _backgroundWorkerToReportEventsTo = value; }
        }

        public bool IntegratedReceipt
        {
            get { return _integratedReceipt; }
            set { _integratedReceipt = value; }
        }

        public abstract StartRequestType TransactionType { get; }
        public abstract string RequestParameters { get; }
        public abstract string Description { get; }
        public abstract string CustomMessage { get; }
        public abstract string LogMessagePiece();
    }
}
#pragma warning restore 1591
