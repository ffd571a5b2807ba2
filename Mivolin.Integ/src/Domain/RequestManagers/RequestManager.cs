/*
 * Base for classes that send one kind of request to the integration server on a BackgroundWorker
 * thread. InitiateRequest is the DoWork handler: it logs, calls the subclass's ProcessRequest,
 * folds a MivolinException into the response's Error, marks a pending cancel and stores the
 * response in e.Result. Subclasses translate web failures through LookupError, which separates
 * HTTP status failures from network failures. It resolves status codes against the subclass's
 * table, then the shared defaults, then a fatal catch-all. Configuration and logger can be
 * replaced after construction through write-only setters.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using Mivolin.Integ.Domain.RequestManagers.Requests;
using Mivolin.Integ.Domain.RequestManagers.Responses;
using Mivolin.Integ.Domain.Utilities;
using log4net;
using Mivolin.Common.Utility;

#pragma warning disable 1591

namespace Mivolin.Integ.Domain.RequestManagers
{
    public abstract class RequestManager
    {
        protected IMivolinConfigurationProvider _config;
        protected readonly IWebRequestHelper _webRequestHelper;

        /// <summary>
        /// Starts as a no-op logger, so logging calls work before Logger is assigned.
        /// </summary>
        protected ILog _logger = NullLogger.Instance;

        public abstract MivolinRequestType RequestType { get; }

        /// <summary>
        /// Leaves config and web helper unset. A subclass using it must assign Config before any
        /// log line is built, since MidTid reads configuration.
        /// </summary>
        protected RequestManager()
        { }

        public RequestManager(IMivolinConfigurationProvider config, IWebRequestHelper webRequestHelper)
        {
            _config = config;
            _webRequestHelper = webRequestHelper;
        }

        public ILog Logger
        {
            set { _logger = value; }
        }

        public IMivolinConfigurationProvider Config
        {
            set { _config = value; }
        }

        public abstract Response ProcessRequest(Request request);

        /// <summary>
        /// DoWork handler. Any exception other than MivolinException propagates to the worker.
        /// </summary>
        public void InitiateRequest(object sender, DoWorkEventArgs e)
        {
            var worker = (BackgroundWorker)sender;
            var request = (Request)e.Argument;

            LogStartingRequest(request);

            // Without this default, a MivolinException would leave no response object to carry the
            // error.
            var response = new Response();
            try
            {
                response = ProcessRequest(request);
            }
            catch (MivolinException exception)
            {
                response.Error = exception.Error;
            }

            // A cancel requested during the call does not discard the response: e.Cancel is set,
            // the result is still stored, and the log line says it was disregarded.
            if (worker.CancellationPending)
                e.Cancel = true;

            if (response.Error == null)
                LogCompleted(response, e.Cancel);
            else
                LogError(response.Error.StatusCode, e.Cancel);

            e.Result = response;
        }

        /// <summary>
        /// Virtual so a subclass can give network failures another message or severity; this
        /// default is Retry.
        /// </summary>
        protected virtual Error GetErrorForNetworkException(WebExceptionStatus webExceptionStatus)
        {
            return new Error("Network error occurred.", webExceptionStatus, ErrorSeverity.Retry);
        }

        /// <summary>
        /// ProtocolError means the server answered with an HTTP error status, so that status code
        /// is mapped. Any other status, such as a timeout or failed connection, becomes a retryable
        /// network error carrying the WebExceptionStatus.
        /// </summary>
        public Error LookupError(WebRequestException e)
        {
            Error error;
            if (e.GetWebExceptionStatus() == WebExceptionStatus.ProtocolError)
                error = GetErrorForHttpException(e);
            else
                error = GetErrorForNetworkException(e.GetWebExceptionStatus());

            return error;
        }

        private Error GetErrorForHttpException(WebRequestException webRequestException)
        {
            var requestSpecificErrors = GetRequestSpecificErrors(webRequestException);
            var defaultHttpExceptionErrors = GetDefaultHttpExceptionErrors();

            var exceptionResponseStatus = webRequestException.GetHttpExceptionStatus();

            Error error;

            // Lookup order is subclass table, then defaults, then catch-all. For example, in a
            // cancel a 409 gives the cancel table's Retry entry, a 404 falls to the default Fatal
            // entry, and a status in neither table gets the Fatal unexpected-response error.
            if (requestSpecificErrors.ContainsKey(exceptionResponseStatus))
                error = requestSpecificErrors[exceptionResponseStatus];
            else if (defaultHttpExceptionErrors.ContainsKey(exceptionResponseStatus))
                error = defaultHttpExceptionErrors[exceptionResponseStatus];
            else
                error = new Error("There was an unexpected response from the server. Please notify Mivolin immediately.", ErrorSeverity.Fatal);

            // Setting this changes no shared entry, because both tables are built anew on every
            // lookup.
            error.HttpStatusCode = exceptionResponseStatus;
            return error;
        }

        /// <summary>
        /// Empty by default, leaving every status code to the default table.
        /// </summary>
        protected virtual Dictionary<HttpStatusCode, Error> GetRequestSpecificErrors(WebRequestException webRequestException)
        {
            return new Dictionary<HttpStatusCode, Error>();
        }

        private static Dictionary<HttpStatusCode, Error> GetDefaultHttpExceptionErrors()
        {
            // Fatal for 403, 404 and 503; Warning for 202, 400, 500 and 504.
            var dictionary = new Dictionary<HttpStatusCode, Error>
                                 {
                                     { HttpStatusCode.Accepted, new Error("Request was not accepted by the Mivolin integration server.", ErrorSeverity.Warning) },
                                     { HttpStatusCode.BadRequest, new Error("Request values do not meet requirements.", ErrorSeverity.Warning) },
                                     { HttpStatusCode.Forbidden, new Error("Invalid pairing - please pair again with the terminal.", ErrorSeverity.Fatal) },
                                     { HttpStatusCode.NotFound, new Error("Terminal not connected to Mivolin.", ErrorSeverity.Fatal) },
                                     { HttpStatusCode.InternalServerError, new Error("There was an internal error in the Mivolin integration server. Please notify Mivolin.", ErrorSeverity.Warning) },
                                     { HttpStatusCode.ServiceUnavailable, new Error("The terminal is busy with another request.", ErrorSeverity.Fatal) },
                                     { HttpStatusCode.GatewayTimeout, new Error("There was a problem communicating with the terminal.", ErrorSeverity.Warning) }
                                 };

            return dictionary;
        }

        protected static Response Success()
        {
            return new Response();
        }

        /// <summary>
        /// The MID/TID text comes from configuration, not from the request, e.g. "(MID: 123, TID:
        /// 45)".
        /// </summary>
        protected string MidTidForLog()
        {
            return string.Format("({0})", MidTid());
        }

        protected string MidTidTransactionForLog(string transactionID)
        {
            return string.Format("({0}, TxnID: {1})", MidTid(), transactionID);
        }

        private string MidTid()
        {
            return string.Format("MID: {0}, TID: {1}", _config.MerchantID, _config.TerminalID);
        }

        public virtual void LogStartingRequest(Requests.Request request)
        {
            _logger.InfoFormat("{0} Sending {1} request", MidTidTransactionForLog(request.Transaction.ID), RequestType);
        }

        public virtual void LogCompleted(Response response, bool cancelled)
        {
            // Writes the request type and a (200) marker; the response's contents are not logged.
            _logger.InfoFormat("{0} Received (200){1}", RequestType, cancelled ? ", but was disregarded by a cancel request." : string.Empty);
        }

        public virtual void LogError(string status, bool cancelled)
        {
            _logger.InfoFormat("{0} Received Error: {1}{2}", RequestType, status, cancelled ? ", but was disregarded by a cancel request." : string.Empty);
        }
    }
}
#pragma warning restore 1591
