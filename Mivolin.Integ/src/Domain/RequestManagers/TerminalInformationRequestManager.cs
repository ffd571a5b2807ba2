/*
 * Fetches the terminal's name with a GET to the integration server's base URL, with the key in the
 * query string. The request argument is not read. The reply's //name value becomes the response,
 * alongside the IDs currently in configuration. The status table gives 403 and 504 their own
 * messages and one shared general message to 202, 400, 404 and 500. None of these Errors is given
 * a severity. LogCompleted casts the response back to read the name.
 */
using System.Collections.Generic;
using System.Net;

using Mivolin.Integ.Domain.RequestManagers;
using Mivolin.Common.Utility;
using Mivolin.Integ.Domain.Utilities;
using Mivolin.Integ.Domain.RequestManagers.Responses;

namespace Mivolin.Integ.Domain.RequestManagers
{
    /// <summary>
    /// Reads the terminal's name, pairing it with the configured merchant and terminal IDs.
    /// Failures are thrown as MivolinException.
    /// </summary>
    public class TerminalInformationRequestManager : RequestManager, ITerminalInfomationRequestManager
    {
        #region Constructors

        public TerminalInformationRequestManager(IMivolinConfigurationProvider config, IWebRequestHelper webRequestHelper)
            : base(config, webRequestHelper)
        {
        }

        #endregion

        #region IRequestManager Members

        public override MivolinRequestType RequestType
        {
            get { return MivolinRequestType.TerminalInformation; }
        }

        public override Response ProcessRequest(Requests.Request request)
        {
            // The key follows the base URL directly. For example, base B and key K give B?key=K.
            string requestUrl = string.Format("{0}?key={1}", _config.FullMivolinIntegrationServerUrl, _config.TerminalKey);

            IHttpResponse webResponse;
            System.Xml.XmlDocument xdoc;
            
            try
            {
                webResponse = _webRequestHelper.GetWebRequest(requestUrl);

                xdoc = webResponse.GetResponseXml();
            }
            catch (WebRequestException wre)
            {
                // Need to override the generic ones, so created the GetRequestSpecificErrors method.
                throw new MivolinException(LookupError(wre));
            }

            // The IDs come from configuration at the time of return, not from the reply. An empty
            // or missing name is passed on as the lookup returns it.
            return new TerminalInformationResponse(TransactionTransformer.AttributeOrNodeValue(xdoc, "//name"), _config.MerchantID, _config.TerminalID);
        }

        protected override Dictionary<HttpStatusCode, Error> GetRequestSpecificErrors(WebRequestException webRequestException)
        {

            // One text is shared by the four general statuses below.
            string generalMessage = "A System Error has occurred – please contact Mivolin Support on 1300 000 000.";

            Dictionary<HttpStatusCode, Error> dict = new Dictionary<HttpStatusCode, Error>();

            // Dictionary.Add throws on a duplicate key, so each status may appear only once. The
            // table is rebuilt on every call.
            dict.Add(HttpStatusCode.Accepted, new Error(generalMessage));
            dict.Add(HttpStatusCode.BadRequest, new Error(generalMessage));
            // Only 403 and 504 get messages naming a specific cause.
            dict.Add(HttpStatusCode.Forbidden, new Error("The message key is invalid."));
            dict.Add(HttpStatusCode.NotFound, new Error(generalMessage));
            dict.Add(HttpStatusCode.GatewayTimeout, new Error("A response was not received from the terminal."));
            dict.Add(HttpStatusCode.InternalServerError, new Error(generalMessage));

            return dict;

        }

        public override void LogStartingRequest(Requests.Request request)
        {
            _logger.InfoFormat("{0} Sending {1} request", MidTidForLog(), RequestType);
        }

        public override void LogCompleted(Response response, bool cancelled)
        {
            // Throws InvalidCastException if given any other response type.
            TerminalInformationResponse terminalInformationResponse = (TerminalInformationResponse)response;

            _logger.InfoFormat("TerminalInformation Received (200) - Terminal Name: {0}", terminalInformationResponse.TerminalName);
        }
        #endregion
    }
}
