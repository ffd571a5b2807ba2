/*
 * Builds the presenters by direct construction instead of through a Windsor container. Each Create
 * method makes its own RegistryConfigProvider and WebRequestHelper and shares them among the
 * request managers it builds. It then assigns a log4net logger to each of those managers through
 * its Logger property before returning the presenter. Presenters made by separate calls therefore
 * share no configuration provider or web helper.
 */
using log4net;
using Mivolin.Common.Network;
using Mivolin.Common.Utility;
using Mivolin.Integ.Domain.Printing;
using Mivolin.Integ.Domain.RequestManagers;
using Mivolin.Integ.Domain.Utilities;
using Mivolin.Integ.Presenters;
using Mivolin.Integ.Presenters.SubPresenters;

namespace Mivolin.Integ
{
	[CoverageEx]
	public static class CompactContainerBuilder
	{
		/// <summary>
		/// Wires the main transaction flow. The start, update, cancel and send-input request
		/// managers, a question presenter built on the send-input manager, and a COMPrinter using
		/// COMCallerCF all sit over one configuration provider and one web request helper.
		/// </summary>
		public static IMainPresenter CreateMainPresenter(ITerminalAdapterView view)
		{
			IMivolinConfigurationProvider configProvider = new RegistryConfigProvider();
			IWebRequestHelper webRequestHelper = new WebRequestHelper(configProvider, new RequestFactory());

			IStartTransactionPresenter startTransactionPresenter =
				new StartTransactionPresenter(new StartTransactionRequestManager(configProvider, webRequestHelper));
			IUpdateRequestManager updateRequestManager = new UpdateRequestManager(configProvider, webRequestHelper);
			ICancelRequestManager cancelRequestManager = new CancelRequestManager(configProvider, webRequestHelper);
			ISendInputRequestManager sendInputRequestManager = new SendInputRequestManager(configProvider, webRequestHelper);
			IQuestionPresenter questionPresenter = new QuestionPresenter(sendInputRequestManager);

			// One ILog instance is shared by the update, cancel and send-input managers. It is
			// assigned after construction because these constructors take only the configuration
			// provider and the web helper.
			ILog logger = new LogProvider().Logger;
			updateRequestManager.Logger = logger;
			cancelRequestManager.Logger = logger;
			sendInputRequestManager.Logger = logger;

			return new MainPresenter(view, updateRequestManager, cancelRequestManager,
									 new COMPrinter(configProvider, new COMCallerCF()),
									 configProvider, startTransactionPresenter,
									 questionPresenter);                
		}

		/// <summary>
		/// The reporting, settlement and completion factories follow the same pattern, each with a
		/// single request manager that gets its own logger.
		/// </summary>
		public static IReportingPresenter CreateReportingPresenter()
		{
			IMivolinConfigurationProvider configProvider = new RegistryConfigProvider();
			IWebRequestHelper webRequestHelper = new WebRequestHelper(configProvider, new RequestFactory());

			IReconciliationReportingRequestManager reconciliationReportingRequestManager =
				new ReconciliationReportRequestManager(configProvider, webRequestHelper);

			ILog logger = new LogProvider().Logger;
			reconciliationReportingRequestManager.Logger = logger;

			return new ReportingPresenter(reconciliationReportingRequestManager);
		}

		public static ISettlementPresenter CreateSettlementPresenter()
		{
			IMivolinConfigurationProvider configProvider = new RegistryConfigProvider();
			IWebRequestHelper webRequestHelper = new WebRequestHelper(configProvider, new RequestFactory());

			IManualSettlementRequestManager manualSettlementRequestManager =
				new ManualSettlementRequestManager(configProvider, webRequestHelper);

			ILog logger = new LogProvider().Logger;
			manualSettlementRequestManager.Logger = logger;

			return new SettlementPresenter(manualSettlementRequestManager);
		}

		public static ICompletionPresenter CreateCompletionPresenter()
		{
			IMivolinConfigurationProvider configProvider = new RegistryConfigProvider();
			IWebRequestHelper webRequestHelper = new WebRequestHelper(configProvider, new RequestFactory());

			ICompletionRequestManager completionRequestManager =
				new CompletionRequestManager(configProvider, webRequestHelper);

			ILog logger = new LogProvider().Logger;
			completionRequestManager.Logger = logger;

			return new CompletionPresenter(completionRequestManager);            
		}
	}
}
