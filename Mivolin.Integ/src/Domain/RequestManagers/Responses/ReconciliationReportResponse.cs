namespace Mivolin.Integ.Domain.RequestManagers.Responses
{
    /// <summary>
    /// A class representing the HTTP response for the Reconciliation Report request.
    /// </summary>
    public class ReconciliationReportResponse : Response
    {
        private readonly string _reportText;

        public ReconciliationReportResponse(string reportText)
        {
            _reportText = reportText;
        }

        /// <summary>
        /// An error response leaves ReportText null.
        /// </summary>
        public ReconciliationReportResponse(Error error)
            : base(error)
        { }

        public string ReportText
        {
            get { return _reportText; }
        }
    }
}
