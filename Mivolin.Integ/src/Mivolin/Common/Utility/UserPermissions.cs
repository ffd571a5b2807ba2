/*
 * Reports whether the current Windows identity belongs to the built-in Administrators role,
 * checked afresh on every read of IsAdministrator.
 */
using System.Security.Principal;

namespace Mivolin.Common.Utility
{
    [CoverageEx]
    public class UserPermissions : IUserPermissions
    {
        public bool IsAdministrator
        {
            get
            {
                WindowsIdentity windowsIdentityCurrent = WindowsIdentity.GetCurrent();
                var windowsPrincipal = new WindowsPrincipal(windowsIdentityCurrent);
                return windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator);
            }
        }
    }
}
