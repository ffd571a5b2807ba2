/*
 * Repeats each ICompletionResult member with new, giving it a fixed dispatch ID from 1 to 3 that
 * COM clients can call.
 */
using System.Runtime.InteropServices;

namespace Mivolin.Integ.Domain
{
    [Guid("AB64EA25-EFD2-47C4-9A44-1F48936E6C60")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITipCompletionResult : ICompletionResult
    {
        [DispId(1)]
        new string GetResult();

        [DispId(2)]
        new IError GetError();

        [DispId(3)]
        new bool ErrorOccurred();
    }
}
