using System.Net;

using Mivolin.Common.Utility;
using Mivolin.Integ.Domain.Utilities;
using Mivolin.Integ.Domain.RequestManagers.Responses;

namespace Mivolin.Integ.Domain.RequestManagers
{
    /// <summary>
    /// Posts operator input for a running transaction. It returns an empty Response on success and
    /// throws MivolinException on failure.
    /// </summary>
    public class SendInputRequestManager : RequestManager, ISendInputRequestManager
    {
        #region Constructors

        public SendInputRequestManager(IMivolinConfigurationProvider config, IWebRequestHelper webRequestHelper)
            : base(config, webRequestHelper)
        {
        }

        #endregion

        #region IRequestManager Members

        public override MivolinRequestType RequestType
        {
            get { return MivolinRequestType.Input; }
        }

        public override Response ProcessRequest(Requests.Request request)
        {
            Requests.SendInputRequest sendInputRequest = (Requests.SendInputRequest)request;

            // Easyclaim transactions use a different resource collection, so the transaction's
            // flag selects the path segment.
            string transactionType = (request.Transaction.IsEasyclaim) ? "easyclaim" : "transactions";

            string requestUrl = string.Format("{0}{1}/{2}/input", _config.FullMivolinIntegrationServerUrl, transactionType, sendInputRequest.Transaction.ID);

            // The input value is encoded, so characters such as '&' and '=' in it stay part of it.
            string requestParameters = string.Format("key={0}&input={1}", _config.TerminalKey, System.Uri.EscapeDataString(sendInputRequest.InputValue));

            try
            {
                // The reply body is not read; only whether the call throws matters.
                _webRequestHelper.PostWebRequestNoTimeout(requestUrl, requestParameters);
            }
            catch (WebRequestException wre)
            {
                // Need to override the generic ones, so created the GetRequestSpecificErrors method.
                // This will throw an MivolinException, but that is what is needed here.
                throw new MivolinException(LookupError(wre));
            }

            return new Response();
        }

        protected override System.Collections.Generic.Dictionary<HttpStatusCode, Error> GetRequestSpecificErrors(WebRequestException webRequestException)
        {

            System.Collections.Generic.Dictionary<HttpStatusCode, Error> dictionary = new System.Collections.Generic.Dictionary<HttpStatusCode, Error>();

            // Gone means the transaction is no longer valid for input, and it maps to Retry
            // severity.
            dictionary.Add(HttpStatusCode.Gone, new Error("Couldn't send input - transaction invalid", ErrorSeverity.Retry));

            return dictionary;
        }

        public override void LogStartingRequest(Requests.Request request)
        {
            Requests.SendInputRequest sendInputRequest = (Requests.SendInputRequest)request;
            // Input values are written to the log.
            _logger.InfoFormat("{0} Sending Input request - '{1}'", MidTidTransactionForLog(request.Transaction.ID), sendInputRequest.InputValue);
        }
        
        #endregion
    }
}
