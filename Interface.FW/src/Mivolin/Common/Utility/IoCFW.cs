/*
 * Holds one process-wide Windsor container in a static field. Initialise must be called before
 * Resolve, or Resolve has no container to use.
 */
using Castle.Windsor;

namespace Mivolin.Common.Utility
{
	[global::CoverageEx]
	public class IoCFW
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
		
		public static void Initialise(IWindsorContainer container)
		{
			_container = container;
		}
	}
}
