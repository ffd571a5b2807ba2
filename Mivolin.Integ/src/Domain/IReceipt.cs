/*
 * Late-bound COM contract for a receipt's text plus a flag telling whether it needs a signature.
 */
using System;
using System.Runtime.InteropServices;

namespace Mivolin.Integ.Domain
{
    [Guid("63185B94-F0EA-41ed-8CD9-0842A4D33384")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IReceipt
    {
        string GetText();

        bool IsSignatureRequired();
    }
}
