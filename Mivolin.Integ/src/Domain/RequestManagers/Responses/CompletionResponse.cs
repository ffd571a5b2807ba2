/*
 * Holds the result text of a completion request; the error constructor sets the result to "Error",
 * so Result has a value in both cases.
 */
#pragma warning disable 1591

namespace Mivolin.Integ.Domain.RequestManagers.Responses
{
    public class CompletionResponse : Response
    {
        private readonly string _result;

        public CompletionResponse(string result)
        {
            _result = result;
        }

        public CompletionResponse(Error error) : base(error)
        {
            _result = "Error";
        }

        public string Result
        {
            get { return _result; }
        }
    }
}
#pragma warning restore 1591
