/*
 * Fixed file names and extensions for the watcher. Request files match the *.request pattern and
 * are renamed to inprogress, then to complete or error. Event output files take the event
 * extension, and a SHUTDOWN file is deleted when watching stops.
 */
namespace Interface.FW.Common
{
    public class FileNames
    {
        public const string AUTO_UPDATE_BOOTSTRAPPER = "FileWatcherAutoUpdater.exe";
        public const string AUTO_UPDATE_MAIN = "FWAutoUpdateMain.exe";
        public const string FW_EXECUTABLE = "Mivolin.Terminal.Adapter.FileWatcher.exe";
        public const string FW_PROCESS_NAME = "Mivolin.Terminal.Adapter.FileWatcher";
        public const string REQUEST_COMPLETE = "complete";
        public const string REQUEST_ERROR = "error";
        public const string REQUEST_EVENT = "event";
        public const string REQUEST_FILE_FILTER = "*.request";
        public const string REQUEST_IN_PROGRESS = "inprogress";
        public const string SHUTDOWN_FILENAME = "SHUTDOWN";
    }
}
