/*
 * Fallback values for registry settings. FileWriter reads the watched folder path from the
 * registry and uses FOLDER_PATH when no value is set. The other entries are remote locations of
 * update manifests and of an updater download.
 */
namespace Interface.FW.Common
{
    public class RegistryDefaults
    {
        public const string AUTOUPDATE_ALLOWED_XML_LOCATION = "https://downloads.example/MivolinTerminalAdapterFileWatcher/Release/SelectiveUpdates.xml";
        public const string AUTOUPDATE_XML_LOCATION = "https://downloads.example/MivolinTerminalAdapterFileWatcher/Release/UpdateFiles.xml";
        public const string BOOTSTRAPPER_XML_LOCATION = "https://downloads.example/MivolinTerminalAdapterFileWatcher/Release/UpdateFilesBS.xml";
        public const string FOLDER_PATH = "C:/Mivolin/FileWatcher/";
        public const string TTA_BOOTSTRAPPER_DOWNLOAD_LOCATION = "https://downloads.example/MivolinTerminalAdapter/Release/latest/MivolinTerminalAdapterAutoUpdater.exe";
    }
}
