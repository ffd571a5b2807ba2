/*
 * Gives COM clients a distinct registered class that exposes ITipCompletionResult, with all state
 * built by CompletionResult from the response.
 */
using System.Runtime.InteropServices;
using Mivolin.Integ.Domain.RequestManagers.Responses;

namespace Mivolin.Integ.Domain
{
    [ComVisible(true)] 
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("46152EF3-F514-4D2F-96AA-542251224C6C")]
    public class TipCompletionResult : CompletionResult, ITipCompletionResult
    {
        public TipCompletionResult(CompletionResponse response) : base(response)
        {}
    }
}
