/*
 * Wraps one TerminalAdapter behind ITTAManager. The constructor forwards the adapter's error,
 * completion and receipt events to this class's own events. SendRequest sets the request's POS
 * information on the adapter, then makes one of four adapter calls, chosen by the request type and
 * by whether merchant details are supplied.
 */
using Mivolin.Integ;
using Mivolin.Integ.Domain;

namespace Interface.FW.Domain
{
    /// <summary>
    /// Runs each request through a TerminalAdapter, with the request's POS information, and passes
    /// its events on.
    /// </summary>
    public class TTAManager : ITTAManager
    {
        /// <summary>
        /// One adapter per manager, shared by every request it sends, so the event wiring in the
        /// constructor is done only once.
        /// </summary>
        private readonly TerminalAdapter _adapter = new TerminalAdapter();

        public TTAManager()
        {
            // Each handler checks for subscribers, so an adapter event raised while nobody listens
            // is dropped instead of throwing NullReferenceException.
            _adapter.ErrorOccured += error => { if (ErrorOccurred != null) ErrorOccurred(error); };
            _adapter.TransactionCompleted += transaction => { if (TransactionCompleted != null) TransactionCompleted(transaction); };
            _adapter.ReceiptReturned += receipt => { if (ReceiptReturned != null) ReceiptReturned(receipt); };
        }

        public event ErrorOccuredEventHandler ErrorOccurred;
        public event TransactionCompletedEventHandler TransactionCompleted;
        public event ReceiptReturnedEventHandler ReceiptReturned;

        /// <summary>
        /// The MidTid forms are used when the request names both IDs.
        /// </summary>
        public void SendRequest(Request request)
        {
            // Set before the transaction call, because the adapter is shared and would otherwise
            // still hold the previous request's POS details.
            _adapter.SetPOSInformation(request.POSInformation);
            if (request.RequestType == RequestType.Purchase)
            {
                if (request.MerchantInformationSupplied())
                    _adapter.PurchaseMidTid(request.MerchantID, request.TerminalID, request.PurchaseAmount, request.CashoutAmount);
                else
                    _adapter.Purchase(request.PurchaseAmount, request.CashoutAmount);
            }
            else if (request.MerchantInformationSupplied())
                _adapter.RefundMidTid(request.MerchantID, request.TerminalID, request.RefundAmount);
            else
                _adapter.Refund(request.RefundAmount);
        }
    }
}
