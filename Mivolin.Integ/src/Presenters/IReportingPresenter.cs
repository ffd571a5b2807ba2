/*
 * Presenter contract that turns a ReconciliationReportRequest into a concrete Report.
 */
#region Usings

using Mivolin.Integ.Domain;
using Mivolin.Integ.Domain.RequestManagers.Requests;

#endregion

namespace Mivolin.Integ.Presenters
{
    public interface IReportingPresenter
    {
        #region Methods

        Report ReconciliationReport(ReconciliationReportRequest reportRequest);

        #endregion
    }
}
