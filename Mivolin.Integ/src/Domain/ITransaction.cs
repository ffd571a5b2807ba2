/*
 * Late-bound COM view of a transaction: receipts as a string array, status, result, several
 * reference and authorisation strings, card type, ID, extra data, and the tip amount as an int.
 */
using System.Runtime.InteropServices;

namespace Mivolin.Integ.Domain
{
    [Guid("5EF75814-CAD8-4216-8E01-5DFD67C2DA1B")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITransaction
    {
        string[] GetReceipts();

        string GetStatus();

        string GetTransactionReference();

        string GetAuthorisationCode();

        string GetResult();

        string GetCardType();

        string GetID();

        int GetTipAmount();

        string GetTipCompletionReference();

        string GetEasyclaimTransactionID();

        string GetCompletionReference();

        string GetExtraData();
    }
}
