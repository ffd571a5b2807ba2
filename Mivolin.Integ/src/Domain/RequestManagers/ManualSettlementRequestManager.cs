/*
 * Asks the integration server to run a manual settlement for one terminal and returns the outcome.
 * ProcessRequest chooses the configured or the request-supplied merchant and terminal IDs. It
 * POSTs an empty body to that terminal's manualSettlement URL, then reads the business day, result
 * and message from the reply XML. A WebRequestException is logged and returned inside a
 * SettlementResponse rather than thrown.
 */
using Mivolin.Integ.Domain.RequestManagers.Requests;
using Mivolin.Integ.Domain.Utilities;
using Mivolin.Common.Utility;
using Mivolin.Integ.Domain.RequestManagers.Responses;

namespace Mivolin.Integ.Domain.RequestManagers
{
    public class ManualSettlementRequestManager : RequestManager, IManualSettlementRequestManager
    {
        #region Constructors

        public ManualSettlementRequestManager(IMivolinConfigurationProvider config, IWebRequestHelper webRequestHelper)
            : base(config, webRequestHelper)
        {

        }
        #endregion

        #region IRequestManager Members

        public override MivolinRequestType RequestType
        {
            get { return MivolinRequestType.ManualSettlement; }
        }

        /// <summary>
        /// Accepts any Request subtype without a cast, because only its merchant information is
        /// read.
        /// </summary>
        public override Response ProcessRequest(Request settlementRequest)
        {
            LogManualSettlementRequest();

            string merchantID = _config.MerchantID;
            string terminalID = _config.TerminalID;

            // If merchant id or terminal id are overridden - they should be.
            if (settlementRequest.MerchantInformationSupplied)
            {
                merchantID = settlementRequest.MerchantID;
                terminalID = settlementRequest.TerminalID;
            }

            // The path ends with '/', so the next format appends directly to it. For example, base
            // B, M1, T2 and key K give B/M1/T2/manualSettlement?key=K.
            string pathUrl = string.Format("{0}/{1}/{2}/", _config.IntegrationServerTerminalsURL, merchantID, terminalID);

            string requestUrl = string.Format("{0}manualSettlement?key={1}", pathUrl, _config.TerminalKey);

            // This empty document is replaced by the parsed reply on success and is never read on
            // the error path.
            System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
            IHttpResponse webResponse;
            SettlementResponse settlementResponse;

            try
            {
                // All settlement input travels in the URL, so the body is empty.
                webResponse = _webRequestHelper.PostWebRequest(requestUrl, string.Empty);

                xdoc = webResponse.GetResponseXml();

                // Each XPath starts with //, so it matches the element at any depth in the reply.
                // The response object is built before success is logged, and the log line reads
                // its fields.
                settlementResponse = new SettlementResponse(
                    TransactionTransformer.AttributeOrNodeValue(xdoc, "//currentTerminalBusinessDay"),
                    TransactionTransformer.AttributeOrNodeValue(xdoc, "//result"),
                    TransactionTransformer.AttributeOrNodeValue(xdoc, "//message")
                    );

                LogManualSettlementSuccess(settlementResponse);

            }
            catch (WebRequestException wre)
            {
                Error error = LookupError(wre);
                
                // No cancellation for ManualSettlement
                LogError(error.StatusCode,false);
                
                settlementResponse = new SettlementResponse(error);
            }

            // Both paths assign settlementResponse. Any exception other than WebRequestException
            // escapes before this point.
            return settlementResponse;
        }

        #endregion

        #region Logger Methods

        private void LogManualSettlementRequest()
        {
            _logger.InfoFormat("Sending request for manual settlement");
        }

        private void LogManualSettlementSuccess(SettlementResponse settlementResponse)
        {
            _logger.InfoFormat("Manual settlement request was successful (200) - Current Business Day: {0}, Settlement Result: {1}, Message: {2}", settlementResponse.CurrentTerminalBusinessDay, settlementResponse.Result, settlementResponse.Message);
        }
        
        #endregion
    }
}
