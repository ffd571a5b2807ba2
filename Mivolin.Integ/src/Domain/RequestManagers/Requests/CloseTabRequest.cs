/*
 * Describes closing an open tab for a given amount. It is sent with HTTP POST under the "tabs"
 * path, and its outcome is read from the close-tab result element by XPath. Empty MID and TID mean
 * no merchant information was supplied.
 */
#pragma warning disable 1591

namespace Mivolin.Integ.Domain.RequestManagers.Requests
{
    public class CloseTabRequest : CompletionRequest
    {
        public CloseTabRequest(string completionReference, int amount, string merchantID, string terminalID)
            : base(completionReference, amount, merchantID, terminalID)
        {
        }

        public override string Description
        {
            get { return "Close Tab"; }
        }

        public override string ShortDescription
        {
            get { return "Tab"; }
        }

        public override string ResultXPath
        {
            get { return @"//close-tab/result"; }
        }

        public override string HTTPRequestType
        {
            get { return Mivolin.Common.Utility.HTTP.POST; }
        }

        public override MivolinRequestType RequestType
        {
            get { return MivolinRequestType.CloseTab; }
        }

        public override string SubFolder
        {
            get { return @"tabs"; }
        }
    }
}
#pragma warning restore 1591
