/*
 * Sends a completion for an earlier transaction to the integration server and returns a
 * CompletionResponse. ProcessRequest casts the request and stores its request type in a field,
 * which the RequestType property reads. It then logs the request and builds a terminal URL. Next
 * it either POSTs an amount or sends a DELETE, depending on the request's HTTP type. On success it
 * reads one value from the reply XML at the request's own XPath. A WebRequestException becomes an
 * error response and is not thrown.
 */
using System;
using System.Windows.Forms;

using Mivolin.Integ.Domain.RequestManagers;
using Mivolin.Integ.Domain.RequestManagers.Responses;
using Mivolin.Integ.Domain.Utilities;
using Mivolin.Common.Utility;
using log4net;

namespace Mivolin.Integ.Domain.RequestManagers
{
    public class CompletionRequestManager : RequestManager, ICompletionRequestManager
    {
        #region Fields

        /// <summary>
        /// Holds the type of the most recent request handled. Until ProcessRequest first runs,
        /// RequestType returns the enum's default value.
        /// </summary>
        private MivolinRequestType _requestType;

        #endregion

        #region Constructors

        public CompletionRequestManager(IMivolinConfigurationProvider config, IWebRequestHelper webRequestHelper)
            : base(config, webRequestHelper)
        {
        }

        #endregion

        #region Properties

        public override MivolinRequestType RequestType
        {
            get { return _requestType; }  // Set in ProcessRequest
        }

        #endregion

        #region IRequestManager Members

        public override Responses.Response ProcessRequest(Requests.Request request)
        {
            // Throws InvalidCastException for any other Request subtype, before anything is logged
            // or sent.
            Requests.CompletionRequest completionRequest = (Requests.CompletionRequest)request;

            // So we don't always have to get this information from method above
            _requestType = completionRequest.RequestType; 

            LogCompletionRequest(completionRequest);

            // The configured IDs are the default. A request that supplies merchant information
            // replaces both of them together.
            string merchantID = _config.MerchantID;
            string terminalID = _config.TerminalID;

            if (completionRequest.MerchantInformationSupplied)
            {
                merchantID = completionRequest.MerchantID;
                terminalID = completionRequest.TerminalID;
            }

            // All parts are joined with '/'. For example, base B, merchant M1, terminal T2, sub
            // folder S and reference R give B/M1/T2/S/R.
            string url = string.Format("{0}/{1}/{2}/{3}/{4}", _config.IntegrationServerTerminalsURL, merchantID, terminalID,
                    completionRequest.SubFolder, completionRequest.CompletionReference);

            string parameters;
            IHttpResponse httpResponse;

            try
            {
                if (completionRequest.HTTPRequestType == Mivolin.Common.Utility.HTTP.POST)
                {
                    // The lower-cased short description is prefixed to "Amount" with no separator.
                    // For example, "Tip", 500 and key K give "tipAmount=500&key=K". Any HTTP type
                    // other than POST takes the DELETE branch below.
                    parameters = string.Format("{0}Amount={1}&key={2}", completionRequest.ShortDescription.ToLower(), completionRequest.Amount, _config.TerminalKey);
                    httpResponse = _webRequestHelper.PostWebRequest(url,parameters);
                }
                else
                {
                    // DELETE sends no body, so the key goes in the query string.
                    url = string.Format("{0}?key={1}", url, _config.TerminalKey);
                    httpResponse = _webRequestHelper.DeleteWebRequest(url);
                }

                // Only WebRequestException is caught below, so a failure while reading or parsing
                // the reply leaves this method as an exception.
                CompletionResponse completionResponse = new CompletionResponse(TransactionTransformer.AttributeOrNodeValue(httpResponse.GetResponseXml(), completionRequest.ResultXPath));
                
                LogCompletionSuccess(completionRequest, completionResponse.Result);

                return completionResponse;
            }
            catch (WebRequestException wre)
            {
                // The Error is wrapped in a CompletionResponse rather than thrown, so callers must
                // check the response to detect failure.
                Error error = LookupError(wre);
                
                // No cancellation for the Completion method
                LogError(error.StatusCode, false);
                
                return new CompletionResponse(error);
            }
        }

        #endregion

        #region Logger Methods

        private void LogCompletionRequest(Requests.CompletionRequest completionRequest)
        {
            _logger.InfoFormat("Sending request for {0} - Completion Reference: {1}, Amount: {2}", completionRequest.Description, completionRequest.CompletionReference, completionRequest.Amount);
        }

        private void LogCompletionSuccess(Requests.CompletionRequest completionRequest, string result)
        {
            _logger.InfoFormat("{0} request was successful (200) - Completion Reference: {1}, Amount: {2}, Result: {3}", completionRequest.Description, completionRequest.CompletionReference, completionRequest.Amount, result);
        }
        
        #endregion
    }
}
