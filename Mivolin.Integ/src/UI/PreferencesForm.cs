/*
 * Shows the configuration as a passive view. Each property reads or writes one control directly,
 * and each control event only forwards to IPreferencesPresenter, which decides what to load, warn
 * about and save. The form's Load calls FormLoaded so the presenter can fill the controls first.
 * The presenter later reads the same properties back through CloseClicked, before Close runs.
 */
using System;
using System.Windows.Forms;
using Mivolin.Common.Utility;
using Mivolin.Common.Utility.CompactFramework.Hacks;
using Mivolin.Integ.Presenters;

namespace Mivolin.Integ.UI
{
    /// <summary>
    /// The configuration: merchant and terminal IDs, POS name, printer type, the file watcher
    /// setting, pairing with the terminal and uploading the logs. Each control's event goes to the
    /// presenter method named for it.
    /// </summary>
    public partial class PreferencesForm : PresentedForm<IPreferencesPresenter>, IPreferences_View
    {
        public PreferencesForm()
        {
            // Like the adapters, the configuration builds the container it resolves from.
            IoC.Initialise(new ContainerBuilder().Build());
            InitializeComponent();
        }

        public string KeyStatus
        {
            set { _lblKeyStatus.Text = value; }
        }

        public string DefaultMerchantID
        {
            get { return _txtMerchantID.Text; }
            set { _txtMerchantID.Text = value; }
        }

        public string DefaultTerminalID
        {
            get { return _txtTerminalID.Text; }
            set { _txtTerminalID.Text = value; }
        }

        public string PosName
        {
            get { return _txtPosName.Text; }
            set { _txtPosName.Text = value; }
        }

        public string PrinterType
        {
            get { return _cbPrinterType.Text; }
            set { _cbPrinterType.Text = value; }
        }

        public bool FileWatcherInterfaceEnabled
        {
            get { return _chkFileWatcher.Checked; }
            set { _chkFileWatcher.Checked = value; }
        }

        /// <summary>
        /// Write-only: the presenter decides when verification is possible, and the form never
        /// reads this back.
        /// </summary>
        public bool VerifyButtonEnabled
        {
            set { _btnVerify.Enabled = value; }
        }

        public void ShowMessage(string message)
        {
            MessageBox.Show(message);
        }

        public string GetDefaultPosName()
        {
            return Env.DefaultPOSName;
        }

        public void StartPairing()
        {
            new PairingForm(false).ShowDialog();
        }

        public void VerifyPairing()
        {
            new PairingForm(true).ShowDialog();
        }

        public void DisplayWarningAboutNotBeingAdmin()
        {
            // The check box is locked rather than hidden, and the warning label is shown instead.
            _chkFileWatcher.Enabled = false;
            _lblAdminWarning.Visible = true;
        }

        public void ShowUploadingLogs()
        {
            // The button stays disabled until UploadingLogsComplete re-enables it, so a second
            // upload cannot start while one is running.
            _btnUploadLogs.Enabled = false;
            _lblUploadStatus.Text = "Uploading logs ...";
        }

        public void UploadingLogsComplete(string message)
        {
            _btnUploadLogs.Enabled = true;
            _lblUploadStatus.Text = message;
        }

        private void PreferencesForm_Load(object sender, EventArgs e)
        {
            Presenter.FormLoaded();
        }

        /// <summary>
        /// Validated fires after focus leaves the box and validation succeeds, so the presenter is
        /// asked once per edit rather than once per keystroke.
        /// </summary>
        private void _txtMerchantID_Validated(object sender, EventArgs e)
        {
            Presenter.WarnToPairTerminalAgainMID();
        }

        private void _txtTerminalID_Validated(object sender, EventArgs e)
        {
            Presenter.WarnToPairTerminalAgainTID();
        }

        private void _tabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged fires for every tab, but only arriving on the pairing tab
            // reaches the presenter.
            if (_tabs.SelectedTab == _tabPairing)
                Presenter.PairingTabClicked();
        }

        private void _btnPair_Click(object sender, EventArgs e)
        {
            Presenter.StartPairingClicked();
        }

        private void _btnVerify_Click(object sender, EventArgs e)
        {
            Presenter.VerifyPairingClicked();
        }

        private void _btnUploadLogs_Click(object sender, EventArgs e)
        {
            Presenter.UploadLogsClicked();
        }

        private void _btnClose_Click(object sender, EventArgs e)
        {
            // CloseClicked runs while the form is still open, so the presenter can read the fields
            // back before Close.
            Presenter.CloseClicked();
            Close();
        }
    }
}
