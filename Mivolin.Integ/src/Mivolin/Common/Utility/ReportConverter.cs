/*
 * Turns report text marked up with line prefixes such as LARGE_CENTRED:, MEDIUM_RIGHT: and SMALL:
 * into plain text lines. A first pass finds the widest line once every marker is stripped. A
 * second pass strips the markers again, centres or right-aligns lines against that width, and
 * turns FORM_FEED into three newlines.
 */
using System;
using System.Collections.Generic;
using Hacks = Mivolin.Common.Utility.CompactFramework.Hacks;

namespace Mivolin.Common.Utility
{
    public static class ReportConverter
    {
        public static List<String> ConvertToPlainText(string reportText)
        {
            // CRLF is listed first so it counts as one break, and empty lines are kept so blank
            // spacing survives.
            string[] reportLines = reportText.Split(new String[] {"\r\n", "\n", "\r"}, StringSplitOptions.None);

            int longestLine = 0;
            foreach (string line in reportLines)
            {
                int lineLength = line.Replace("LARGE_CENTRED: ", "")
                    .Replace("MEDIUM_CENTRED: ", "")
                    .Replace("MEDIUM_BOLD: ", "")
                    .Replace("MEDIUM_RIGHT: ", "")
                    .Replace("MEDIUM: ", "")
                    .Replace("SMALL: ", "")
                    .Replace("NEW_LINE", "")
                    .Replace("FORM_FEED", "")
                    .Length;
                if (lineLength > longestLine)
                {
                    longestLine = lineLength;
                }
            }

            var plainTextReportLines = new List<string>();

            foreach (string line in reportLines)
            {
                string convertedLine = line;
                if (convertedLine.Contains("LARGE_CENTRED") || convertedLine.Contains("MEDIUM_CENTRED") ||
                    convertedLine.Contains("MEDIUM_BOLD"))
                {
                    convertedLine = convertedLine.Replace("LARGE_CENTRED: ", string.Empty);
                    convertedLine = convertedLine.Replace("MEDIUM_CENTRED: ", string.Empty);
                    convertedLine = convertedLine.Replace("MEDIUM_BOLD: ", string.Empty);

                    // Worked case: with longestLine 10, "MEDIUM_CENTRED: abcd" becomes "abcd" with
                    // padAmount 6, giving 3 spaces on each side and width 10. An odd padAmount
                    // such as 5 gives 2 spaces each side, leaving the line one character short.
                    int padAmount = longestLine - convertedLine.Length;
                    convertedLine = convertedLine.PadLeft(padAmount/2 + convertedLine.Length);
                    convertedLine = convertedLine.PadRight(padAmount/2 + convertedLine.Length);
                }
                if (convertedLine.Contains("MEDIUM_RIGHT"))
                {
                    convertedLine = convertedLine.Replace("MEDIUM_RIGHT: ", string.Empty);
                    // Right alignment pads on the left up to the width of the widest line.
                    convertedLine = convertedLine.PadLeft(longestLine);
                }

                convertedLine = convertedLine.Replace("MEDIUM: ", string.Empty);
                convertedLine = convertedLine.Replace("SMALL: ", string.Empty);
                convertedLine = convertedLine.Replace("NEW_LINE", string.Empty);
                // FORM_FEED counted as zero width in the first pass but expands here to three
                // Hacks.Env.NewLine sequences, so one list entry can span several output lines.
                convertedLine = convertedLine.Replace("FORM_FEED",
                                                      Hacks.Env.NewLine + Hacks.Env.NewLine + Hacks.Env.NewLine);

                plainTextReportLines.Add(convertedLine);
            }

            return plainTextReportLines;
        }
    }
}
