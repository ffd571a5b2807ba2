/*
 * Starts a Medicare Easyclaim transaction: the claim type, rights-assigned flag and payload become
 * the request parameters, and the claim type also selects the StartRequestType. The base
 * constructor assigns a new transaction ID before these constructors run.
 */
using System;

#pragma warning disable 1591

namespace Mivolin.Integ.Domain.RequestManagers.Requests
{
    public class EasyclaimTransactionRequest : TransactionRequest
    {
        private readonly string _claimType;
        private readonly string _payload;
        private readonly bool _rightsAssigned;

        /// <summary>
        /// Leaves MID and TID null, so MerchantInformationSupplied is false.
        /// </summary>
        public EasyclaimTransactionRequest(string claimType, string payload, bool rightsAssigned, POSInformation posInformation)
        {
            _claimType = claimType;
            _payload = payload;
            _rightsAssigned = rightsAssigned;
            _posInformation = posInformation;
        }

        public EasyclaimTransactionRequest(string claimType, string merchantID, string terminalID, string payload, bool rightsAssigned, POSInformation posInformation)
        {
            _claimType = claimType;
            _merchantID = merchantID;
            _terminalID = terminalID;
            _payload = payload;
            _rightsAssigned = rightsAssigned;
            _posInformation = posInformation;
        }

        public override StartRequestType TransactionType
        {
            get
            {
                // Matching is exact and case-sensitive. "PartPaid" or any unlisted value falls to
                // the default and is reported as BulkBill, while RequestParameters still sends the
                // string as given.
                switch (_claimType)
                {
                    case BULK_BILL:
                        return StartRequestType.BulkBill;
                    case PART_PAID:
                        return StartRequestType.PartPaid;
                    case FULLY_PAID:
                        return StartRequestType.FullyPaid;
                    default:
                        return StartRequestType.BulkBill;
                }
            }
        }

        public override string Description
        {
            get { return "Medicare Easyclaim"; }
        }

        public override string CustomMessage
        {
            get { return "Medicare Easyclaim request started"; }
        }

        public override string LogMessagePiece()
        {
            // bool.ToString gives "True" or "False", lowered to match the parameter form.
            return string.Format("Rights Assigned: {0}", _rightsAssigned.ToString().ToLower());
        }

        public const string BULK_BILL = "bulkbill";
        public const string PART_PAID = "partpaid";
        public const string FULLY_PAID = "fullypaid";

        public override string RequestParameters
        {
            get
            {
                // Only the payload is URL-escaped. Type "partpaid", rights true and payload "a
                // b&c" give type=partpaid&rightsAssigned=true&payload=a%20b%26c. IntegratedReceipt
                // is not sent for this request.
                return string.Format(
                    "type={0}&rightsAssigned={1}&payload={2}",
                    _claimType,
                    _rightsAssigned.ToString().ToLower(),
                    Uri.EscapeDataString(_payload));
            }
        }
    }
}
#pragma warning restore 1591
