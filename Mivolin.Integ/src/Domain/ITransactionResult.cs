/*
 * Late-bound COM outcome of a transaction call: an error flag, the transaction details, and the
 * error object.
 */
using System.Runtime.InteropServices;

namespace Mivolin.Integ.Domain
{
    [Guid("63732051-2515-4a43-8738-D7C9DC7258FF")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITransactionResult
    {
        bool ErrorOccurred();

        ITransaction GetTransaction();

        IError GetError();
    }
}
