/*
 * Delegate signatures for request events: one receives a retry count, and the others receive the
 * Request that errored, completed or could not be completed.
 */
using Mivolin.Integ.Domain.RequestManagers.Requests;

namespace Mivolin.Integ.Domain.RequestManagers
{
    public delegate void RetryingEventHandler(int retryNumber);

    public delegate void ServerErrorEventHandler(Request requestWithError);

    public delegate void RequestCompleteEventHandler(Request request);

    public delegate void CouldNotBeCompletedEventHandler(Request request);

}
