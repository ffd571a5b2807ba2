/*
 * Turns a completed Transaction into the INI text of a TransactionCompleted event. The text holds
 * an [Event] section, then a [Result] section with the optional fields and the receipt count.
 * After that comes one [Receipt-n] section per receipt, each built by ReceiptToIniConverter.ToIni.
 */
using System.Text;
using Mivolin.Integ.Domain;

namespace Interface.FW.Domain
{
    public static class TransactionToIniConverter
    {
        public static string ConvertToEventIni(Transaction transaction, int eventNumber)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(string.Format("[{0}]", IniKeys.EVENT_SECTION_NAME));
            stringBuilder.AppendLine(string.Format("{0}={1}", IniKeys.EVENT_INDEX, eventNumber));
            stringBuilder.AppendLine(string.Format("{0}={1}", IniKeys.EVENT_TYPE, "TransactionCompleted"));
            stringBuilder.AppendLine();
            stringBuilder.AppendLine(string.Format("[{0}]", IniKeys.COMPLETED_RESULT_SECTION_NAME));
            // A null or empty field is left out entirely rather than written as an empty key.
            // NumberOfReceipts is always written, even when it is 0.
            if (!string.IsNullOrEmpty(transaction.Result))
                stringBuilder.AppendLine(string.Format("{0}={1}", IniKeys.COMPLETED_RESULT, transaction.Result));
            if (!string.IsNullOrEmpty(transaction.CardType))
                stringBuilder.AppendLine(string.Format("{0}={1}", IniKeys.COMPLETED_CARD_TYPE, transaction.CardType));
            if (!string.IsNullOrEmpty(transaction.ReferenceNumber))
                stringBuilder.AppendLine(string.Format("{0}={1}", IniKeys.COMPLETED_TRANSACTION_REFERENCE, transaction.ReferenceNumber));
            if (!string.IsNullOrEmpty(transaction.AuthorisationCode))
                stringBuilder.AppendLine(string.Format("{0}={1}", IniKeys.COMPLETED_AUTHORISATION_CODE, transaction.AuthorisationCode));
            stringBuilder.AppendLine(string.Format("{0}={1}", IniKeys.COMPLETED_NUMBER_OF_RECEIPTS, transaction.Receipts.Count));
            stringBuilder.AppendLine();
            for (int i = 0; i < transaction.Receipts.Count; i++)
            {
                int lineNumber = i + 1;
                stringBuilder.AppendLine(string.Format("[Receipt-{0}]", lineNumber));
                stringBuilder.Append(ReceiptToIniConverter.ToIni(transaction.Receipts[i]));
                // ToIni ends with no newline, so two AppendLine calls end the last line and add a
                // blank gap between receipts. Nothing is added after the final receipt.
                if (lineNumber < transaction.Receipts.Count)
                {
                    stringBuilder.AppendLine();
                    stringBuilder.AppendLine();
                }
            }

            return stringBuilder.ToString();
        }
    }
}
