/*
 * Late-bound COM settlement outcome: result and message strings, the terminal's current business
 * day, and an error with its flag.
 */
using System.Runtime.InteropServices;

namespace Mivolin.Integ.Domain
{
    [Guid("92826E13-BB0E-4184-B142-7C2BC1A2D231")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISettlementResult
    {
        string GetResult();

        string GetMessage();

        string GetCurrentTerminalBusinessDay();

        IError GetError();

        bool ErrorOccurred();
    }
}
