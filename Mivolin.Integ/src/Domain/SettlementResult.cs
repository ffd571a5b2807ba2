/*
 * Immutable, COM-visible result of a settlement request, tagged in every case with the merchant
 * and terminal IDs. It is built either from the terminal's business day, result and message, or
 * from an Error. Each value is exposed twice: as a property for .NET callers and as a Get method
 * for COM callers. With ClassInterfaceType.None, COM callers see only the ISettlementResult
 * members.
 */
using System;
using System.Runtime.InteropServices;

namespace Mivolin.Integ.Domain
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("8C7BE683-38F6-403E-8B15-B4560681E176")]
    [ComVisible(true)]
    public class SettlementResult : ISettlementResult 
    {
        private readonly string _currentTerminalBusinessDay;
        private readonly string _result;
        private readonly string _message;
        private readonly Error _error;
        private readonly String _terminalID;
        private readonly String _merchantID;

        /// <summary>
        /// Success form: _error stays null, so ErrorOccurred returns false.
        /// </summary>
        public SettlementResult(string currentTerminalBusinessDay, string result, string message, String merchantID, String terminalID)
        {
            _currentTerminalBusinessDay = currentTerminalBusinessDay;
            _result = result;
            _message = message;
            _merchantID = merchantID;
            _terminalID = terminalID;
        }

        /// <summary>
        /// Failure form: the business day, result and message stay null, so callers check
        /// ErrorOccurred before reading them.
        /// </summary>
        public SettlementResult(Error error, String merchantID, String terminalID)
        {
            _error = error;
            _merchantID = merchantID;
            _terminalID = terminalID;
        }

        public String CurrentTerminalBusinessDay
        {
            get { return _currentTerminalBusinessDay; }
        }

        public String GetCurrentTerminalBusinessDay()
        {
            return _currentTerminalBusinessDay;
        }
        public String Result
        {
            get { return _result; }
        }

        public String GetResult()
        {
            return _result;
        }

        public String Message
        {
            get { return _message; }
        }
        public String GetMessage()
        {
            return _message;
        }

        public Error Error
        {
            get { return _error; }
        }

        public IError GetError()
        {
            return _error;
        }

        /// <summary>
        /// This is the only failure test, and it is true only when the error constructor was given
        /// a non-null Error.
        /// </summary>
        public bool ErrorOccurred()
        {
            return _error != null;
        }

        public String TerminalID
        {
            get { return _terminalID; }
        }

        public String GetTerminalID()
        {
            return _terminalID;
        }

        public String MerchantID
        {
            get { return _merchantID; }
        }

        public String GetMerchantID()
        {
            return _merchantID;
        }
    }
}
