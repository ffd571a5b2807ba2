/*
 * Returns the started transaction together with the request that started it, so callers can read
 * the original type, amounts and reporting worker alongside the server's transaction.
 */
using Mivolin.Integ.Domain.RequestManagers.Requests;

#pragma warning disable 1591

namespace Mivolin.Integ.Domain.RequestManagers.Responses
{
    public class StartTransactionResponse : TransactionResponse
    {
        private readonly TransactionRequest _transactionRequest;

        public StartTransactionResponse(TransactionRequest transactionRequest, Transaction transaction)
            : base(transaction)
        {
            _transactionRequest = transactionRequest;
        }

        public TransactionRequest TransactionRequest
        {
            get { return _transactionRequest; }
        }
    }
}
#pragma warning restore 1591
