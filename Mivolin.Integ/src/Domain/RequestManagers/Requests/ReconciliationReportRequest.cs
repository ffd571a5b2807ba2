/*
 * Carries what a reconciliation report request needs: the report date string, report type, output
 * format, MID and TID. All values are stored as given, without checks, and the Transaction stays
 * the default object from the base class.
 */
namespace Mivolin.Integ.Domain.RequestManagers.Requests
{
    /// <summary>
    /// A class representing the Reconciliation Report request.
    /// </summary>
    public class ReconciliationReportRequest : Request
    {
        private readonly string _reportType;
        private readonly string _yyyyMMdd;
        private readonly string _format;

        public ReconciliationReportRequest(string yyyyMMdd, string reportType, string format, string merchantID, string terminalID)
        {
            _yyyyMMdd = yyyyMMdd;
            _reportType = reportType;
            _format = format;
            _merchantID = merchantID;
            _terminalID = terminalID;
        }

        public string ReportType
        {
            get { return _reportType; }
        }

        public string yyyyMMdd
        {
            get { return _yyyyMMdd; }
        }

        public string Format
        {
            get { return _format; }
        }
    }
}
