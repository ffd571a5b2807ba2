/*
 * Wraps a transaction as a response; a new instance has no error, and this type offers no error
 * constructor.
 */
#pragma warning disable 1591

namespace Mivolin.Integ.Domain.RequestManagers.Responses
{
    public class TransactionResponse : Response
    {
        private readonly Transaction _transaction;

        public TransactionResponse(Transaction transaction)
        {
            _transaction = transaction;
        }

        public Transaction Transaction
        {
            get { return _transaction; }
        }
    }
}
#pragma warning restore 1591
