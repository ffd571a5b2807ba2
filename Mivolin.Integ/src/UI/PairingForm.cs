/*
 * A dialog that either pairs with the terminal or verifies an existing pairing. The constructor's
 * flag chooses which, and Load starts that process on the presenter. The presenter then drives the
 * form through IPairing_View: it picks the screen and starts or stops the one-second timer that
 * shows the elapsed waiting time. It also reports success or an error in the result label.
 */
using System;
using System.Windows.Forms;
using Mivolin.Integ.Presenters;

namespace Mivolin.Integ.UI
{
    /// <summary>
    /// Pairs with the terminal (the key is stored and the form closes), or verifies the stored key
    /// by showing the terminal's name, MID and TID.
    /// </summary>
    public partial class PairingForm : PresentedForm<IPairingPresenter>, IPairing_View
    {
        /// <summary>
        /// Fixed at construction; decides which process Load starts.
        /// </summary>
        private readonly bool _verify;
        /// <summary>
        /// Set by StartTimer; each tick shows the seconds since then.
        /// </summary>
        private DateTime _pairingStarted;

        public PairingForm(bool verify)
        {
            _verify = verify;
            InitializeComponent();
        }

        public void ShowPairingScreen()
        {
            Text = "Pairing";
            _lblTitle.Text = "Pairing with the terminal. Please accept the pairing request on the terminal.";
        }

        public void StartTimer()
        {
            // Recorded before the timer starts, so the first tick never measures from the default
            // DateTime.
            _pairingStarted = DateTime.Now;
            _timer.Start();
        }

        public void StopTimer()
        {
            _timer.Stop();
        }

        public void CloseForm()
        {
            // Stopped before Close, so no tick runs against a closing form.
            _timer.Stop();
            Close();
        }

        public void ShowPairingError(string errorMessage)
        {
            // Errors share the result label with the waiting text, so if the timer is still
            // running, the next tick overwrites the message.
            _lblResult.Text = "Pairing failed: " + errorMessage;
        }

        public void ShowVerifyScreen()
        {
            Text = "Verify Pairing";
            _lblTitle.Text = "Verifying the pairing key with the terminal ...";
        }

        public void TerminalKeyVerified(string terminalName, string merchantID, string terminalID)
        {
            // Puts each field on its own line, e.g. "Terminal: X", then "Merchant ID: M", then
            // "Terminal ID: T".
            _lblResult.Text = string.Format("Pairing verified.{0}Terminal: {1}{0}Merchant ID: {2}{0}Terminal ID: {3}", Environment.NewLine, terminalName, merchantID, terminalID);
        }

        public void ShowVerifyError(string errorMessage)
        {
            _lblResult.Text = "Verification failed: " + errorMessage;
        }

        private void PairingForm_Load(object sender, EventArgs e)
        {
            // Runs once the form has loaded, so the view calls the presenter makes find the
            // controls already created.
            if (_verify)
                Presenter.StartVerificationProcess();
            else
                Presenter.StartPairingProcess();
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // {0:0} rounds to whole seconds, e.g. 12.6 s elapsed shows "13 s".
            _lblResult.Text = string.Format("Waiting for the terminal ... {0:0} s", (DateTime.Now - _pairingStarted).TotalSeconds);
        }

        private void _btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
