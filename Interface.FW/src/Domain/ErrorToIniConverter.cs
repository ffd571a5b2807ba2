/*
 * Turns an Error into INI text for the watcher's output files. ConvertToEventIni writes an [Event]
 * section with an index and the type ErrorOccurred, for numbered event files. ConvertToErrorIni
 * writes the same section with no index and the type Error; FileWriter uses it when the event file
 * cannot be written. Both then append a shared [Error] section holding the message and a
 * true/false flag for whether the transaction started.
 */
using System.Text;
using Mivolin.Integ.Domain;

namespace Interface.FW.Domain
{
    public static class ErrorToIniConverter
    {
        public static string ConvertToEventIni(Mivolin.Integ.Domain.Error error, int eventNumber)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(string.Format("[{0}]", IniKeys.EVENT_SECTION_NAME));
            stringBuilder.AppendLine(string.Format("{0}={1}", IniKeys.EVENT_INDEX, eventNumber));
            stringBuilder.AppendLine(string.Format("{0}={1}", IniKeys.EVENT_TYPE, "ErrorOccurred"));
            stringBuilder.AppendLine();
            stringBuilder.Append(ErrorMessageSection(error));
            return stringBuilder.ToString();
        }

        public static string ConvertToErrorIni(Mivolin.Integ.Domain.Error error)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(string.Format("[{0}]", IniKeys.EVENT_SECTION_NAME));
            stringBuilder.AppendLine(string.Format("{0}={1}", IniKeys.EVENT_TYPE, "Error"));
            stringBuilder.AppendLine();
            stringBuilder.Append(ErrorMessageSection(error));
            return stringBuilder.ToString();
        }

        private static string ErrorMessageSection(Mivolin.Integ.Domain.Error error)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(string.Format("[{0}]", IniKeys.ERROR_EVENT_SECTION_NAME));
            stringBuilder.AppendLine(string.Format("{0}={1}", IniKeys.ERROR_MESSAGE, error.ErrorMessage));
            // Append rather than AppendLine, so the text ends with no trailing newline.
            // bool.ToString gives True or False, which is lowered to true or false.
            stringBuilder.Append(string.Format("{0}={1}", IniKeys.IS_TRANSACTION_STARTED, error.TransactionStarted.ToString().ToLower()));
            return stringBuilder.ToString();
        }
    }
}
