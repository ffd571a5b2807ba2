/*
 * Carries the key returned by pairing; a null argument replaces the empty-string default.
 */
#pragma warning disable 1591

namespace Mivolin.Integ.Domain.RequestManagers.Responses    
{
    public class PairingResponse : Response 
    {
        private readonly string _key = string.Empty;

        public PairingResponse(string key)
        {
            _key = key;
        }

        public string Key
        {
            get { return _key; }
        }
    }
}
#pragma warning restore 1591
