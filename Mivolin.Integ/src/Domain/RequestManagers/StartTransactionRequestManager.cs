/*
 * Starts a transaction by POSTing its parameters with a long timeout to either the easyclaim or
 * the transactions endpoint. Any merchant and terminal IDs in the request are written into the
 * shared configuration first, before the checks on the terminal key and POS information. Because
 * of that order, a refused request still changes the stored IDs. Success returns the base
 * Success() response. The overrides in this class set the network-failure Error, the 501 message
 * and the log lines.
 */
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;

using Mivolin.Integ.Domain.Printing;
using Mivolin.Integ.Domain.Utilities;
using Mivolin.Integ.Domain.RequestManagers.Requests;
using Mivolin.Integ.Domain.RequestManagers.Responses;

namespace Mivolin.Integ.Domain.RequestManagers
{
    /// <summary>
    /// Starts a transaction on the terminal. It checks configuration and POS details first, and
    /// throws MivolinException on any server failure.
    /// </summary>
    public class StartTransactionRequestManager : RequestManager, IStartTransactionRequestManager
    {
        #region Constructors

        public StartTransactionRequestManager(IMivolinConfigurationProvider config, IWebRequestHelper webRequestHelper)
            : base(config, webRequestHelper)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Treats a null key and an empty key alike as unset.
        /// </summary>
        private bool TerminalKeySet
        {
            get { return !string.IsNullOrEmpty(_config.TerminalKey); }
        }

        #endregion

        #region IRequestManager Members

        public override MivolinRequestType RequestType
        {
            get{return MivolinRequestType.StartTransaction;}
        }
        
        public override Response ProcessRequest(Request request)
        {
            // Throws InvalidCastException for any Request that is not a TransactionRequest.
            TransactionRequest transactionRequest = (TransactionRequest)request;

            // Must run before the key check. Later requests that read _config.MerchantID and
            // _config.TerminalID see the IDs stored here.
            SaveMidTidInConfigIfMultiMerchant(transactionRequest);

            if (!TerminalKeySet)
                throw new MivolinConfigurationNotSetException();

            // A request with no POS information passes. Only supplied information that fails
            // Valid() is rejected.
            if (request.POSInformation != null && !request.POSInformation.Valid())
                throw new MivolinException(new Error("POS Information supplied incorrect. ProductVendor, ProductName and ProductVersion must be supplied, and be less than 200 characters long."));

            string requestUrl = _config.FullMivolinIntegrationServerUrl;

            // Uses an exact type test, so a subclass of EasyclaimTransactionRequest is sent to
            // "transactions".
            if (transactionRequest.GetType() == typeof(EasyclaimTransactionRequest))
                requestUrl = requestUrl + "easyclaim";
            else
                requestUrl = requestUrl + "transactions";

            try
            {
                // The request's own parameters follow an '&'. For example, key K, ID 42 and
                // "amount=100" give "key=K&transactionId=42&amount=100".
                string requestParameters = string.Format("key={0}&transactionId={1}&{2}", _config.TerminalKey, transactionRequest.Transaction.ID, transactionRequest.RequestParameters);

                _webRequestHelper.PostWebRequestLongTimeout(requestUrl, requestParameters, request.ExtraHeaders);
            }
            catch (WebRequestException wre)
            {
                // Need to override the generic ones, so created the GetRequestSpecificErrors method.
                // This will throw an MivolinException, but that is what is needed for our UI to display.
                throw new MivolinException(LookupError(wre));
            }

            return Success();
        }
        public bool IsPrintingOnTerminalSetInConfig()
        {
            // Reads the configured printer type only and sends no request.
            return _config.PrinterType == TransactionPrinter.TERMINAL;
        }

        protected override Error GetErrorForNetworkException(WebExceptionStatus webExceptionStatus)
        {
            // Connection failures here carry AskRetry, whereas UpdateRequestManager uses Retry for
            // the same case.
            return new Error("Could not connect to Mivolin.", webExceptionStatus, ErrorSeverity.AskRetry);
        }

        protected override Dictionary<HttpStatusCode, Error> GetRequestSpecificErrors(WebRequestException webRequestException)
        {
            Dictionary<HttpStatusCode, Error> dictionary = new Dictionary<HttpStatusCode, Error>();

            string message = "Feature Not Implemented.";
            // The server's status description replaces the default only when the response is
            // exactly an HttpWebResponse. Otherwise "Feature Not Implemented." is kept.
            if (webRequestException.Response != null && webRequestException.Response.GetType() == typeof(HttpWebResponse))
                message = ((HttpWebResponse)webRequestException.Response).StatusDescription;
                
            
            // The table holds 501 alone and marks it Fatal.
            dictionary.Add(HttpStatusCode.NotImplemented, new Error(message, ErrorSeverity.Fatal));

            return dictionary;
        }

        private void SaveMidTidInConfigIfMultiMerchant(TransactionRequest transactionRequest)
        {
            // Both IDs are overwritten together. Without supplied information, the configuration
            // is left as it is.
            if (transactionRequest.MerchantInformationSupplied)
            {
                _config.MerchantID = transactionRequest.MerchantID;
                _config.TerminalID = transactionRequest.TerminalID;
            }
        }

        #endregion

        #region Logger Methods

        public override void LogStartingRequest(Request request)
        {
            TransactionRequest transactionRequest = (TransactionRequest)request;
            string logMessage = string.Format("{0} Sending {1} request - TransID: {2}, {3}", MidTidForLog(), transactionRequest.TransactionType, transactionRequest.Transaction.ID,
                                        transactionRequest.LogMessagePiece());

            _logger.Info(logMessage);
        }

        public override void LogCompleted(Response response, bool cancelled)
        {
            _logger.InfoFormat("Transaction started");
        }

        /// <summary>
        /// The cancelled flag is ignored, because only the status is logged.
        /// </summary>
        public override void LogError(string status, bool cancelled)
        {
            _logger.InfoFormat("Transaction not started: {0}", status);
        }
        #endregion
    }
}
