/*
 * Presenter contract that turns a CompletionRequest into a CompletionResponse and returns it
 * directly.
 */
#region Usings

using Mivolin.Integ.Domain.RequestManagers.Requests;
using Mivolin.Integ.Domain.RequestManagers.Responses;

#endregion

namespace Mivolin.Integ.Presenters
{
    public interface ICompletionPresenter
    {
        CompletionResponse CompleteRequest(CompletionRequest request);
    }
}
