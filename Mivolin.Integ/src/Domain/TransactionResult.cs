/*
 * COM-visible wrapper around a Transaction, exposing the transaction and its Error both as
 * properties and through the interface Get methods.
 */
using System.Runtime.InteropServices;

namespace Mivolin.Integ.Domain
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("D13B084F-0FB1-4290-8FB6-D5930A9351E2")]
    [ComVisible(true)]
    public class TransactionResult : ITransactionResult
    {
        private readonly Error _error;
        private readonly Transaction _transaction;

        public TransactionResult(Transaction transaction)
        {
            // The error is read once, here. A later change to transaction.Error shows through
            // Transaction but not through Error or ErrorOccurred. A null transaction throws.
            _error = transaction.Error;
            _transaction = transaction;
        }
        
        public Error Error
        {
            get { return _error; }
        }

        public Transaction Transaction
        {
            get { return _transaction; }
        }

        public bool ErrorOccurred()
        {
            return _error != null;
        }

        public ITransaction GetTransaction()
        {
            return Transaction;
        }

        public IError GetError()
        {
            return Error;
        }
    }
}
