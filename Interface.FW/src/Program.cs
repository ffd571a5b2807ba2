using System;
using System.Windows.Forms;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Interface.FW.Common;
using Interface.FW.Domain;
using Interface.FW.Presenter;
using Mivolin.Common.Settings;
using Mivolin.Common.Utility;

namespace Interface.FW
{
    /// <summary>
    /// The file watcher interface program: watches the folder the registry names for request files
    /// until a SHUTDOWN file stops it.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // The transaction dialogs report back to this thread, so it keeps a message loop.
            var messageLoop = new Control();
            messageLoop.CreateControl();

            IoCFW.Initialise(BuildContainer());
            IFolderWatcherPresenter presenter = IoCFW.Resolve<IFolderWatcherPresenter>();
            presenter.ShutDown += () => messageLoop.BeginInvoke(new MethodInvoker(Application.ExitThread));
            presenter.StartWatching(new RegistryEditor().GetRegistryValueOrDefault(RegistryKeys.FileWatcher.FOLDER_PATH, RegistryDefaults.FOLDER_PATH));
            Application.Run();
        }

        /// <summary>
        /// The program's own container: the library rebuilds IoC each time an adapter is made.
        /// </summary>
        internal static IWindsorContainer BuildContainer()
        {
            var container = new WindsorContainer();
            container.AddFacility<LoggingFacility>();
            container.Register(
                Component.For<IFolderWatcherPresenter>().ImplementedBy<FolderWatcherPresenter>(),
                Component.For<IFileManager>().ImplementedBy<FileManager>(),
                Component.For<IFileWriter>().ImplementedBy<FileWriter>(),
                Component.For<IFolderWatcher>().ImplementedBy<FolderWatcher>(),
                Component.For<IRequestFileParser>().ImplementedBy<RequestFileParser>(),
                Component.For<IRequestTransformer>().ImplementedBy<RequestTransformer>(),
                Component.For<IRequestValidator>().ImplementedBy<RequestValidator>(),
                Component.For<ITTAManager>().ImplementedBy<TTAManager>());
            return container;
        }
    }
}
