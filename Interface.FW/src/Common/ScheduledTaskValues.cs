/*
 * The name of a scheduled update task and its default start time, kept as a four-digit string.
 */
namespace Interface.FW.Common
{
    public class ScheduledTaskValues
    {
        public const string DEFAULT_TIME = "0030";
        public const string NAME = "Mivolin Terminal Adapter - FileWatcher Interface AutoUpdate";
    }
}
