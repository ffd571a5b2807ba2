/*
 * Describes adding a tip amount to an earlier transaction by its completion reference. It is sent
 * with HTTP POST under the "completions" path, and the result is read from the tip-completion
 * result element. Empty MID and TID leave merchant information unsupplied.
 */
#pragma warning disable 1591

namespace Mivolin.Integ.Domain.RequestManagers.Requests
{
    public class TipCompletionRequest : CompletionRequest
    {
        public TipCompletionRequest(string completionReference, int amount, string merchantID, string terminalID)
            : base(completionReference, amount, merchantID, terminalID)
        {
        }

        public override string Description
        {
            get { return "Tip Completion"; }
        }

        public override string ShortDescription
        {
            get { return "Tip"; }
        }

        public override string ResultXPath
        {
            get { return @"//tip-completion/result"; }
        }

        public override string HTTPRequestType
        {
            get { return Mivolin.Common.Utility.HTTP.POST; }
        }

        public override MivolinRequestType RequestType
        {
            get { return MivolinRequestType.TipCompletion; }
        }

        public override string SubFolder
        {
            get { return @"completions"; }
        }
    }
}
#pragma warning restore 1591
