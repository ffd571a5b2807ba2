/*
 * Cancels a transaction by issuing a delete through the web helper for that transaction's URL on
 * the integration server. Failed HTTP statuses are mapped to cancel-specific errors before the
 * base class's defaults apply. It runs inside RequestManager.InitiateRequest, which calls
 * ProcessRequest and turns a thrown MivolinException into the response's Error.
 */
using System.Collections.Generic;
using System.Net;
using Mivolin.Integ.Domain.RequestManagers.Responses;
using Mivolin.Integ.Domain.Utilities;
using log4net;

#pragma warning disable 1591

namespace Mivolin.Integ.Domain.RequestManagers
{
    public class CancelRequestManager : RequestManager, ICancelRequestManager
    {
        public CancelRequestManager(IMivolinConfigurationProvider config, IWebRequestHelper webRequestHelper)
            : base(config, webRequestHelper)
        { }

        public override MivolinRequestType RequestType
        {
            get { return MivolinRequestType.Cancel; }
        }

        /// <summary>
        /// Processes the cancel request.
        /// </summary>
        /// <param name="request">The request.</param>
        public override Response ProcessRequest(Requests.Request request)
        {
            // Easyclaim transactions use their own path segment. For example, easyclaim ID "abc"
            // gives the server URL + "easyclaim/abc?key=" + terminal key, because the server URL
            // is joined with no separator of its own.
            var transactionType = request.Transaction.IsEasyclaim ? "easyclaim" : "transactions";
            var url = string.Format("{0}{1}/{2}?key={3}", _config.FullMivolinIntegrationServerUrl, transactionType, request.Transaction.ID, _config.TerminalKey);

            try
            {
                _webRequestHelper.DeleteWebRequest(url);
            }
            catch (WebRequestException exception)
            {
                // The web error is rethrown as a MivolinException so InitiateRequest can store it
                // on the response.
                throw new MivolinException(LookupError(exception));  
            }

            return Success();
        }

        protected override Dictionary<HttpStatusCode, Error> GetRequestSpecificErrors(WebRequestException webRequestException)
        {
            // These entries win over the base defaults, so a 400 here gives a Retry error instead
            // of the default Warning. The table is rebuilt on each call.
            var friendlyErrors = new Dictionary<HttpStatusCode, Error>
                                     {
                                         { HttpStatusCode.Conflict, new Error("Transaction can't be cancelled", ErrorSeverity.Retry) },
                                         { HttpStatusCode.Gone, new Error("Transaction couldn't be cancelled, Transaction invalid", ErrorSeverity.Retry) },
                                         { HttpStatusCode.BadRequest, new Error("Can't send cancel", ErrorSeverity.Retry) }
                                     };
            return friendlyErrors;
        }
    }
}
#pragma warning restore 1591
