/*
 * Holds one integration error for both COM and .NET callers: its message and severity, an optional
 * network status and HTTP status, whether the transaction had started, and its transaction ID. The
 * constructors chain, so every one of them sets the message. The HTTP status and the transaction
 * ID are set afterwards through properties. StatusCode picks the most specific cause for display,
 * and the Get and Is methods mirror the properties for COM clients.
 */
using System.Net;
using System.Runtime.InteropServices;

namespace Mivolin.Integ.Domain
{
    /// <summary>
    /// An error of the integration; the HTTP or network status that caused it, when there was one,
    /// is kept for the log and the retry question.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("5B0E1C7A-4F2D-4B8E-9C3A-6D1F2E8A7B41")]
    [ComVisible(true)]
    public class Error : IError
    {
        private readonly string _errorMessage;
        private readonly ErrorSeverity _severity;
        private readonly WebExceptionStatus _webExceptionStatus;
        /// <summary>
        /// Defaults to true; only the constructor that takes a bool, or the setter, can clear it.
        /// </summary>
        private bool _transactionStarted = true;
        /// <summary>
        /// Zero means no HTTP status was recorded, and StatusCode relies on that.
        /// </summary>
        private HttpStatusCode _httpStatusCode;
        private string _transactionID = string.Empty;

        public Error(string message)
        {
            _errorMessage = message;
        }

        public Error(string message, bool transactionStarted) : this(message)
        {
            _transactionStarted = transactionStarted;
        }

        public Error(string message, ErrorSeverity severity) : this(message)
        {
            _severity = severity;
        }

        /// <summary>
        /// Chains through the severity constructor, which in turn chains through the message
        /// constructor.
        /// </summary>
        public Error(string message, WebExceptionStatus webExceptionStatus, ErrorSeverity severity) : this(message, severity)
        {
            _webExceptionStatus = webExceptionStatus;
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
        }

        public bool TransactionStarted
        {
            get { return _transactionStarted; }
            set { _transactionStarted = value; }
        }

        public ErrorSeverity Severity
        {
            get { return _severity; }
        }

        public HttpStatusCode HttpStatusCode
        {
            get { return _httpStatusCode; }
            set { _httpStatusCode = value; }
        }

        /// <summary>
        /// "403 (Forbidden)" for an HTTP status, the network status name for a network failure,
        /// otherwise the message itself.
        /// </summary>
        public string StatusCode
        {
            get
            {
                // Example: Forbidden (403) gives "403 (Forbidden)". An HTTP status wins when a
                // network status is set as well.
                if (_httpStatusCode != 0)
                    return string.Format("{0} ({1})", (int)_httpStatusCode, _httpStatusCode);
                // Success is the enum default, so an error built without a network status falls
                // through to its message; Timeout, for example, gives "Timeout".
                if (_webExceptionStatus != WebExceptionStatus.Success)
                    return _webExceptionStatus.ToString();
                return _errorMessage;
            }
        }

        public string TransactionID
        {
            get { return _transactionID; }
            set { _transactionID = value; }
        }

        public string GetErrorMessage()
        {
            return _errorMessage;
        }

        public bool IsTransactionStarted()
        {
            return _transactionStarted;
        }

        public string GetTransactionID()
        {
            return _transactionID;
        }
    }
}
