/*
 * One parsed payment request: its type, integer amounts, merchant and terminal IDs, optional POS
 * information, and the transaction ID taken from the request file name. RequestTransformer fills
 * it from the INI file and the presenter passes it to the ITTAManager. Only the amounts that match
 * the type are set; the others stay 0.
 */
using Mivolin.Integ.Domain;

namespace Interface.FW.Domain
{
    public class Request
    {
        /// <summary>
        /// The RequestType value in the file is compared against these strings without regard to
        /// case.
        /// </summary>
        public const string PURCHASE = "Purchase";
        public const string REFUND = "Refund";
        private int _cashoutAmount;
        private string _merchantID;
        private int _purchaseAmount;
        private int _refundAmount;
        private RequestType _requestType;
        private string _terminalID;
        private string _transactionID;
        private POSInformation _posInformation;

        public RequestType RequestType
        {
            get { return _requestType; }
            set { _requestType = value; }
        }

        public int PurchaseAmount
        {
            get { return _purchaseAmount; }
            set { _purchaseAmount = value; }
        }

        public int RefundAmount
        {
            get { return _refundAmount; }
            set { _refundAmount = value; }
        }

        public int CashoutAmount
        {
            get { return _cashoutAmount; }
            set { _cashoutAmount = value; }
        }

        public string MerchantID
        {
            get { return _merchantID; }
            set { _merchantID = value; }
        }

        public string TerminalID
        {
            get { return _terminalID; }
            set { _terminalID = value; }
        }

        public string TransactionID
        {
            get { return _transactionID; }
            set { _transactionID = value; }
        }

        public POSInformation POSInformation
        {
            get{ return _posInformation; }
            set{ _posInformation = value; }
        }

        /// <summary>
        /// True only when both IDs are non-null and non-empty. A value of only spaces still counts
        /// as supplied.
        /// </summary>
        public bool MerchantInformationSupplied()
        {
            return !string.IsNullOrEmpty(MerchantID) && !string.IsNullOrEmpty(TerminalID);
        }
    }
}
