/*
 * Assembles a Castle Windsor container that maps each service interface used by the integration
 * layer to its concrete class, plus the presenters resolved by name. Build either hands back the
 * existing IoC.Container when that container has a parent, or creates a new container holding the
 * logging facility and all registrations. Windsor supplies dependencies at resolve time from these
 * registrations. A new service must therefore be registered here before anything that depends on
 * it can be resolved from this container.
 */
using Castle.Core;
using Castle.Windsor;
using Mivolin.Common.Network;
using Mivolin.Common.Utility;
using Mivolin.Integ.Domain.Printing;
using Mivolin.Integ.Domain.RequestManagers;
using Mivolin.Integ.Domain.Utilities;
using Mivolin.Integ.Presenters.SubPresenters;

namespace Mivolin.Integ
{
	[CoverageEx]
	class ContainerBuilder
	{
		public IWindsorContainer Build()
		{
			// Reuses the global container only when it has a parent container. A top-level
			// IoC.Container, or none at all, leads to a fresh build on every call.
			if (IoC.Container != null && IoC.Container.Parent != null)
				return IoC.Container;

			var windsorContainer = new WindsorContainer();
			windsorContainer.AddFacility<LoggingFacility>();

			// Registrations that name no lifestyle get Windsor's default singleton lifestyle.
			// Every resolve within one container therefore returns the same instance of each
			// provider, manager, helper and printer.
			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof (IMivolinConfigurationProvider)).
					ImplementedBy(typeof (RegistryConfigProvider)));

			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(IStartTransactionRequestManager)).
					ImplementedBy(typeof(StartTransactionRequestManager)));

			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(IUpdateRequestManager)).
					ImplementedBy(typeof(UpdateRequestManager)));
			
			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(ICancelRequestManager)).
					ImplementedBy(typeof(CancelRequestManager)));
			
			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(ISendInputRequestManager)).
					ImplementedBy(typeof(SendInputRequestManager)));
			
			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(IReconciliationReportingRequestManager)).
					ImplementedBy(typeof(ReconciliationReportRequestManager)));
			
			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(IManualSettlementRequestManager)).
					ImplementedBy(typeof(ManualSettlementRequestManager)));
			
			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(ICompletionRequestManager)).
					ImplementedBy(typeof(CompletionRequestManager)));
			
			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(ITransactionPrinter)).
					ImplementedBy(typeof(TransactionPrinter)));
			
			// Both of WebRequestHelper's dependencies, the configuration provider and the request
			// factory, are registered here. This matches how the compact builder constructs it by
			// hand.
			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(IWebRequestHelper)).
					ImplementedBy(typeof(WebRequestHelper)));
			
			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(IRequestFactory)).
					ImplementedBy(typeof(RequestFactory)));
			
			// The compact builder constructs COMPrinter with COMCallerCF, whereas here ICOMCaller
			// is mapped to COMCaller.
			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(ICOMPrinter)).
					ImplementedBy(typeof(COMPrinter)));
			
			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(IQuestionPresenter)).
					ImplementedBy(typeof(QuestionPresenter)));
			
			// APILogger, registered as IAPILog, gets its log4net logger from LogProvider inside
			// its own constructor rather than from this container.
			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(IAPILog)).
					ImplementedBy(typeof(APILogger)));
			
			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(IStartTransactionPresenter)).
					ImplementedBy(typeof(StartTransactionPresenter)));
			
			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(ITerminalAdapterFormCreator)).
					ImplementedBy(typeof(TerminalAdapterFormCreator)));

			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(ICOMCaller)).
					ImplementedBy(typeof(COMCaller)));

			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(IPairingRequestManager)).
					ImplementedBy(typeof(PairingRequestManager)));

			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(ITerminalInfomationRequestManager)).
					ImplementedBy(typeof(TerminalInformationRequestManager)));

			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(IFileWatcherManager)).
					ImplementedBy(typeof(FileWatcherManager)));

			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(ILogUploader)).
					ImplementedBy(typeof(LogUploader)));

			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(IFileZipper)).
					ImplementedBy(typeof(FileZipper)));

			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(ILogProvider)).
					ImplementedBy(typeof(LogProvider)));

			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(IUserPermissions)).
					ImplementedBy(typeof(UserPermissions)));

			windsorContainer.Register(
				Castle.MicroKernel.Registration.Component.For(typeof(IProcessStarter)).
					ImplementedBy(typeof(ProcessStarter)));

			// Presenters are registered under fixed names with a transient lifestyle, so each
			// resolve returns a new presenter while the services injected into it stay the shared
			// singletons above. These four are registered by concrete type, so they are resolved
			// by that type or by name.
			windsorContainer.Register(Castle.MicroKernel.Registration.Component.For(typeof(Presenters.MainPresenter)).Named("MainPresenter").LifestyleTransient());
			windsorContainer.Register(Castle.MicroKernel.Registration.Component.For(typeof(Presenters.ReportingPresenter)).Named("ReportingPresenter").LifestyleTransient());
			windsorContainer.Register(Castle.MicroKernel.Registration.Component.For(typeof(Presenters.SettlementPresenter)).Named("SettlementPresenter").LifestyleTransient());
			windsorContainer.Register(Castle.MicroKernel.Registration.Component.For(typeof(Presenters.CompletionPresenter)).Named("CompletionPresenter").LifestyleTransient());
			// The preferences and pairing presenters are instead exposed through
			// IPreferencesPresenter and IPairingPresenter, as well as by name.
			windsorContainer.Register(Castle.MicroKernel.Registration.Component.For(typeof(Presenters.IPreferencesPresenter)).ImplementedBy(typeof(Presenters.PreferencesPresenter)).Named("PreferencesPresenter").LifestyleTransient());
			windsorContainer.Register(Castle.MicroKernel.Registration.Component.For(typeof(Presenters.IPairingPresenter)).ImplementedBy(typeof(Presenters.PairingPresenter)).Named("PairingPresenter").LifestyleTransient());

			// The new container is returned to the caller without being assigned to IoC.Container.
			return windsorContainer;
		}
	}
}
