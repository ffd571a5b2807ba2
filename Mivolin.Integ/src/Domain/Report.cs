/*
 * A report returned by the server, or the error that prevented it, together with its date, name,
 * merchant ID and terminal ID. The constructor used decides ErrorOccurred: the error constructor
 * leaves the text null. GetText converts transaction reports to plain text on every call, and
 * GetStatus gives "OK" or the error's StatusCode.
 */
using System;
using System.Runtime.InteropServices;
using Mivolin.Common.Utility;
using Mivolin.Common.Utility.CompactFramework.Hacks;

namespace Mivolin.Integ.Domain
{
    /// <summary>
    /// A report as the server returned it, or the error that stopped it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2C8E4A6F-1D3B-4F95-8E27-A6B0C4D9F153")]
    [ComVisible(true)]
    public class Report : IReport
    {
        private readonly string _text;
        private readonly Error _error;
        private readonly string _yyyyMMdd;
        private readonly string _name;
        private readonly string _merchantID;
        private readonly string _terminalID;

        public Report(string text, string yyyyMMdd, string name, string merchantID, string terminalID)
        {
            _text = text;
            _yyyyMMdd = yyyyMMdd;
            _name = name;
            _merchantID = merchantID;
            _terminalID = terminalID;
        }

        /// <summary>
        /// The (string) cast picks the text constructor; a bare null would be ambiguous between the
        /// two constructors.
        /// </summary>
        public Report(Error error, string yyyyMMdd, string name, string merchantID, string terminalID)
            : this((string)null, yyyyMMdd, name, merchantID, terminalID)
        {
            _error = error;
        }

        public string GetTerminalID() { return _terminalID; }

        public string GetMerchantID() { return _merchantID; }

        public Error GetError() { return _error; }

        /// <summary>
        /// Transaction reports come as marked-up text, which is converted to plain lines here.
        /// </summary>
        public string GetText()
        {
            // Names starting with "Transaction" are converted; other reports, and error reports
            // whose text is null, come back unchanged. The name must not be null once the text is
            // set.
            if (_text == null || !_name.StartsWith("Transaction"))
                return _text;
            return String.Join(Env.NewLine, ReportConverter.ConvertToPlainText(_text).ToArray());
        }

        public string GetStatus()
        {
            // With an error this is Error.StatusCode, for example "403 (Forbidden)".
            return ErrorOccurred() ? _error.StatusCode : "OK";
        }

        public string GetyyyyMMdd() { return _yyyyMMdd; }

        public string GetName() { return _name; }

        public bool ErrorOccurred()
        {
            return _error != null;
        }
    }
}
