/*
 * Downloads a reconciliation report for one terminal and day as raw text, in the format the
 * request names. ProcessRequest casts the request and logs it. It then builds the URL from the
 * configured or supplied merchant and terminal IDs, the date, the format, the key and the
 * lower-cased report type, and GETs that URL. The body is kept as text without parsing, so any
 * format passes through unchanged. A WebRequestException is logged through this class's
 * one-argument LogError and returned inside the response.
 */
using System;

using Mivolin.Common.Utility;
using Mivolin.Integ.Domain.Utilities;
using Mivolin.Integ.Domain.RequestManagers.Responses;

namespace Mivolin.Integ.Domain.RequestManagers
{
    public class ReconciliationReportRequestManager : RequestManager, IReconciliationReportingRequestManager
    {
        #region Constructors

        public ReconciliationReportRequestManager(IMivolinConfigurationProvider config, IWebRequestHelper webRequestHelper)
            : base(config, webRequestHelper)
        {
        }

        #endregion

        #region IRequestManager Members

        public override MivolinRequestType RequestType
        {
            get { return MivolinRequestType.ReconciliationReport; }
        }

        // Request as Xml and Csv
        public override Responses.Response ProcessRequest(Requests.Request request)
        {
            // Throws InvalidCastException if any other Request subtype is passed.
            Requests.ReconciliationReportRequest reportRequest = (Requests.ReconciliationReportRequest)request;

            LogReconciliationReportRequest(reportRequest);

            string merchantID = _config.MerchantID;
            string terminalID = _config.TerminalID;

            // If merchant id or terminal id are overridden - they should be.
            if (reportRequest.MerchantInformationSupplied)
            {
                merchantID = reportRequest.MerchantID;
                terminalID = reportRequest.TerminalID;
            }

            // The path ends with '/'. For example, base B, M1, T2, day D, format F, key K and
            // report type "Settlement" give
            // B/M1/T2/reconciliationReports/D.F?key=K&reportType=settlement.
            string pathUrl = string.Format("{0}/{1}/{2}/", _config.IntegrationServerTerminalsURL, merchantID, terminalID);

            // http://127.0.0.1/terminals/<MID>/<TID>/reconciliationReports/yyyyMMdd.csv?key=aKey&reportType=settlement
            string requestUrl = string.Format("{0}reconciliationReports/{1}.{2}?key={3}&reportType={4}", pathUrl,
                    reportRequest.yyyyMMdd, reportRequest.Format, _config.TerminalKey, reportRequest.ReportType.ToLower());

            IHttpResponse webResponse;
            ReconciliationReportResponse reconciliationReportResponse;

            try
            {
                webResponse = _webRequestHelper.GetWebRequest(requestUrl);

                // The reply body is stored as text, and no XPath lookup runs here.
                reconciliationReportResponse = new ReconciliationReportResponse(webResponse.GetResponseText());

                LogReconciliationReportSuccess(reportRequest);
            }
            catch (WebRequestException wre)
            {
                Error error = LookupError(wre);

                // Calls the private one-argument overload below, which logs the request type and
                // the status.
                LogError(error.StatusCode);

                // No cancellation for Reconciliation Report
                reconciliationReportResponse = new ReconciliationReportResponse(error);
            }

            return reconciliationReportResponse;
        }

        #endregion

        #region Logger Methods

        private void LogReconciliationReportRequest(Requests.ReconciliationReportRequest reportRequest)
        {
            // RequestType and ReportType are written with no space between them. The same applies
            // to the success line.
            _logger.InfoFormat("Sending request for {0}{1} for {2} in the '{3}' format", RequestType, reportRequest.ReportType, reportRequest.yyyyMMdd, reportRequest.Format);
        }

        private void LogReconciliationReportSuccess(Requests.ReconciliationReportRequest reportRequest)
        {
            _logger.InfoFormat("{0}{1} Report Received (200) for {2}", RequestType, reportRequest.ReportType, reportRequest.yyyyMMdd);
        }

        /// <summary>
        /// This overload takes no cancellation flag and writes at Info level.
        /// </summary>
        private void LogError(string status)
        {
            _logger.InfoFormat("{0} Received Error: {1}", RequestType, status);
        }
        #endregion
    }
}
