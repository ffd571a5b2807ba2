/*
 * Exposes tip completion to COM clients. A tip request is logged, sent synchronously through the
 * completion presenter, wrapped as a tip result and logged again. The constructor initialises the
 * IoC container and resolves the presenter for this instance.
 */
using System;
using System.Runtime.InteropServices;
using Mivolin.Common.Utility;
using Mivolin.Integ.Domain;
using Mivolin.Integ.Domain.RequestManagers.Requests;
using Mivolin.Integ.Presenters;
#pragma warning disable 1591

namespace Mivolin.Integ
{
    [Guid("D7B576ED-9C12-4623-AE66-43F5922E5D9E")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class TerminalAdapterTipping : ITerminalAdapterTipping
    {
        private ICompletionPresenter _presenter;
        private IAPILog _logger;

        /// <summary>
        /// Created on first use.
        /// </summary>
        private IAPILog Logger
        {
            get
            {
                if (_logger == null)
                    _logger = new APILogger();
                return _logger;
            }
        }

        public TerminalAdapterTipping()
        {
            InitialisePresenter();
        }

        public ITipCompletionResult CompleteTip(string tipCompletionReference, int tipAmount)
        {
            // Delegates with empty MID and TID, which leaves merchant information unsupplied on
            // the request.
            return CompleteTipMidTid(tipCompletionReference, tipAmount, string.Empty, string.Empty);
        }

        /// <summary>
        /// MID and TID are the last two arguments here, unlike CloseTabMidTid in the tab adapter.
        /// </summary>
        public ITipCompletionResult CompleteTipMidTid(string tipCompletionReference, int tipAmount, string merchantID, string terminalID)
        {
            var request = new TipCompletionRequest(tipCompletionReference, tipAmount, merchantID, terminalID);
            Logger.LogCompletionRequest(request);
            var response = _presenter.CompleteRequest(request);
            var result = new TipCompletionResult(response);
            Logger.LogCompletionResponse(result, request);
            return result;
        }

        private void InitialisePresenter()
        {
            IoC.Initialise(new ContainerBuilder().Build());

            _presenter = IoC.ResolvePresenter<CompletionPresenter>(this);
        }

    }
}
#pragma warning restore 1591
