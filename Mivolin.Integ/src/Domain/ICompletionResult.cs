/*
 * Shared contract for a completion outcome: a result string, its error, and a flag saying whether
 * an error occurred.
 */
namespace Mivolin.Integ.Domain
{
    public interface ICompletionResult
    {
        string GetResult();

        IError GetError();

        bool ErrorOccurred();
    }
}
