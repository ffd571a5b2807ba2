/*
 * Base paths for three release channels: development, release candidate and production. Each
 * channel has one remote download root and one local deploy folder, and every path ends in a
 * forward slash.
 */
namespace Interface.FW.Common
{
    public class FilePaths
    {
        public const string DEVELOPMENT_DOWNLOAD_PATH = "https://deploy.example:444/FW/Development/Release/";
        public const string DEVELOPMENT_FILE_DEPLOY_PATH = "C:/Mivolin/FW/Development/Release/";
        public const string PRODUCTION_DOWNLOAD_PATH = "https://deploy.example:444/FW/Production/Release/";
        public const string PRODUCTION_FILE_DEPLOY_PATH = "C:/Mivolin/FW/Production/Release/";
        public const string RC_DOWNLOAD_PATH = "https://deploy.example:444/FW/RC/Release/";
        public const string RC_FILE_DEPLOY_PATH = "C:/Mivolin/FW/RC/Release/";
    }
}
