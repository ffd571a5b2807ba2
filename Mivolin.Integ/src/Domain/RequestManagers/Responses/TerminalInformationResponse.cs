/*
 * Reports the terminal's name, MID and TID. The constructor takes name, MID, then TID; swapping
 * the two ID arguments would exchange them without any error.
 */
#pragma warning disable 1591

namespace Mivolin.Integ.Domain.RequestManagers.Responses
{
    public class TerminalInformationResponse : Response
    {
        private readonly string _merchantID;
        private readonly string _terminalID;
        private readonly string _terminalName;

        public TerminalInformationResponse(string terminalName, string merchantID, string terminalID)
        {
            _terminalName = terminalName;
            _terminalID = terminalID;
            _merchantID = merchantID;
        }

        public string TerminalName
        {
            get { return _terminalName; }
        }

        public string MerchantID
        {
            get { return _merchantID; }
        }

        public string TerminalID
        {
            get { return _terminalID; }
        }
    }
}
#pragma warning restore 1591
