using Castle.MicroKernel;
using Castle.Windsor;

namespace Mivolin.Common.Utility
{
	[CoverageEx]
	public class IoC
	{
		private static IWindsorContainer _container;

		public static IWindsorContainer Container
		{
			get
			{
				return _container;
			}
		}

		public static T Resolve<T>()
		{
			return Container.Resolve<T>();
		}

		/// <summary>
		/// Resolves a presenter with the given view handed to its constructor's "view" parameter.
		/// </summary>
		public static T ResolvePresenter<T>(object view)
		{
			return Container.Resolve<T>(new Arguments { { "view", view } });
		}

		public static void Initialise(IWindsorContainer container)
		{
			_container = container;
		}
	}
}
