/*
 * Re-declares the ICompletionResult members with new so that COM clients see them on this dispatch
 * interface under fixed IDs 1 to 3.
 */
using System.Runtime.InteropServices;

namespace Mivolin.Integ.Domain
{
    [Guid("8E213275-C4A6-40FE-8B91-0CCDA954EE06")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITabCompletionResult : ICompletionResult
    {
        [DispId(1)]
        new string GetResult();

        [DispId(2)]
        new IError GetError();

        [DispId(3)]
        new bool ErrorOccurred();
    }
}
