/*
 * Runs two separate server round trips for terminal pairing, each on its own BackgroundWorker.
 * Pairing stores the returned key in the configuration and closes the form. Verification fetches
 * the terminal name, merchant ID and terminal ID for the view. Each Start method switches the view
 * to its screen and starts a worker, and the matching Complete handler routes a server error to
 * that screen's error display.
 */
using System.ComponentModel;
using Mivolin.Integ.Domain.RequestManagers;
using Mivolin.Integ.Domain.RequestManagers.Responses;
using Mivolin.Integ.Domain.Utilities;

namespace Mivolin.Integ.Presenters
{
    public class PairingPresenter : IPairingPresenter
    {
        private BackgroundWorker _bgwPairing;
        private BackgroundWorker _bgwTerminalInformation;
        private readonly IMivolinConfigurationProvider _config;
        private readonly IPairingRequestManager _pairingManager;
        private readonly ITerminalInfomationRequestManager _terminalInformationManager;
        private readonly IPairing_View _view;

        public PairingPresenter(IPairing_View view, IPairingRequestManager pairingManager, ITerminalInfomationRequestManager terminalInformationManager, IMivolinConfigurationProvider config)
        {
            _view = view;
            _pairingManager = pairingManager;
            _terminalInformationManager = terminalInformationManager;
            _config = config;
        }

        /// <summary>
        /// The view's timer starts here and is stopped only on a pairing error; on success the form
        /// is closed instead.
        /// </summary>
        public void StartPairingProcess()
        {
            _view.ShowPairingScreen();
            _view.StartTimer();
            _bgwPairing = new BackgroundWorker();
            _bgwPairing.DoWork += _pairingManager.InitiateRequest;
            _bgwPairing.RunWorkerCompleted += PairingComplete;
            _bgwPairing.RunWorkerAsync();
        }

        /// <summary>
        /// With a null result nothing changes: the timer keeps running and the pairing screen
        /// stays. A successful response is cast to PairingResponse, and its Key is saved to
        /// TerminalKey before the form closes.
        /// </summary>
        public void PairingComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result == null)
                return;
            Response response = (Response)e.Result;
            if (response.ErrorOccurred)
                PairingReceievedServerError(response.Error.ErrorMessage);
            else
            {
                PairingResponse pairingResponse = (PairingResponse)response;
                _config.TerminalKey = pairingResponse.Key;
                _view.CloseForm();
            }
        }

        public void PairingReceievedServerError(string errorMessage)
        {
            _view.StopTimer();
            _view.ShowPairingError(errorMessage);
        }

        /// <summary>
        /// Unlike pairing, no timer is started, so a verification error only shows a message.
        /// </summary>
        public void StartVerificationProcess()
        {
            _view.ShowVerifyScreen();
            _bgwTerminalInformation = new BackgroundWorker();
            _bgwTerminalInformation.DoWork += _terminalInformationManager.InitiateRequest;
            _bgwTerminalInformation.RunWorkerCompleted += VerificationComplete;
            _bgwTerminalInformation.RunWorkerAsync();
        }

        public void VerificationReceievedServerError(string errorMessage)
        {
            _view.ShowVerifyError(errorMessage);
        }

        /// <summary>
        /// A null result leaves the verify screen unchanged. Otherwise the response is cast to
        /// TerminalInformationResponse and its three values are handed to the view.
        /// </summary>
        public void VerificationComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result == null)
                return;
            Response response = (Response)e.Result;
            if (response.ErrorOccurred)
                VerificationReceievedServerError(response.Error.ErrorMessage);
            else
            {
                TerminalInformationResponse terminalInformationResponse = (TerminalInformationResponse)response;
                _view.TerminalKeyVerified(terminalInformationResponse.TerminalName, terminalInformationResponse.MerchantID, terminalInformationResponse.TerminalID);
            }
        }
    }
}
