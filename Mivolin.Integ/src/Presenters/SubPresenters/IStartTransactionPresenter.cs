/*
 * Starts a transaction for the given request, working through the supplied main presenter.
 */
#region Usings

using Mivolin.Integ.Domain.RequestManagers.Requests;

#endregion

namespace Mivolin.Integ.Presenters.SubPresenters
{
    public interface IStartTransactionPresenter
    {
        // Methods
        void StartTransaction(IMainPresenter presenter, TransactionRequest transactionRequest);
    }
}
