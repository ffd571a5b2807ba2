using System.Runtime.InteropServices;

namespace Mivolin.Integ.Domain
{
    /// <summary>
    /// Who the POS is; sent with each transaction start as extra headers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("A4C3E5D2-7B19-4E6A-8F05-2C9D1B3E4F60")]
    [ComVisible(true)]
    public class POSInformation : IPOSInformation
    {
        private const int MAXIMUM_LENGTH = 200;

        /// <summary>
        /// COM clients create the object empty and fill it through the setters.
        /// </summary>
        public POSInformation()
        {
        }

        public POSInformation(string productVendor, string productName, string productVersion, string siteReference)
        {
            ProductVendor = productVendor;
            ProductName = productName;
            ProductVersion = productVersion;
            SiteReference = siteReference;
        }

        public string ProductVendor { get; set; }
        public string ProductName { get; set; }
        public string ProductVersion { get; set; }
        public string SiteReference { get; set; }

        /// <summary>
        /// Vendor, name and version must be supplied and be less than 200 characters long.
        /// </summary>
        public bool Valid()
        {
            return Supplied(ProductVendor) && Supplied(ProductName) && Supplied(ProductVersion);
        }

        private static bool Supplied(string value)
        {
            return !string.IsNullOrEmpty(value) && value.Length < MAXIMUM_LENGTH;
        }

        public string GetSiteReference() { return SiteReference; }
        public void SetSiteReference(string siteReference) { SiteReference = siteReference; }
        public string GetProductVersion() { return ProductVersion; }
        public void SetProductVersion(string productVersion) { ProductVersion = productVersion; }
        public string GetProductName() { return ProductName; }
        public void SetProductName(string productName) { ProductName = productName; }
        public string GetProductVendor() { return ProductVendor; }
        public void SetProductVendor(string productVendor) { ProductVendor = productVendor; }
    }
}
