/*
 * Six kinds of start-transaction request, numbered 0 to 5 in declaration order; reordering them
 * changes the integers that COM clients pass and receive.
 */
namespace Mivolin.Integ.Domain
{
    /// <summary>
    /// Possible types of a start transaction request.
    /// </summary>
    public enum StartRequestType
    {
        [System.Runtime.InteropServices.ComVisible(true)]
        Refund,

        [System.Runtime.InteropServices.ComVisible(true)]
        Purchase,

        [System.Runtime.InteropServices.ComVisible(true)]
        BulkBill,

        [System.Runtime.InteropServices.ComVisible(true)]
        FullyPaid,

        [System.Runtime.InteropServices.ComVisible(true)]
        PartPaid,

        [System.Runtime.InteropServices.ComVisible(true)]
        OpenTab
    }
}
