/*
 * Tests IPreferencesPresenter and IPairingPresenter as the container resolves them, over the
 * recording views in ConfigurationViews. The constructor seeds the registry with merchant and
 * terminal 500 and then loads the presenter as the form's Load would, so each test starts from
 * those values. Pairing, verification and log upload report back through the views, and the tests
 * poll those views with Dialogs.WaitUntil.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using Mivolin.Common.Settings;
using Mivolin.Common.Utility;
using Mivolin.Integ;
using Mivolin.Integ.Presenters;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The preferences and pairing presenters as the container joins them, over views that keep
    /// what they are shown.
    /// </summary>
    public class ConfigurationTests
    {
        private readonly RegistryEditor _registry = new RegistryEditor();
        private readonly PreferencesView _view = new PreferencesView();
        private readonly IPreferencesPresenter _presenter;

        /// <summary>
        /// xUnit builds a new instance for each test, so this setup runs before every test.
        /// </summary>
        public ConfigurationTests()
        {
            StandIn.Terminal("500", "500");
            _registry.SetRegistryValue(RegistryKeys.DEFAULT_MERCHANT_ID, "500");
            _registry.SetRegistryValue(RegistryKeys.DEFAULT_TERMINAL_ID, "500");
            _registry.SetRegistryValue(RegistryKeys.POS_NAME, "Front Counter");
            _registry.SetRegistryValue(RegistryKeys.FileWatcher.ENABLED, "False");
            IoC.Initialise(new ContainerBuilder().Build());
            _presenter = IoC.ResolvePresenter<IPreferencesPresenter>(_view);
            _presenter.FormLoaded();
        }

        [Fact]
        public void TheSettingsAreLoadedAndTheChangedOnesSaved()
        {
            Assert.Equal("500", _view.DefaultMerchantID);
            Assert.Equal("Front Counter", _view.PosName);
            Assert.Equal("Pairing key set", _view.KeyStatus);
            Assert.True(_view.VerifyButtonEnabled);

            _view.DefaultMerchantID = "510";
            _view.DefaultTerminalID = "511";
            _view.PrinterType = "POS";
            // CloseClicked saves the view's values; the asserts read them back through a fresh
            // RegistryConfigProvider.
            _presenter.CloseClicked();

            var config = new RegistryConfigProvider();
            Assert.Equal("510", config.DefaultMerchantID);
            // The saved default merchant 510 also becomes the current merchant. SharedMidTid joins
            // merchant and terminal with a comma, so 510 and 511 give "510,511".
            Assert.Equal("510", config.MerchantID);
            Assert.Equal("511", config.TerminalID);
            Assert.Equal("POS", config.PrinterType);
            Assert.Equal("510,511", config.SharedMidTid);
        }

        [Fact]
        public void ChangingAConfiguredIDWarnsToPairAgain()
        {
            // The merchant ID still equals the loaded 500, so no warning is shown; only the
            // changed terminal ID yields the one message.
            _presenter.WarnToPairTerminalAgainMID();
            Assert.Empty(_view.Messages);
            _view.DefaultTerminalID = "501";
            _presenter.WarnToPairTerminalAgainTID();
            Assert.Equal("Please remember to pair with the terminal after changing the Terminal ID.", _view.Messages.Single());
        }

        [Fact]
        public void PairingStoresANewKeyThatVerificationAccepts()
        {
            _view.DefaultTerminalID = "520";
            // StartPairing on the view runs the pairing presenter in place of a dialog and waits
            // until it closes the view.
            _view.OnStartPairing = () => Pairing(presenter => presenter.StartPairingProcess(), view => view.Closed);
            _presenter.StartPairingClicked();
            string key = _registry.GetRegistryValue(RegistryKeys.TERMINAL_KEY);
            // The pairing must replace the key with a new one, and the log must not contain that
            // key.
            Assert.NotEqual(IntegrationServerStandIn.StandInServer.TEST_KEY, key);
            Assert.Equal("Pairing key set", _view.KeyStatus);
            // FileShare.ReadWrite lets the file be opened while the logger may still have it open
            // for writing.
            using (var log = new StreamReader(new FileStream(new LogProvider().LogFileLocation(), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                Assert.DoesNotContain(key, log.ReadToEnd());

            PairingView verified = Pairing(presenter => presenter.StartVerificationProcess(), view => view.Verified != null);
            // PairingView joins terminal name, merchant ID and terminal ID with "|". Here that is
            // the name for terminal 520 with POS name Front Counter, then merchant 500, then
            // terminal 520.
            Assert.Equal("Terminal 520 (Front Counter)|500|520", verified.Verified);

            _registry.SetRegistryValue(RegistryKeys.TERMINAL_KEY, "not-a-key");
            Assert.Equal("The message key is invalid.", Pairing(presenter => presenter.StartVerificationProcess(), view => view.Error != null).Error);
        }

        [Fact]
        public void PairingWithoutIDsOrWithoutTheServerShowsWhy()
        {
            _view.DefaultMerchantID = string.Empty;
            _presenter.StartPairingClicked();
            Assert.Equal("Please enter a MerchantID and a TerminalID before Pairing", _view.Messages.Single());

            string baseUrl = StandIn.BaseUrl;
            // No server answers on the free local port, so the pairing request cannot connect.
            StandIn.BaseUrl = "http://localhost:" + StandIn.FreePort();
            try
            {
                PairingView failed = Pairing(presenter => presenter.StartPairingProcess(), view => view.Error != null);
                Assert.Equal("Network error occurred.", failed.Error);
                Assert.False(failed.TimerRunning);
            }
            finally
            {
                StandIn.BaseUrl = baseUrl;
            }
        }

        [Fact]
        public void UploadLogsSendsTheZippedLogToSupport()
        {
            new LogProvider().Logger.Info("a line for support");
            _presenter.UploadLogsClicked();
            Dialogs.WaitUntil(() => _view.UploadResult != null);
            Assert.Equal("Logs uploaded successfully", _view.UploadResult);
            // The upload's key starts with merchant and terminal, 500-500-, which come from the
            // values set in the constructor.
            byte[] zip = StandIn.Server.Uploads.Single(upload => upload.Key.StartsWith("500-500-")).Value;
            using (var archive = new ZipArchive(new MemoryStream(zip)))
                Assert.Contains("TTALog.txt", archive.Entries.Select(entry => entry.Name));
        }

        [Fact]
        public void TurningTheFileWatcherOffDropsTheShutdownFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), "FileWatcherShutdown");
            Directory.CreateDirectory(folder);
            // The file is deleted first so that its presence afterwards shows this close created
            // it; File.Delete on a missing file does not throw.
            File.Delete(Path.Combine(folder, "SHUTDOWN"));
            _registry.SetRegistryValue(RegistryKeys.FileWatcher.FOLDER_PATH, folder);
            _registry.SetRegistryValue(RegistryKeys.FileWatcher.ENABLED, "True");
            // The registry says enabled but the view now says disabled, so closing sees the
            // setting turned off.
            _view.FileWatcherInterfaceEnabled = false;
            _presenter.CloseClicked();
            Assert.True(File.Exists(Path.Combine(folder, "SHUTDOWN")));
            Assert.False(new RegistryConfigProvider().FileWatcherInterfaceEnabled);
        }

        /// <summary>
        /// Resolves a pairing presenter over a new view, starts it, and blocks until the given
        /// condition on the view holds.
        /// </summary>
        private static PairingView Pairing(System.Action<IPairingPresenter> start, System.Func<PairingView, bool> ended)
        {
            var view = new PairingView();
            start(IoC.ResolvePresenter<IPairingPresenter>(view));
            Dialogs.WaitUntil(() => ended(view));
            return view;
        }
    }
}
