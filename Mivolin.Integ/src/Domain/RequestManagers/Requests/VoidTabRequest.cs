/*
 * Describes voiding an open tab by its completion reference, with no amount. It is sent with HTTP
 * DELETE under the "tabs" path and read from the void-tab result element. Empty MID and TID leave
 * merchant information unsupplied.
 */
#pragma warning disable 1591

namespace Mivolin.Integ.Domain.RequestManagers.Requests
{
    public class VoidTabRequest : CompletionRequest
    {
        public VoidTabRequest(string completionReference, string merchantID, string terminalID)
            : base(completionReference, merchantID, terminalID)
        {
        }

        public override string Description
        {
            get { return "Void Tab"; }
        }

        public override string ShortDescription
        {
            get { return "Tab"; }
        }

        public override string ResultXPath
        {
            get { return @"//void-tab/result"; }
        }

        public override string HTTPRequestType
        {
            get { return Mivolin.Common.Utility.HTTP.DELETE; }
        }

        public override MivolinRequestType RequestType
        {
            get { return MivolinRequestType.VoidTab; }
        }

        public override string SubFolder
        {
            get { return @"tabs"; }
        }
    }
}
#pragma warning restore 1591
