/*
 * Carries a request failure back to the presenter. ErrorType decides whether an error event is
 * written. FileExtension is the extension the request file is renamed to. The defaults are
 * Standard and complete.
 */
using System;
using Interface.FW.Common;

namespace Interface.FW.Domain
{
    public class RequestException : Exception
    {
        private RequestError _errorType = RequestError.Standard;
        private readonly string _message;
        private string _fileExtension = FileNames.REQUEST_COMPLETE;

        public RequestException(string message)
        {
            _message = message;
        }

        public RequestException(string messageToBeFormated,params object[] objects)
        {
            _message = string.Format(messageToBeFormated, objects);
        }

        public RequestError ErrorType
        {
            get { return _errorType; }
            set { _errorType = value; }
        }

        public string FileExtension
        {
            get { return _fileExtension; }
            set { _fileExtension = value; }
        }

        public override string Message
        {
            // Every message is prefixed with "Invalid Request: ".
            get { return string.Format("Invalid Request: {0}", _message); }
        }
    }
}
