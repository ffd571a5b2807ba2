/*
 * Contract with two calls, which start and stop a file watcher.
 */
namespace Mivolin.Integ.Domain.Utilities
{
    public interface IFileWatcherManager
    {
        void StartFileWatcher();
        void StopFileWatcher();
    }
}
