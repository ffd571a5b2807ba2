/*
 * Receipt text and whether the customer must sign, held as settable properties with Get and Is
 * methods for COM callers.
 */
using System.Runtime.InteropServices;

namespace Mivolin.Integ.Domain
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C7D2A8E4-3B5F-4A91-B6E0-8F4C2D1A9E35")]
    [ComVisible(true)]
    public class Receipt : IReceipt
    {
        public string Text { get; set; }

        public bool SignatureRequired { get; set; }

        public string GetText()
        {
            return Text;
        }

        public bool IsSignatureRequired()
        {
            return SignatureRequired;
        }
    }
}
