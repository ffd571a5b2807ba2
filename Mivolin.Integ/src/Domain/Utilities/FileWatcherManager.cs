using System.IO;
using Mivolin.Common.IO;
using Mivolin.Common.Utility;

namespace Mivolin.Integ.Domain.Utilities
{
    /// <summary>
    /// Starts the file watcher interface program, and stops it by dropping the SHUTDOWN file into
    /// the folder it watches.
    /// </summary>
    public class FileWatcherManager : IFileWatcherManager
    {
        private const string SHUTDOWN_FILENAME = "SHUTDOWN";

        private readonly IMivolinConfigurationProvider _config;
        private readonly IProcessStarter _processStarter;

        public FileWatcherManager(IMivolinConfigurationProvider config, IProcessStarter processStarter)
        {
            _config = config;
            _processStarter = processStarter;
        }

        public void StartFileWatcher()
        {
            _processStarter.StartProcess(_config.FileWatcherFilePath);
        }

        public void StopFileWatcher()
        {
            File.WriteAllText(Dir.AddSepertaorAtEnd(_config.FileWatcherDirectory) + SHUTDOWN_FILENAME, string.Empty);
        }
    }
}
