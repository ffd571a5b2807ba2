/*
 * Turns a Receipt into INI text. ConvertToEventIni wraps it in an [Event] section of type Receipt
 * followed by a [Receipt] section. ToIni, which TransactionToIniConverter also uses for each
 * [Receipt-n] section, writes the signature flag and one numbered key per receipt line.
 */
using System.Text;
using Mivolin.Integ.Domain;

namespace Interface.FW.Domain
{
    public static class ReceiptToIniConverter
    {
        public static string ConvertToEventIni(Receipt receipt, int eventNumber)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(string.Format("[{0}]", IniKeys.EVENT_SECTION_NAME));
            stringBuilder.AppendLine(string.Format("{0}={1}", IniKeys.EVENT_INDEX, eventNumber));
            stringBuilder.AppendLine(string.Format("{0}={1}", IniKeys.EVENT_TYPE, "Receipt"));
            stringBuilder.AppendLine();
            stringBuilder.AppendLine(string.Format("[{0}]", IniKeys.RECEIPT_SECTION_NAME));
            stringBuilder.Append(ToIni(receipt));
            return stringBuilder.ToString();
        }

        public static string ToIni(Receipt receipt)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(string.Format("{0}={1}", IniKeys.RECEIPT_SIGNATURE_REQUIRED, receipt.SignatureRequired.ToString().ToLower()));
            // Splits on the platform newline or a bare \n and keeps empty entries, so blank lines
            // keep their numbers. Example: "A\n\nB" gives Line-1=A, Line-2= and Line-3=B.
            string[] lines = receipt.Text.Split(new[] { System.Environment.NewLine, "\n" }, System.StringSplitOptions.None);
            for (int i = 0; i < lines.Length; i++)
            {
                int lineNumber = i + 1;
                string line = string.Format("Line-{0}={1}", lineNumber, lines[i]);
                // The last line gets no newline, so callers decide the spacing that follows.
                if (lineNumber >= lines.Length)
                    stringBuilder.Append(line);
                else
                    stringBuilder.AppendLine(line);
            }

            return stringBuilder.ToString();
        }
    }
}
