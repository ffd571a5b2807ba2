/*
 * Exposes tab closing and voiding to COM clients. Each call builds a completion request, logs it,
 * hands it to the completion presenter synchronously, wraps the response in a result object and
 * logs that result before returning it. The presenter comes from the IoC container, which the
 * constructor initialises again each time an instance is created.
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
    [Guid("F9CC7A20-1CB9-44BF-BDA5-F2633403478C")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class TerminalAdapterTabCompletion : ITerminalAdapterTabCompletion
    {
        private ICompletionPresenter _presenter;
        private IAPILog _logger;

        public TerminalAdapterTabCompletion()
        {
            InitialisePresenter();
        }

        /// <summary>
        /// Without MID and TID the request holds empty IDs, so MerchantInformationSupplied is
        /// false.
        /// </summary>
        public ITabCompletionResult CloseTab(string tabCompletionReference, int tabAmount)
        {
            return RequestCompletionFromPresenter(new CloseTabRequest(tabCompletionReference, tabAmount, string.Empty, string.Empty));
        }

        /// <summary>
        /// Here MID and TID come first, while CompleteTipMidTid in the tipping adapter takes them
        /// last.
        /// </summary>
        public ITabCompletionResult CloseTabMidTid(string merchantID, string terminalID, string tabCompletionReference, int tabAmount)
        {
            return RequestCompletionFromPresenter(new CloseTabRequest(tabCompletionReference, tabAmount, merchantID, terminalID));
        }

        public ITabCompletionResult VoidTab(string tabCompletionReference)
        {
            return RequestCompletionFromPresenter(new VoidTabRequest(tabCompletionReference, string.Empty, string.Empty));
        }

        public ITabCompletionResult VoidTabMidTid(string merchantID, string terminalID, string tabCompletionReference)
        {
            return RequestCompletionFromPresenter(new VoidTabRequest(tabCompletionReference, merchantID, terminalID));
        }

        private ITabCompletionResult RequestCompletionFromPresenter(CompletionRequest request)
        {
            Logger.LogCompletionRequest(request);
            var response = _presenter.CompleteRequest(request);
            var result = new TabCompletionResult(response);
            Logger.LogCompletionResponse(result, request);
            return result;
        }

        /// <summary>
        /// Created on first use, not in the constructor.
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

        private void InitialisePresenter()
        {
            // Must run before resolving, since ResolvePresenter uses the container; the adapter
            // passes itself to the presenter.
            IoC.Initialise(new ContainerBuilder().Build());

            _presenter = IoC.ResolvePresenter<CompletionPresenter>(this);
        }

    }
}
#pragma warning restore 1591
