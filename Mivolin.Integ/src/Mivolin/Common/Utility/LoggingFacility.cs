using Castle.Core;
using Castle.MicroKernel;
using Castle.MicroKernel.Context;
using Castle.MicroKernel.Facilities;
using log4net;

namespace Mivolin.Common.Utility
{
	/// <summary>
	/// Gives every component that takes an ILog, by constructor or settable property, the library's
	/// logger.
	/// </summary>
	public class LoggingFacility : AbstractFacility
	{
		protected override void Init()
		{
			Kernel.Resolver.AddSubResolver(new LoggerResolver());
		}

		private class LoggerResolver : ISubDependencyResolver
		{
			public bool CanResolve(CreationContext context, ISubDependencyResolver contextHandlerResolver, ComponentModel model, DependencyModel dependency)
			{
				return dependency.TargetType == typeof(ILog);
			}

			public object Resolve(CreationContext context, ISubDependencyResolver contextHandlerResolver, ComponentModel model, DependencyModel dependency)
			{
				return new LogProvider().Logger;
			}
		}
	}
}
