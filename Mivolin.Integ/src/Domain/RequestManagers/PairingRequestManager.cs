using System.Collections.Generic;
using System.Net;

using Mivolin.Integ.Domain.RequestManagers;
using Mivolin.Common.Utility;
using Mivolin.Integ.Domain.Utilities;
using Mivolin.Integ.Domain.RequestManagers.Responses;

namespace Mivolin.Integ.Domain.RequestManagers
{
    /// <summary>
    /// Requests a pairing key for the configured POS name. Unlike the completion and settlement
    /// managers, failures are thrown as MivolinException.
    /// </summary>
    public class PairingRequestManager : RequestManager, IPairingRequestManager
    {
        #region Constructors

        public PairingRequestManager(IMivolinConfigurationProvider config, IWebRequestHelper webRequestHelper)
            : base(config, webRequestHelper)
        {
        }

        #endregion

        #region IRequestManager Members

        public override MivolinRequestType RequestType
        {
            get { return MivolinRequestType.Pairing; }
        }

        public override Response ProcessRequest(Requests.Request request)
        {
            // Pairing has no key yet, so the URL carries only the POS name.
            string requestUrl = string.Format("{0}key?posname={1}", _config.FullMivolinIntegrationServerUrl, _config.PosName);

            IHttpResponse webResponse;
            System.Xml.XmlDocument xdoc;

            try
            {
                // The no-timeout call is used because the server waits for the terminal to send
                // its key, and a 504 from the server still reports that case.
                webResponse = _webRequestHelper.GetWebRequestNoTimeout(requestUrl);

                xdoc = webResponse.GetResponseXml();

            }
            catch (WebRequestException wre)
            {
                // Need to override the generic ones, so created the GetRequestSpecificErrors method.
                // This will throw an MivolinException, but that is what is expected here.
                throw new MivolinException(LookupError(wre));
            }

            // The key is read from the "result" node of the reply.
            string result = TransactionTransformer.AttributeOrNodeValue(xdoc, "//result");

            PairingResponse pairingResponse = new PairingResponse(result);

            return pairingResponse;
        }

        // Pairing has some request specific errors. We have defined them
        // in the overriden method here. Used by LookupError.
        protected override Dictionary<HttpStatusCode, Error> GetRequestSpecificErrors(WebRequestException webRequestException)
        {

            // Accepted, BadRequest, NotFound and InternalServerError all map to this same support
            // message. Only Conflict and GatewayTimeout get specific text.
            string generalMessage = "A System Error has occurred – please contact Mivolin Support on 1300 000 000.";

            Dictionary<HttpStatusCode, Error> dict = new Dictionary<HttpStatusCode, Error>();

            dict.Add(HttpStatusCode.Accepted, new Error(generalMessage));
            dict.Add(HttpStatusCode.BadRequest, new Error(generalMessage));
            dict.Add(HttpStatusCode.NotFound, new Error(generalMessage));

            dict.Add(HttpStatusCode.Conflict, new Error("Two or more systems tried to pair with this terminal at the same time. Please try again."));
            dict.Add(HttpStatusCode.GatewayTimeout, new Error("The terminal did not send the key in time."));
            dict.Add(HttpStatusCode.InternalServerError, new Error(generalMessage));

            return dict;

        }

        public override void LogStartingRequest(Requests.Request request)
        {
            _logger.InfoFormat("{0} Sending {1} request", MidTidForLog(), RequestType);
        }

        public override void LogCompleted(Response response, bool cancelled)
        {
            // The pairing key is secret, so it is not written to the log.
            _logger.Info("Pairing Received (200)");
        }
        #endregion
    }
}
