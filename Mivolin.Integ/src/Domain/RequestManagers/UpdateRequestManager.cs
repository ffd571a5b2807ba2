/*
 * Polls one transaction's state with a GET and turns the XML reply into a TransactionResponse. The
 * transaction's Easyclaim flag chooses the URL path. Any WebRequestException is mapped through
 * LookupError and rethrown. The status table assigns each known status a Retry or an AskRetry
 * severity. Network failures carry Retry. LogCompleted logs the transaction summary and adds a
 * note when the update arrived after a cancel.
 */
using System.Collections.Generic;
using System.Net;

using Mivolin.Integ.Domain.Utilities;
using Mivolin.Common.Utility;
using Mivolin.Integ.Domain.RequestManagers.Responses;

namespace Mivolin.Integ.Domain.RequestManagers
{
    /// <summary>
    /// Polls the current state of a transaction and turns the XML reply into a Transaction.
    /// Failures are thrown as MivolinException.
    /// </summary>
    public class UpdateRequestManager : RequestManager, IUpdateRequestManager
    {
        #region Constructors

        public UpdateRequestManager(IMivolinConfigurationProvider config, IWebRequestHelper webRequestHelper)
            : base(config, webRequestHelper)
        {
        }

        #endregion

        #region IRequestManager Members

        public override MivolinRequestType RequestType
        {
            get { return MivolinRequestType.Update; }
        }

        public override Response ProcessRequest(Requests.Request request)
        {
            // Only the path segment differs between the two URLs. For example, a base ending in
            // '/', ID 42 and key K give ".../easyclaim/42?key=K" or ".../transactions/42?key=K".
            string requestUrl = (request.Transaction.IsEasyclaim) ? string.Format("{0}easyclaim/{1}?key={2}", _config.FullMivolinIntegrationServerUrl, request.Transaction.ID, _config.TerminalKey) :
                                                                    string.Format("{0}transactions/{1}?key={2}", _config.FullMivolinIntegrationServerUrl, request.Transaction.ID, _config.TerminalKey);

            // Replaced on success. The catch always throws, so the empty document never reaches
            // the transform.
            System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
            IHttpResponse httpResponse;

            try
            {
                httpResponse = _webRequestHelper.GetWebRequest(requestUrl);

                xdoc = httpResponse.GetResponseXml();

            }
            catch (WebRequestException wre)
            {
                throw new MivolinException(LookupError(wre));
            }

            // Sits outside the try, so a failure while transforming is not mapped through
            // LookupError.
            Transaction transaction = TransactionTransformer.TransformXmlToTransaction(xdoc);

            return new TransactionResponse(transaction);
        }

        protected override Dictionary<HttpStatusCode, Error> GetRequestSpecificErrors(WebRequestException webRequestException)
        {

            Dictionary<HttpStatusCode, Error> dictionary = new Dictionary<HttpStatusCode, Error>();

            // The split is Retry for 202, 404, 500, 503 and 504, and AskRetry for 400, 403 and
            // 410.
            dictionary.Add(HttpStatusCode.Accepted, new Error("Request was not accepted by the Mivolin integration server.", ErrorSeverity.Retry));
            dictionary.Add(HttpStatusCode.BadRequest, new Error("Request values do not meet requirements.", ErrorSeverity.AskRetry));
            dictionary.Add(HttpStatusCode.Forbidden, new Error("Invalid Pairing", ErrorSeverity.AskRetry));
            dictionary.Add(HttpStatusCode.NotFound, new Error("Terminal not connected to Mivolin.", ErrorSeverity.Retry));
            dictionary.Add(HttpStatusCode.Gone, new Error("Couldn't perform update - Transaction invalid.", ErrorSeverity.AskRetry));
            dictionary.Add(HttpStatusCode.InternalServerError, new Error("There was an internal error in the Mivolin integration server. Please notify Mivolin.", ErrorSeverity.Retry));
            dictionary.Add(HttpStatusCode.ServiceUnavailable, new Error("The terminal is busy with another request.", ErrorSeverity.Retry));
            dictionary.Add(HttpStatusCode.GatewayTimeout, new Error("There was a problem communicating with the terminal.", ErrorSeverity.Retry));
            
            return dictionary;

        }

        protected override Error GetErrorForNetworkException(WebExceptionStatus webExceptionStatus)
        {
            // A connection failure carries Retry, in the same way as a busy or unreachable
            // terminal.
            return new Error("Network error occurred.", webExceptionStatus, ErrorSeverity.Retry);
        }

        public override void LogCompleted(Response response, bool cancelled)
        {
            // Throws InvalidCastException for any other response type.
            TransactionResponse transactionResponse = (TransactionResponse)response;
            
            // The cancelled flag changes only the log text. The transaction is still summarized in
            // full.
            _logger.InfoFormat("Update Received (200) - {0}{1}", transactionResponse.Transaction.Summary(), cancelled ? ", but was disregarded by a cancel request." : string.Empty);
        }
        #endregion
    }
}
