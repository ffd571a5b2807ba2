/*
 * The presenter contract that FolderWatcher calls for each request and on shutdown; ShutDown tells
 * the host to end its message loop.
 */
namespace Interface.FW.Presenter
{
    public delegate void ShutDownEventHandler();

    public interface IFolderWatcherPresenter
    {
        event ShutDownEventHandler ShutDown;
        void StartWatching(string path);
        void ProcessRequest(string requestFilePath);
        void StopWatching(string message);
    }
}
