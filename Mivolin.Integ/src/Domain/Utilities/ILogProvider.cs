/*
 * Gives access to the log4net logger and to the location of its log file.
 */
using log4net;

namespace Mivolin.Integ.Domain.Utilities
{
    public interface ILogProvider
    {
        ILog Logger { get; }

        string LogFileLocation();
    }
}
