using Mivolin.Integ.Domain.RequestManagers.Responses;

namespace Mivolin.Integ.Domain
{
    /// <summary>
    /// The result of a tip or tab completion, read from the server's response.
    /// </summary>
    public abstract class CompletionResult : ICompletionResult
    {
        private readonly CompletionResponse _response;

        protected CompletionResult(CompletionResponse response)
        {
            _response = response;
        }

        public string GetResult()
        {
            return _response.Result;
        }

        public IError GetError()
        {
            return _response.Error;
        }

        public bool ErrorOccurred()
        {
            return _response.ErrorOccurred;
        }
    }
}
