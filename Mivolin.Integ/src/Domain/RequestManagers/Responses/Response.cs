/*
 * Counts as an error exactly when Error is non-null, so the default constructor represents success
 * and Error can be set later.
 */
#pragma warning disable 1591

namespace Mivolin.Integ.Domain.RequestManagers.Responses
{
    public class Response
    {
        private Error _error;

        public Response(Error error)
        {
            _error = error;
        }

        public Response()
        {
        }

        public Error Error
        {
            get { return _error; }
            set { _error = value; }
        }

        public bool ErrorOccurred
        {
            get { return (_error != null); }
        }
    }
}
#pragma warning restore 1591
