/*
 * Tells whether the user holds administrator rights.
 */
namespace Mivolin.Common.Utility
{
	public interface IUserPermissions
	{
		bool IsAdministrator { get; }
	}
}
