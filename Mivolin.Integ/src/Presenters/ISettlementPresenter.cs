/*
 * Presenter contract that runs a manual settlement from a general Request and returns a
 * SettlementResult.
 */
#region Usings

using Mivolin.Integ.Domain;
using Mivolin.Integ.Domain.RequestManagers.Requests;

#endregion

namespace Mivolin.Integ.Presenters
{
    public interface ISettlementPresenter
    {
        SettlementResult ManuallySettle(Request settlementRequest);
    }
}
