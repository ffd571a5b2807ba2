namespace Mivolin.Common.Settings
{
    /// <summary>
    /// Report types; sent lower-cased as the reportType parameter.
    /// </summary>
    public class ReconciliationReportNames
    {
        public const string SUMMARY = "Summary";
        public const string DETAIL = "Detail";
    }

    /// <summary>
    /// Report formats; used as the report file's extension.
    /// </summary>
    public class ReconciliationReportFormats
    {
        public const string XML = "xml";
        public const string TEXT = "txt";
    }
}
