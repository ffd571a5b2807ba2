/*
 * Gives COM clients a distinct registered class that exposes ITabCompletionResult, with all state
 * built by CompletionResult from the completion response.
 */
using System.Runtime.InteropServices;
using Mivolin.Integ.Domain.RequestManagers.Responses;

namespace Mivolin.Integ.Domain
{
    [ComVisible(true)]
    [Guid("2D575681-D934-4D7D-835F-0A21B7421E32")]
    [ClassInterface(ClassInterfaceType.None)]
    public class TabCompletionResult : CompletionResult, 
            ITabCompletionResult
    {
        public TabCompletionResult(CompletionResponse response)
            : base(response)
        { }
    }
}
