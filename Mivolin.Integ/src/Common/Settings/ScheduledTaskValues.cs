namespace Mivolin.Integ.Common.Settings
{
    /// <summary>
    /// Various constant values for the scheduled task
    /// </summary>
    public class ScheduledTaskValues
    {
        public const string BATCH_FILE_NAME = @"ScheduledTask.bat";
        /// <summary>
        /// Time kept as four digits with no separator.
        /// </summary>
        public const string DEFAULT_TIME = "0000";
        public const string NAME = "Mivolin Terminal Adapter AutoUpdate";
    }
}
