/*
 * Late-bound COM contract describing the point-of-sale system through four string values, each
 * with a getter and setter on consecutive dispatch IDs.
 */
using System.Runtime.InteropServices;

namespace Mivolin.Integ.Domain
{
    [Guid("7D59C820-BE7C-4BBF-8993-090EC61A5E85")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPOSInformation
    {
        /// <summary>
        /// COM clients can bind to these dispatch numbers, so changing any of them changes which
        /// member a call reaches.
        /// </summary>
        [DispId(1)]
        string GetSiteReference();
        [DispId(2)]
        void SetSiteReference(string siteReference);

        [DispId(3)]
        string GetProductVersion();
        [DispId(4)]
        void SetProductVersion(string productVersion);

        [DispId(5)]
        string GetProductName();
        [DispId(6)]
        void SetProductName(string productName);

        [DispId(7)]
        string GetProductVendor();
        [DispId(8)]
        void SetProductVendor(string productVendor);
    }
}
