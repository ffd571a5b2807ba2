using System.IO;
using Interface.FW.Common;
using Interface.FW.Presenter;
using Mivolin.Common.Utility;

namespace Interface.FW.Domain
{
    /// <summary>
    /// Hands each new request file to the presenter, one at a time, and stops the program when the
    /// SHUTDOWN file appears.
    /// </summary>
    public class FolderWatcher : IFolderWatcher
    {
        private readonly object _locker = new object();
        private FileSystemWatcher _requestWatcher;
        private FileSystemWatcher _shutdownWatcher;

        public void StartWatching(string folderPath)
        {
            _requestWatcher = new FileSystemWatcher(folderPath, FileNames.REQUEST_FILE_FILTER);
            _requestWatcher.Created += (sender, e) => ProcessRequest(e.FullPath);
            _requestWatcher.Renamed += (sender, e) => ProcessRequest(e.FullPath);
            _requestWatcher.EnableRaisingEvents = true;

            _shutdownWatcher = new FileSystemWatcher(folderPath, FileNames.SHUTDOWN_FILENAME);
            _shutdownWatcher.Created += (sender, e) => Presenter.StopWatching("SHUTDOWN file found");
            _shutdownWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// The presenter renames the request it works on, which is reported too; only files that
        /// are still requests are handed on.
        /// </summary>
        private void ProcessRequest(string requestFilePath)
        {
            lock (_locker)
            {
                if (File.Exists(requestFilePath) && Path.GetExtension(requestFilePath) == ".request")
                    Presenter.ProcessRequest(requestFilePath);
            }
        }

        private static IFolderWatcherPresenter Presenter
        {
            get { return IoCFW.Resolve<IFolderWatcherPresenter>(); }
        }
    }
}
