using System.Reflection;

namespace Mivolin.Common.Utility
{
    /// <summary>
    /// Allows the application access to the current version name.
    /// </summary>
	[CoverageEx]
    public static class MivolinVersion
    {
        /// <summary>
        /// Major revision indicates the product has changed in a dramatic way. Major
        /// revisions almost always warrant a re-writing of the application's installation
        /// and possibly a change to the naming of the installation.
        /// </summary>
        private const int MAJOR = 0;
        /// <summary>
        /// Minor revision indicates the product has had functional changes to it. The
        /// changes can affect installation and require microversions to be made before
        /// it should be pushed out towards an end-user agent (POS systems etc). Minor
        /// revisions most often result in a driver's name changing to include the version number.
        /// </summary>
        private const int MINOR = 1;
        /// <summary>
        /// Patch revisions are more trivial fixes that often address a single issue with
        /// a product. When a patch revision is stated as having been released, no changes
        /// are required to the installation or the driver.
        /// </summary>
        private const int PATCH = 2;

        /// <summary>
        /// MAJOR, MINOR and PATCH are indexes 0, 1 and 2 into the dot-separated version string. The
        /// doc text above them describes release policy.
        /// </summary>
        public static string VersionNumberMajor()
        {
            return VersionNumberPart(MAJOR);
        }

        public static string VersionNumberMinor()
        {
            return VersionNumberPart(MINOR);
        }

        public static string VersionNumberPatch()
        {
            return VersionNumberPart(PATCH);
        }

        public static string VersionNumber()
        {

            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), true);
            
            if (attributes != null && attributes.Length > 0 && attributes[0] != null)
                return ((AssemblyInformationalVersionAttribute)attributes[0]).InformationalVersion;
            
            return "0.0.0.0";
        
        }

        private static string VersionNumberPart(int part)
        {
            // Example: "1.4.7" with part 2 gives "7". A version with fewer parts throws
            // IndexOutOfRangeException.
            return VersionNumber().Split('.')[part];
        }
    }
}
