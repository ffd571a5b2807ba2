/*
 * Base data shared by the request types: MID and TID, optional POS product details and the
 * transaction concerned. POS details become extra HTTP headers when present. A request built
 * without a transaction gets a fresh default Transaction from the field initializer, which the
 * transaction constructor replaces.
 */
using System.Collections.Specialized;

#pragma warning disable 1591

namespace Mivolin.Integ.Domain.RequestManagers.Requests
{
    public class Request
    {
        protected string _merchantID;
        protected string _terminalID;
        protected POSInformation _posInformation;

        protected Transaction _transaction = new Transaction();

        public Request(Transaction tranasction)
        {
            _transaction = tranasction;
        }

        public Request(string merchantID, string terminalID)
        {
            _merchantID = merchantID;
            _terminalID = terminalID;
        }

        public Request()
        {
        }

        public Transaction Transaction
        {
            get { return _transaction; }
        }

        public string MerchantID
        {
            get { return _merchantID; }
        }

        public string TerminalID
        {
            get { return _terminalID; }
        }

        public bool MerchantInformationSupplied
        {
            get
            {
                // False when either ID is null or empty; MID "123" with TID "" counts as not
                // supplied.
                return !(string.IsNullOrEmpty(_merchantID) || string.IsNullOrEmpty(_terminalID));
            }
        }

        public POSInformation POSInformation
        {
            get { return _posInformation; }
            set { _posInformation = value; }
        }

        public NameValueCollection ExtraHeaders
        {
            get
            {
                var headers = new NameValueCollection();
                // With no POS information the collection is empty, not null. A new collection is
                // built on each read, so adding to it changes nothing stored.
                if (POSInformation != null)
                {
                    headers.Add("Pos-Product-Vendor", POSInformation.ProductVendor);
                    headers.Add("Pos-Product-Name", POSInformation.ProductName);
                    headers.Add("Pos-Product-Version", POSInformation.ProductVersion);
                    headers.Add("Pos-Site-Reference", POSInformation.SiteReference);
                }
                return headers;
            }
        }
    }
}
#pragma warning restore 1591
