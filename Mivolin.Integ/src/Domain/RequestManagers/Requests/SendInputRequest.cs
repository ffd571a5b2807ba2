/*
 * Sends an input value for an existing transaction, reusing that transaction object so the same ID
 * is targeted; MID and TID stay null.
 */
using Mivolin.Common.Utility;
using Mivolin.Integ.Domain.RequestManagers.Requests;

#pragma warning disable 1591

namespace Mivolin.Integ.Domain.RequestManagers.Requests
{
    public class SendInputRequest : Request
    {
        private readonly string _inputValue = string.Empty;

        public SendInputRequest(Transaction transaction, string inputValue)
            : base(transaction)
        {
            _inputValue = inputValue;
        }

        public string InputValue
        {
            get { return _inputValue; }
        }
    }
}
#pragma warning restore 1591
