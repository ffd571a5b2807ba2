/*
 * Turns a reconciliation report request into a Report. The request is processed synchronously by
 * the request manager, and the response carries either an error or the report text. For the XML
 * format the report name is "ReconciliationReport" plus the report type, and for any other format
 * it is "Transaction" plus the report type.
 */
using Mivolin.Common.Settings;
using Mivolin.Integ.Domain;
using Mivolin.Integ.Domain.RequestManagers;
using Mivolin.Integ.Domain.RequestManagers.Requests;
using Mivolin.Integ.Domain.RequestManagers.Responses;

namespace Mivolin.Integ.Presenters
{
    public class ReportingPresenter : IReportingPresenter
    {
        private readonly IReconciliationReportingRequestManager _reconciliationReportingRequestManager;

        public ReportingPresenter(IReconciliationReportingRequestManager reconciliationReportingRequestManager)
        {
            _reconciliationReportingRequestManager = reconciliationReportingRequestManager;
        }

        public Report ReconciliationReport(ReconciliationReportRequest reportRequest)
        {
            var reconciliationReportResponse = (ReconciliationReportResponse) _reconciliationReportingRequestManager.ProcessRequest(reportRequest);

            string reportName;
            if (reportRequest.Format == ReconciliationReportFormats.XML)
                reportName = "ReconciliationReport" + reportRequest.ReportType;
            else
                reportName = "Transaction" + reportRequest.ReportType;

            Report report;
            // An error response yields a Report built from the Error instead of text. Both
            // constructors take the request's date, merchant and terminal.
            if (reconciliationReportResponse.ErrorOccurred)
                report = new Report(reconciliationReportResponse.Error, reportRequest.yyyyMMdd, reportName, reportRequest.MerchantID, reportRequest.TerminalID);
            else
                report = new Report(reconciliationReportResponse.ReportText, reportRequest.yyyyMMdd, reportName, reportRequest.MerchantID,
                                     reportRequest.TerminalID);
            return report;
        }
    }
}
