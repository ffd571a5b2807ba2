/*
 * Performs a manual settlement synchronously through the request manager and wraps the response in
 * a SettlementResult tagged with the request's merchant and terminal IDs.
 */
using Mivolin.Integ.Domain;
using Mivolin.Integ.Domain.RequestManagers;
using Mivolin.Integ.Domain.RequestManagers.Requests;
using Mivolin.Integ.Domain.RequestManagers.Responses;

namespace Mivolin.Integ.Presenters
{
    public class SettlementPresenter : ISettlementPresenter
    {
        private readonly IManualSettlementRequestManager _manualSettlementRequestManager;

        public SettlementPresenter(IManualSettlementRequestManager manualSettlementRequestManager)
        {
            _manualSettlementRequestManager = manualSettlementRequestManager;
        }

        public SettlementResult ManuallySettle(Request settlementRequest)
        {
            var settlementResponse = (SettlementResponse) _manualSettlementRequestManager.ProcessRequest(settlementRequest);
            SettlementResult settlementResult;
            // An error response carries only the Error. Otherwise the response's business day,
            // result and message are passed on.
            if (settlementResponse.ErrorOccurred)
                settlementResult = new SettlementResult(settlementResponse.Error, settlementRequest.MerchantID, settlementRequest.TerminalID);
            else
                settlementResult = new SettlementResult(settlementResponse.CurrentTerminalBusinessDay, settlementResponse.Result,
                                                         settlementResponse.Message, settlementRequest.MerchantID, settlementRequest.TerminalID);
            return settlementResult;
        }
    }
}
