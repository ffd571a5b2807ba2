/*
 * Request manager that also reports whether the configuration enables printing on the terminal.
 */
namespace Mivolin.Integ.Domain.RequestManagers
{
    public interface IStartTransactionRequestManager : IRequestManager
    {
        bool IsPrintingOnTerminalSetInConfig();
    }
}
