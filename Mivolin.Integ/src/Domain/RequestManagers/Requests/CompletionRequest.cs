/*
 * Base for follow-up requests that act on an earlier transaction through its completion reference.
 * Each subclass fixes the HTTP method, path segment, result XPath and descriptions used to send
 * and interpret it.
 */
using Mivolin.Common.Utility;

#pragma warning disable 1591

namespace Mivolin.Integ.Domain.RequestManagers.Requests
{
    public abstract class CompletionRequest : Request
    {
        /// <summary>
        /// The empty default is overwritten by both constructors, so a null argument leaves it
        /// null.
        /// </summary>
        private readonly string _completionReference = string.Empty;
        private readonly int _amount;

        public CompletionRequest(string completionReference, int amount, string merchantID, string terminalID)
            : base(merchantID, terminalID)
        {
            _amount = amount;
            _completionReference = completionReference;
        }

        /// <summary>
        /// For requests with no amount, such as voiding a tab; Amount then stays 0.
        /// </summary>
        protected CompletionRequest(string completionReference, string merchantID, string terminalID)
            : base(merchantID, terminalID)
        {
            _completionReference = completionReference;
        }

        public string CompletionReference
        {
            get { return _completionReference; }
        }

        public abstract string Description { get; }
        public abstract string ShortDescription { get; }
        public int Amount
        {
            get { return _amount; }
        }
        public abstract string ResultXPath { get; }
        public abstract string HTTPRequestType { get; }
        public abstract MivolinRequestType RequestType { get; }
        public abstract string SubFolder { get; }
    }
}
#pragma warning restore 1591
