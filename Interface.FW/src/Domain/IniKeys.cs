/*
 * Section and key names used in request and event INI files. RequestValidator and
 * RequestTransformer read the [Request] keys: RequestType, the amounts, Mid, Tid and the POS
 * product fields. The converters write the [Event], [Error], [Result] and [Receipt] names.
 * COMPLETED_RESULT and COMPLETED_RESULT_SECTION_NAME share the text Result: one names a section
 * and the other a key inside it.
 */
namespace Interface.FW.Domain
{
    public class IniKeys
    {
        /// <summary>
        /// Readers match these names case-insensitively, while writers emit them exactly as spelled
        /// here.
        /// </summary>
        public const string AMOUNT_CASHOUT = "AmountCashout";
        public const string AMOUNT_PURCHASE = "AmountPurchase";
        public const string AMOUNT_REFUND = "AmountRefund";
        public const string COMPLETED_AUTHORISATION_CODE = "AuthorisationCode";
        public const string COMPLETED_CARD_TYPE = "CardType";
        public const string COMPLETED_NUMBER_OF_RECEIPTS = "NumberOfReceipts";
        public const string COMPLETED_RESULT = "Result";
        public const string COMPLETED_RESULT_SECTION_NAME = "Result";
        public const string COMPLETED_TRANSACTION_REFERENCE = "TransactionReference";
        public const string ERROR_EVENT_SECTION_NAME = "Error";
        public const string ERROR_MESSAGE = "ErrorMessage";
        public const string EVENT_INDEX = "EventIndex";
        public const string EVENT_SECTION_NAME = "Event";
        public const string EVENT_TYPE = "EventType";
        public const string IS_TRANSACTION_STARTED = "IsTransactionStarted";
        public const string MERCHANT_ID = "Mid";
        public const string RECEIPT_SECTION_NAME = "Receipt";
        public const string RECEIPT_SIGNATURE_REQUIRED = "SignatureRequired";
        public const string REQUEST_SECTION_NAME = "Request";
        public const string REQUEST_TYPE = "RequestType";
        public const string TERMINAL_ID = "Tid";
        public const string POS_PRODUCT_VENDOR = "PosProductVendor";
        public const string POS_PRODUCT_NAME = "PosProductName";
        public const string POS_PRODUCT_VERSION = "PosProductVersion";
        public const string POS_SITE_REFERENCE = "PosSiteReference";
    }
}
