/*
 * Late-bound COM question that adds CallDelegate to the IQuestion members, taking the user's typed
 * input text.
 */
using System.Runtime.InteropServices;

namespace Mivolin.Integ.Domain
{
    [Guid("86C2C494-BB9E-49D1-964D-4678E36201B8")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IRetryQuestion : IQuestion
    {
        void CallDelegate(string inputText);
    }
}
