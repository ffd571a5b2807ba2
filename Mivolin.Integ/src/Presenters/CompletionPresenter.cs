/*
 * Passes a completion request to the injected request manager and returns its reply, cast to
 * CompletionResponse.
 */
using Mivolin.Integ.Domain.RequestManagers;
using Mivolin.Integ.Domain.RequestManagers.Requests;
using Mivolin.Integ.Domain.RequestManagers.Responses;

namespace Mivolin.Integ.Presenters
{
    public class CompletionPresenter : ICompletionPresenter
    {
        private readonly ICompletionRequestManager _completionRequestManager;

        public CompletionPresenter(ICompletionRequestManager completionRequestManager)
        {
            _completionRequestManager = completionRequestManager;
        }

        public CompletionResponse CompleteRequest(CompletionRequest request)
        {
            // Runs synchronously on the caller's thread. A reply of another Response type throws
            // InvalidCastException, while a null reply is passed through.
            return (CompletionResponse)_completionRequestManager.ProcessRequest(request);
        }
    }
}
