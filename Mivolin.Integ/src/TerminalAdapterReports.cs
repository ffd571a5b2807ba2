/*
 * Produces reconciliation reports on request. Each public method picks a report name, summary or
 * detail, and a format: XML for the Reconciliation methods, text for the Transaction methods.
 * RequestReportFromPresenter wraps the date and the merchant and terminal IDs in a
 * ReconciliationReportRequest, logs it, asks the reporting presenter and logs and returns the
 * report. The presenter is resolved once in the constructor, after the IoC container is rebuilt,
 * and reused for every call. Methods without MidTid pass empty strings for both IDs.
 */
using System;
using Mivolin.Common.Settings;
using Mivolin.Common.Utility;
using Mivolin.Integ.Domain;
using Mivolin.Integ.Domain.RequestManagers.Requests;
using Mivolin.Integ.Presenters;
using System.Runtime.InteropServices;

namespace Mivolin.Integ
{
	/// <summary>	Point of sale terminal adapter API methods to initiate report generation. 	</summary>
    [Guid("33EC8B66-8997-4560-803A-0DB7763BEE1B")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class TerminalAdapterReports : ITerminalAdapterReports
    {
        #region Private Members
        /// <summary>
        /// Set once by the constructor; every report request goes through it.
        /// </summary>
        private IReportingPresenter _presenter;
        private IAPILog _logger;
        #endregion

        #region Constructors

        /// <summary>	Initialize the TerminalAdapter.	</summary>
        public TerminalAdapterReports()
        {
            // Must run before any report method, since RequestReportFromPresenter uses _presenter
            // directly.
            InitialisePresenter();
        }

		public IReport ReconciliationReportSummary(string yyyyMMdd)
		{
			// The date string is passed on unchanged; nothing in this class checks its form.
			return RequestReportFromPresenter(yyyyMMdd, 
												ReconciliationReportNames.SUMMARY, 
												ReconciliationReportFormats.XML,
                                                String.Empty, String.Empty);
		}

        public IReport ReconciliationReportDetailed(string yyyyMMdd)
        {
			return RequestReportFromPresenter(yyyyMMdd,
												ReconciliationReportNames.DETAIL,
												ReconciliationReportFormats.XML,
                                                String.Empty, String.Empty);
        }

        /// <summary>
        /// Same as the summary report above, but with the caller's merchant and terminal IDs in
        /// place of empty strings.
        /// </summary>
        public IReport ReconciliationReportSummaryMidTid(string merchantID, string terminalID, string yyyyMMdd)
        {
			return RequestReportFromPresenter(yyyyMMdd,
												ReconciliationReportNames.SUMMARY,
												ReconciliationReportFormats.XML,
                                                merchantID, terminalID);
        }

		public IReport ReconciliationReportDetailedMidTid(string merchantID, string terminalID, string yyyyMMdd)
        {
			return RequestReportFromPresenter(yyyyMMdd,
												ReconciliationReportNames.DETAIL,
												ReconciliationReportFormats.XML,
                                                merchantID, terminalID);
        }

		/// <summary>
		/// Transaction reports reuse the reconciliation report names with TEXT format; for example,
		/// this one is DETAIL with TEXT, where ReconciliationReportDetailed is DETAIL with XML.
		/// </summary>
		public IReport TransactionDetailedReport(string yyyyMMdd)
		{
			return RequestReportFromPresenter(yyyyMMdd,
												ReconciliationReportNames.DETAIL,
												ReconciliationReportFormats.TEXT,
                                                String.Empty, String.Empty);
		}

		public IReport TransactionSummaryReport(string yyyyMMdd)
		{
			return RequestReportFromPresenter(yyyyMMdd,
												ReconciliationReportNames.SUMMARY,
												ReconciliationReportFormats.TEXT,
                                                String.Empty, String.Empty);
		}

        public IReport TransactionDetailedReportMidTid(string merchantID, string terminalID, string yyyyMMdd)
        {
			return RequestReportFromPresenter(yyyyMMdd,
												ReconciliationReportNames.DETAIL,
												ReconciliationReportFormats.TEXT,
                                                merchantID, terminalID);
        }

        public IReport TransactionSummaryReportMidTid(string merchantID, string terminalID, string yyyyMMdd)
        {
			return RequestReportFromPresenter(yyyyMMdd,
												ReconciliationReportNames.SUMMARY,
												ReconciliationReportFormats.TEXT,
                                                merchantID, terminalID);
        }
		#endregion

		#region Private Methods

        private IReport RequestReportFromPresenter(string yyyyMMdd, string reportType, string format, string merchantID, string terminalID)
		{
            // Arguments are taken in the order date, type, format, merchant, terminal.
            ReconciliationReportRequest request = new ReconciliationReportRequest(yyyyMMdd, reportType, format, merchantID, terminalID);
            Logger.LogReportRequest(request);
			// The presenter's report is logged and then returned unchanged.
			IReport report = _presenter.ReconciliationReport(request);
            Logger.LogReportResponse(report);
			return report;
		}

        /// <summary>
        /// Created lazily on first access and then reused.
        /// </summary>
        private IAPILog Logger
        {
            get
            {
                if (_logger == null)
                    _logger = new APILogger();
                return _logger;
            }
        }

        /// <summary>	Initialise the presenter.   </summary>
        private void InitialisePresenter()
        {
            // Installs a newly built container through the static IoC.Initialise before resolving
            // from it.
            IoC.Initialise(new ContainerBuilder().Build()); 
            // The presenter is given this instance when it is resolved.
            _presenter = IoC.ResolvePresenter<ReportingPresenter>(this);
        }
        #endregion
    }
}
