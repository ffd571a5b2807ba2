/*
 * Late-bound COM contract for a report tied to a merchant and terminal ID, carrying its text,
 * status, name and date string.
 */
using System.Runtime.InteropServices;

namespace Mivolin.Integ.Domain
{
    [Guid("065F32CB-A303-4708-B98C-6913E7C28115")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IReport
    {
        string GetTerminalID();

        string GetMerchantID();

        /// <summary>
        /// Returns the concrete Error class, whereas the other result contracts return IError.
        /// </summary>
        Error GetError();

        string GetText();

        string GetStatus();

        string GetyyyyMMdd();

        string GetName();

        bool ErrorOccurred();
    }
}
